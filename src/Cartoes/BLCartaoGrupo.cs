using System;
using SRODL.Interfaces;
using SRODL.Interfaces.Cartoes;
using SRODL.ClassDefinition.Cartoes;
using SRDAL.Cartoes;
using SRDAL.ConnectionHelper;
using SRDAL.Utils;
using SafetyRally.Logger;
using SRODL.Exceptions.DAL;
using System.Collections;

namespace SRBL.Cartoes
{
	/// <summary>
	/// 
	/// Business Layer for Simcard-user-division Appliuation
	/// </summary>
	public class BLCartaoGrupo : IBLCartaoGrupo, IBLStructure
	{
		#region Privates

		private ICartaoGrupo cartaoGrupo;
		private bool isValid;
		private IDALCartaoGrupo dbObj;
		private SafetyRally.Logger.ISRLog log;
		private SRODL.Interfaces.IDALMensagemErro ErrorHelper;

		#endregion
		#region Publics

		/// <summary>
		/// Get or set the value of CartaoGrupo
		/// </summary>
		public ICartaoGrupo CartaoGrupo
		{
			get { return cartaoGrupo; }
			set { cartaoGrupo = value; dbObj = new DALCartaoGrupo(this.cartaoGrupo); }
		}

		/// <summary>
		/// Constructor for BLCartaoGrupo
		/// </summary>
		/// <param name="cartaoGrupo">Type : ICartaoGrupo - Value should be passed</param>
		public BLCartaoGrupo(ICartaoGrupo cartaoGrupo)
			: this()
		{
			// A null link is only logged and then stored as is.
			if (cartaoGrupo == null)
				this.log.Info("ICartaoGrupo object null");

			this.cartaoGrupo = cartaoGrupo;
			// Rebuilds the DAL around the given link; the one from the parameterless constructor
			// was made with a null link.
			dbObj = new DALCartaoGrupo(this.cartaoGrupo);
		}

		/// <summary>
		/// Constructor for BLCartaoGrupo
		/// </summary>
		public BLCartaoGrupo()
		{
			this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
			this.log.Debug("Initializing BLCartaoGrupo");

			dbObj = new DALCartaoGrupo(cartaoGrupo);
			if (dbObj == null)
				this.log.Error("DALCartaoGrupo object null");

			this.ErrorHelper = new SRDAL.Utils.MensagemErro(this.log);
		}

		/// <summary>
		/// Validate the CartaoGrupo object
		/// </summary>
		public bool IsValid
		{
			get
			{
				this.isValid = this.Validate();
				return this.isValid;
			}
		}

		/// <summary>
		/// Validate the CartaoGrupo object
		/// </summary>
		public bool Validate()
		{
            // No rule is applied to a card-group link, so Insert and Update always pass it
            // straight to the DAL.
            return true;
		}

		/// <summary>
		/// Insert Routine
		/// </summary>
		public void Insert()
		{

			try
			{

				this.log.Debug("Inserting CartaoGrupo");
				if (this.Validate())
				{
					this.log.Debug("CartaoGrupo valid");
					dbObj.Insert();
					this.log.Debug("CartaoGrupo inserted");
				}
				else
				{
					this.log.Debug("CartaoGrupo invalid");
				}
			}
			catch (DBMessage ex)
			{
				// The DAL error code is turned into a readable message in the connection's
				// language and rethrown as DBException.
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}

		/// <summary>
		/// Delete Routine
		/// </summary>
		public void Delete()
		{

			try
			{
				this.log.Debug("Deleting CartaoGrupo");
				dbObj.Delete();
				this.log.Debug("CartaoGrupo deleted");
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}

		/// <summary>
		/// Update Routine
		/// </summary>
		public void Update()
		{
			try
			{
				this.log.Debug("Updating CartaoGrupo");
				if (this.Validate())
				{
					this.log.Debug("CartaoGrupo valid");
					dbObj.Update();
					this.log.Debug("CartaoGrupo updated");
				}
				else
				{
					this.log.Debug("CartaoGrupo invalid");
				}
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}

		/// <summary>
		/// Returns all the CartaoGrupos in the database
		/// </summary>
		/// <returns>ArrayList with ICartaoGrupo objects</returns>
		public ArrayList GetAllObjects()
		{
			this.log.Debug("Listing CartaoGrupo");
			ArrayList cartaoGrupos = null;
			try
			{
				cartaoGrupos = dbObj.GetAllObjects();
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
			return cartaoGrupos;
		}

		#endregion

		#region Publics Methods

		/// <summary>
		/// Get a ICartaoGrupo object specified by the Simcard ID and the group ID
		/// </summary>
		/// <param name="dispositivoID">ID of the requested Simcard object</param>
		/// <param name="grupoID">ID of the requested group object</param>
		/// <returns></returns>
		public ICartaoGrupo GetCartaoGrupoByIDAndGrupo(int dispositivoID, int grupoID)
		{
			ICartaoGrupo result = null;
			try
			{
				// The link is identified by the pair of card ID and group ID.
				result = dbObj.GetCartaoGrupoByIDAndGrupo(dispositivoID, grupoID);

				this.log.Debug("Found CartaoGrupo");
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);
                throw;
            }
			return result;
		}

		/// <summary>
		/// Get the ICartaoGrupo objects specified by the Simcard ID
		/// </summary>
		/// <param name="dispositivoID">ID of the requested Simcard object</param>
		/// <returns></returns>
		public ArrayList GetCartaoGrupoByID(int dispositivoID)
		{
			ArrayList results = null;
			try
			{
				// Returns every group link for one card as an ArrayList, not a single object.
				results = dbObj.GetCartaoGrupoByID(dispositivoID);
				this.log.Debug("Found CartaoGrupo");
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);
                throw;
            }
			return results;
		}

		#endregion
    }
}
