/*
 * Adds validation, logging and error translation around a DALBanco built from the same Banco
 * entity. The entity comes from the constructor or the Banco setter, and each recreates the DAL so
 * that later Insert, Update and Delete calls use the current Banco. Validate only requires a
 * non-empty Nome and throws otherwise, so a bad entity stops Insert or Update with an exception.
 * DBMessage failures from any data call are rethrown as DBException with a description in the
 * connection manager's Nacionality. Other exceptions are logged and rethrown unchanged.
 */
using System;
using System.Collections;
using SRODL.Interfaces;
using SRODL.Interfaces.Recibos;
using SRODL.ClassDefinition.Recibos;
using SRDAL.Utils;
using log4net;
using SafetyRally.Logger;

namespace SRBL.Recibos {
	/// <summary>
    /// Business logic class for Banco object.
    /// </summary>
    public class BLBanco : IBLBanco, IBLStructure {
        
        /// <summary>
        /// The Banco being handled. It is null after the parameterless constructor.
        /// </summary>
        private IBanco banc ;
        private bool isValid;
        /// <summary>
        /// DAL created from banc, recreated whenever banc is replaced.
        /// </summary>
        private IDALBanco dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;
        
        public IBanco Banco {
            get { return this.banc;}
            // Recreates the DAL for the new Banco, so assign this before saving.
            set { this.banc = value; this.dbObj = new SRDAL.Recibos.DALBanco(this.banc); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="banco">Class from DAO layer</param>
        public BLBanco(IBanco banco):this() {
			
			// Null is logged at Info level and still stored in banc.
			if (banco == null)
			{
				this.log.Info("IBanco Object null");
			}

			this.banc = banco;
			// Replaces the DAL that the parameterless constructor built with a null banc.
			this.dbObj = new SRDAL.Recibos.DALBanco(this.banc);

			if (this.dbObj == null)
			{
				this.log.Error("DALBanco object null");
			}
        }

		/// <summary>
		/// Order matters: the logger must exist before the Debug call and the DAL check use it.
		/// </summary>
		public BLBanco()
		{            
			this.log = SRLogManager.GetCommonLogger();
			this.log.Debug("Initializing BLBanco object");

			this.dbObj = new SRDAL.Recibos.DALBanco(this.banc);

			if (this.dbObj == null)
			{
				this.log.Error("DALBanco object null");
			}
			// The error helper reuses this instance's logger.
			this.ErrorHelper = new MensagemErro( this.log );
		}

        /// <summary>
        /// IsValid property getter
        /// </summary>
        public bool IsValid {
            get { 
                    // Recomputes the result on every read.
                    isValid = this.Validate(); 
                    return isValid;
            }
        }

        /// <summary>
        /// valida o objecto
        /// </summary>
        public bool Validate(){
            // Nome is the only field checked.
            return ValidaNome();
        }

        /// <summary>
        /// Insert on DB
        /// </summary>
        public void Insert() {

			try 
			{
				this.log.Debug("inserting Banco");
				// A ValidaNome exception skips the DAL call and is logged and rethrown by the
				// general catch.
				if (this.Validate()) {
					this.log.Debug("Banco valid");
					dbObj.Insert();
					this.log.Debug("Banco inserted");
				} else {
					// Insert logs a false result at Error level, while Update logs it at Debug
					// level.
					this.log.Error("Banco object invalid");
				}
			} 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				// This catch is listed before the general one, so a DBMessage is translated rather
				// than just logged.
				throw new SRODL.Exceptions.DAL.DBException( this.ErrorHelper.ObterDescricaoErro(err.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality) );
			}
			catch (Exception ex) 
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}

        /// <summary>
        /// Delete from DB
        /// </summary>
		public void Delete() {
			try 
			{
				this.log.Debug("Deleting Banco");
				// Delete runs without validating Nome.
				dbObj.Delete();
				this.log.Debug("Banco deleted");
			} 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				throw new SRODL.Exceptions.DAL.DBException( this.ErrorHelper.ObterDescricaoErro(err.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality) );
			}
			catch (Exception ex) 
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}
        
        /// <summary>
        /// Update on DB
        /// </summary>
        public void Update() {
		    try 
			{
				this.log.Debug("Updating Banco");
				if (this.Validate()) {
					this.log.Debug("Banco object valid");
					dbObj.Update();
					this.log.Debug("Banco updated");
				} else {
					this.log.Debug("Banco invalid");
				}
		    } 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				throw new SRODL.Exceptions.DAL.DBException( this.ErrorHelper.ObterDescricaoErro(err.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality) );
			}
			catch (Exception ex) 
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
        }

        /// <summary>
        /// retun all Banco Objects
        /// </summary>
        /// <returns>ArrayList of Objects</returns>
        public ArrayList GetAllObjects() {
			
			this.log.Debug("Listing Bancos");

			ArrayList pArray = null;
			try 
			{
				pArray = dbObj.GetAllObjects();
			} 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				throw new SRODL.Exceptions.DAL.DBException( this.ErrorHelper.ObterDescricaoErro(err.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality) );
			}
			catch (Exception ex) 
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
            // Holds the DAL's list. Failure paths throw before reaching this line.
            return pArray;
        }

        //Nome
        protected bool ValidaNome() 
		{
            // Null Nome throws ArgumentNullException and "" throws ArgumentException, so this
            // returns only true. A name of " " has length 1 and passes.
            if (this.banc.Nome == null) 
			{
				throw new ArgumentNullException("Nome", "Não foi instanciada a property");
			}
			bool validVal = (this.banc.Nome.Length  > 0);
            if (!validVal) {
				throw new ArgumentException ("Tem que indicar um Nome!", "Nome");
			}
			return validVal;
        }

        #region IDALBanco Members

        /// <summary>
        /// return Object by ID
        /// </summary>
        /// <param name="bancoID">Object ID</param>
        /// <returns>Object</returns>
		public IBanco GetBancoByID(int bancoID)
		{
			this.log.Debug("Listing Banco by ID");

			IBanco toReturn = null;
			try 
			{
				// Passes the id to the DAL unchanged.
				toReturn = this.dbObj.GetBancoByID(bancoID);
			} 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				throw new SRODL.Exceptions.DAL.DBException( this.ErrorHelper.ObterDescricaoErro(err.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality) );
			}
			catch (Exception ex) 
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
			return toReturn;
		}
		
        #endregion

    }
}
