using System;
using SRODL.Interfaces;
using SRODL.Interfaces.Cartoes;
using SRODL.ClassDefinition.Cartoes;
using SRODL.Exceptions.DAL;
using SRDAL.Cartoes;
using SRDAL.ConnectionHelper;
using SRDAL.Utils;
using SafetyRally.Logger;
using System.Collections;

namespace SRBL.Cartoes
{
	/// <summary>
	/// 
	/// Business Layer for UserGroup Appliuation
	/// </summary>

	public class BLGrupoOperador : IBLGrupoOperador, IBLStructure
	{
		#region Privates

		private IGrupoOperador grpOperador;
		private bool isValid;
		private IDALGrupoOperador dbObj;
		private SafetyRally.Logger.ISRLog log;
		private SRODL.Interfaces.IDALMensagemErro ErrorHelper;

		#endregion
		#region Publics

		/// <summary>
		/// Get or set the value of UserGroup
		/// </summary>
		public IGrupoOperador GrupoOperador
		{
			get { return grpOperador; }
			set { grpOperador = value; dbObj = new DALGrupoOperador(this.grpOperador); }
		}

		/// <summary>
		/// Constructor for BLGrupoOperador
		/// </summary>
		/// <param name="grpOperador">Type : IGrupoOperador - Value should be passed</param>
		public BLGrupoOperador(IGrupoOperador grpOperador)
			: this()
		{
			// A null group is only logged; Validate will then fail with a NullReferenceException.
			if (grpOperador == null)
				this.log.Info("IGrupoOperador object null");

			this.grpOperador = grpOperador;
			// Replaces the DAL made in the parameterless constructor, which was bound to a null
			// group.
			dbObj = new DALGrupoOperador(this.grpOperador);
		}

		/// <summary>
		/// Constructor for BLGrupoOperador
		/// </summary>
		public BLGrupoOperador()
		{
			this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
			this.log.Debug("Initializing BLGrupoOperador");

			// grpOperador is still null here, so this DAL is only usable for listing and lookup by
			// ID.
			dbObj = new DALGrupoOperador(this.grpOperador);
			if (dbObj == null)
				this.log.Error("DALGrupoOperador object null");

			this.ErrorHelper = new SRDAL.Utils.MensagemErro(this.log);
		}

		/// <summary>
		/// Validate the UserGroup object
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
		/// Validate the UserGroup object
		/// </summary>
		public bool Validate()
		{
			// Both checks throw on failure, so a group needs a non-empty description and a
			// non-empty message centre before it is written.
			return this.ValidaDesignacao() && this.ValidaSmsc() ;
		}

		/// <summary>
		/// Insert Routine
		/// </summary>
		public void Insert()
		{

			try
			{
				this.log.Debug("Inserting GrupoOperador");
				if (this.Validate())
				{
					this.log.Debug("GrupoOperador valid");
					dbObj.Insert();
					this.log.Debug("GrupoOperador inserted");
				}
				else
				{
					this.log.Debug("GrupoOperador invalid");
				}
			}
			catch (DBMessage ex)
			{
				// Database error codes become a DBException with text in the connection's
				// language; the generic catch below logs and rethrows unchanged.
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
				this.log.Debug("Deleting GrupoOperador");
				dbObj.Delete();
				this.log.Debug("GrupoOperador deleted");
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
				this.log.Debug("Updating GrupoOperador");
				if (this.Validate())
				{
					this.log.Debug("GrupoOperador valid");
					dbObj.Update();
					this.log.Debug("GrupoOperador updated");
				}
				else
				{
					this.log.Debug("GrupoOperador invalid");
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
		/// Returns all the GrupoOperador in the database
		/// </summary>
		/// <returns>ArrayList with IGrupoOperador objects</returns>
		public ArrayList GetAllObjects()
		{
			this.log.Debug("Listing GrupoOperador");
			ArrayList grpList = null;
			try
			{
				grpList = dbObj.GetAllObjects();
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
			return grpList;
		}

		/// <summary>
		/// Validate whether the descricao is given or not
		/// </summary>
		/// <returns>Boolean </returns>
		private bool ValidaDesignacao()
		{

			if (this.grpOperador.Description == null)
				throw new ArgumentNullException("Descricao", "Não foi instanciada a property");

			// Whitespace-only descriptions pass, as Length is not trimmed.
			bool ok = (this.grpOperador.Description.Length > 0);
			if (!ok)
				throw new ArgumentException("Preenchimento necessário!", "Descricao");

			return ok;
		}

		/// <summary>
		/// Validate whether the Smsc is given or not
		/// </summary>
		/// <returns>Boolean </returns>
		private bool ValidaSmsc()
		{
			if (this.grpOperador.Smsc == null)
				throw new ArgumentNullException("SMSC", "Não foi instanciada a property");

			// Only presence is checked; the message centre's format is not validated.
			bool ok = (this.grpOperador.Smsc.Length > 0);
			if (!ok)
				throw new ArgumentException("Preenchimento necessário!", "SMSC");

			return ok;
		}

		#endregion

		#region Publics Methods
		/// <summary>
		/// Get a IGrupoOperador object specified by the ID
		/// </summary>
		/// <param name="ID">ID of the requested object</param>
		/// <returns></returns>
		public IGrupoOperador GetGrupoOperadorByID(int ID)
		{
			IGrupoOperador grupoOperador = null;
			try
			{
				grupoOperador = dbObj.GetGrupoOperadorByID(ID);

				this.log.Debug("Found GrupoOperador");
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
			return grupoOperador;
		}

		#endregion
	}
}
