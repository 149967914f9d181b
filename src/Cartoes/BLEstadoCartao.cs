using System;
using SRODL.Interfaces;
using SRODL.Interfaces.Cartoes;
using SRODL.ClassDefinition.Cartoes;
using SRODL.Exceptions.DAL;
using SRDAL.Cartoes;
using SRDAL.ConnectionHelper;
using SRDAL.Utils;
using System.Collections;
using SafetyRally.Logger;

namespace SRBL.Cartoes
{
	/// <summary>
	/// 
	/// Business Layer for Simcard-status Appliuation
	/// </summary>
	public class BLEstadoCartao : IBLEstadoCartao, IBLStructure
	{
		#region Privates

		private IEstadoCartaoSIM cardStatus;
		private bool isValid;
		private IDALEstadoCartao dbObj;
		private SafetyRally.Logger.ISRLog log;
		private SRODL.Interfaces.IDALMensagemErro ErrorHelper;

		#endregion
		#region Publics

		/// <summary>
		/// Get or set the value of CardStatus
		/// </summary>
		public IEstadoCartaoSIM CardStatus
		{
			get { return cardStatus; }
			set { cardStatus = value; dbObj = new DALEstadoCartao(this.cardStatus); }
		}

		/// <summary>
		/// Constructor for BLEstadoCartao
		/// </summary>
		/// <param name="cardStatus">Type : IEstadoCartaoSIM - Value should be passed</param>
		public BLEstadoCartao(IEstadoCartaoSIM cardStatus)
			: this()
		{
			// A null status is only logged; Validate will fail later with a
			// NullReferenceException.
			if (cardStatus == null)
				this.log.Info("ISimcardStatus object null");

			this.cardStatus = cardStatus;
			// Rebuilds the DAL around the given status, since the one from the parameterless
			// constructor was made with a null status.
			dbObj = new DALEstadoCartao(this.cardStatus);
		}

		/// <summary>
		/// Constructor for BLEstadoCartao
		/// </summary>
		public BLEstadoCartao()
		{
			this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
			this.log.Debug("Initializing BLEstadoCartao");

			// cardStatus is still null here, so this DAL only serves the list and lookup calls.
			dbObj = new DALEstadoCartao(this.cardStatus);
			if (dbObj == null)
				this.log.Error("DALEstadoCartao object null");

			this.ErrorHelper = new SRDAL.Utils.MensagemErro(this.log);
		}

		/// <summary>
		/// Validate the Status object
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
		/// Validate the Status object
		/// </summary>
		public bool Validate()
		{
			// The checks throw rather than return false, so Validate returns true or raises the
			// first failing rule.
			return this.ValidaStatus() && this.ValidaObs();
		}

		/// <summary>
		/// Insert Routine
		/// </summary>
		public void Insert()
		{

			try
			{
				this.log.Debug("Inserting EstadoCartaoSIM");
				if (this.Validate())
				{
					this.log.Debug("EstadoCartaoSIM valid");
					dbObj.Insert();
					this.log.Debug("EstadoCartaoSIM inserted");
				}
				else
				{
					this.log.Debug("EstadoCartaoSIM invalid");
				}
			}
			catch (DBMessage ex)
			{
				// The DAL error code is translated into a message in the connection's language;
				// the original exception is not logged on this path.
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
				this.log.Debug("Deleting EstadoCartaoSIM");
				dbObj.Delete();
				this.log.Debug("EstadoCartaoSIM deleted");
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
				this.log.Debug("Updating EstadoCartaoSIM");
				if (this.Validate())
				{
					this.log.Debug("EstadoCartaoSIM valid");
					dbObj.Update();
					this.log.Debug("EstadoCartaoSIM updated");
				}
				else
				{
					this.log.Debug("EstadoCartaoSIM invalid");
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
		/// Returns all the EstadoCartaoSIM in the database
		/// </summary>
		/// <returns>ArrayList with IEstadoCartaoSIM objects</returns>
		public ArrayList GetAllObjects()
		{
			this.log.Debug("Listing EstadoCartaoSIM");
			ArrayList cardList = null;
			try
			{
				cardList = dbObj.GetAllObjects();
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
			return cardList;
		}

		#endregion Publics

		#region Private Methods

		/// <summary>
		/// Validate whether the Status is given or not
		/// </summary>
		/// <returns>Boolean </returns>
		private bool ValidaStatus()
		{
			if (this.cardStatus.Status == null)
				throw new ArgumentNullException("Status", "Não foi instanciada a property");

			bool ok = (this.cardStatus.Status.Length > 0);
			if (!ok)
				throw new ArgumentException("Preenchimento necessário!", "Estado");

			return ok;
		}

		/// <summary>
		/// Validate whether the Observacoes is given or not
		/// </summary>
		/// <returns>Boolean </returns>
		private bool ValidaObs()
		{
			if (this.cardStatus.Observacoes == null)
				throw new ArgumentNullException("Observacoes", "Não foi instanciada a property");

			// Observacoes may be empty; only null is rejected.
			return true;
		}

		#endregion

		#region Publics Methods
		/// <summary>
		/// Get a IEstadoCartaoSIM object specified by the ID
		/// </summary>
		/// <param name="ID">ID of the requested object</param>
		/// <returns></returns>
		public IEstadoCartaoSIM GetEstadoCartaoByID(int ID)
		{
			IEstadoCartaoSIM estadoCartao = null;
			try
			{
				estadoCartao = dbObj.GetEstadoCartaoByID(ID);

				this.log.Debug("Found SimcardStatus");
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
			return estadoCartao;
		}
		#endregion
	}
}
