/*
 * Runs Caucao inserts, updates, deletes and queries through a DALCaucao created from the same
 * Caucao entity. The constructors and the Caucao setter each recreate the DAL, so data calls act
 * on the Caucao set last. Validate accepts every entity, so Insert and Update always continue to
 * the DAL. Every data method translates a DBMessage into a DBException whose text comes from the
 * error helper in the connection manager's Nacionality, and logs and rethrows other exceptions.
 * The two query methods pass their prova and cheque ids straight to the DAL.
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
    /// Business logic class for Caucao object.
    /// </summary>
    public class BLCaucao : IBLCaucao, IBLStructure {
        
        /// <summary>
        /// The Caucao being handled. It stays null until set by the constructor or the Caucao
        /// property.
        /// </summary>
        private ICaucao cauc ;
        /// <summary>
        /// Stores the value from the most recent IsValid read.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// DAL created from cauc and kept paired with it.
        /// </summary>
        private IDALCaucao dbObj;
        private ISRLog log;
        /// <summary>
        /// Converts DAL error codes into messages for DBException.
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        
        public ICaucao Caucao {
            get { return this.cauc;}
            // Assigning a new Caucao recreates the DAL around it. Set this before calling the
            // write methods.
            set { this.cauc = value; this.dbObj = new SRDAL.Recibos.DALCaucao(this.cauc); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="caucao">Class from DAO layer</param>
        public BLCaucao(ICaucao caucao):this() {
			
			// Null is only logged. Construction continues and the DAL is built from null.
			if (caucao == null)
			{
				this.log.Info("ICaucao Object null");
			}

			this.cauc = caucao;
			// Replaces the DAL the chained constructor created while cauc was null.
			this.dbObj = new SRDAL.Recibos.DALCaucao(this.cauc);

			if (this.dbObj == null)
			{
				this.log.Error("DALCaucao object null");
			}
        }

		/// <summary>
		/// Sets up the logger first, because the chained constructor body and the DAL check write
		/// to it.
		/// </summary>
		public BLCaucao()
		{            
			this.log = SRLogManager.GetCommonLogger();
			this.log.Debug("Initializing BLCaucao object");

			this.dbObj = new SRDAL.Recibos.DALCaucao(this.cauc);

			if (this.dbObj == null)
			{
				this.log.Error("DALCaucao object null");
			}
			// The error helper logs through the same logger.
			this.ErrorHelper = new MensagemErro( this.log );
		}

        /// <summary>
        /// IsValid property getter
        /// </summary>
        public bool IsValid {
            get { 
                    // Calls Validate on each read, and the result is always true.
                    isValid = this.Validate(); 
                    return isValid;
            }
        }

        /// <summary>
        /// valida o objecto
        /// </summary>
        public bool Validate(){
            // No checks are made. A null cauc also returns true, so IsValid is always true.
            return true;
        }

        /// <summary>
        /// Insert on DB
        /// </summary>
        public void Insert() {

			try 
			{
				this.log.Debug("inserting Caucao");
				// Validate returns true, so this always reaches dbObj.Insert.
				if (this.Validate()) {
					this.log.Debug("Caucao valid");
					dbObj.Insert();
					this.log.Debug("Caucao inserted");
				} else {
					this.log.Error("Caucao object invalid");
				}
			} 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				// Must remain ahead of catch (Exception). The DBException carries only the
				// translated description.
				throw new SRODL.Exceptions.DAL.DBException( this.ErrorHelper.ObterDescricaoErro(err.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality) );
			}
			catch (Exception ex) 
			{
				this.log.Error(ex.Message, ex);
				// Rethrows after logging and keeps the original stack trace.
				throw;
			}
		}

        /// <summary>
        /// Delete from DB
        /// </summary>
		public void Delete() {
			try 
			{
				this.log.Debug("Deleting Caucao");
				// Delete runs without Validate, the same as the other write paths in effect.
				dbObj.Delete();
				this.log.Debug("Caucao deleted");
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
				this.log.Debug("Updating Caucao");
				if (this.Validate()) {
					this.log.Debug("Caucao object valid");
					// Update always reaches the DAL for the same reason as Insert.
					dbObj.Update();
					this.log.Debug("Caucao updated");
				} else {
					this.log.Debug("Caucao invalid");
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
        /// retun all Caucao Objects
        /// </summary>
        /// <returns>ArrayList of Objects</returns>
        public ArrayList GetAllObjects() {
			
			this.log.Debug("Listing Caucao");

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
            // Returns the DAL's list as is. Failures throw instead.
            return pArray;
        }

        #region IDALCaucao Members

        /// <summary>
        /// Obtem Cauçao por Prova ID (para efeitos de refund do Prog.Oficial
        /// </summary>
        /// <param name="provaID">Prova ID</param>
        /// <returns>ArrayList</returns>
		public ArrayList GetCaucaoByProvaID(int provaID)
		{
			this.log.Debug("Listing GetCaucaoByProvaID");
			ArrayList toReturn = null;

			try 
			{
				// The prova id is passed through unchanged, and the DAL's list is returned.
				toReturn = this.dbObj.GetCaucaoByProvaID(provaID);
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
		
        /// <summary>
        /// Conta o numero de participacoes numa prova com um determinado cheque
        /// </summary>
        /// <param name="ProvaID">Prova ID</param>
        /// <param name="ChequeID">Cheque ID</param>
        /// <returns>participacoes count</returns>
        public int GetParticipacaoProvaCountWithCheque(int ProvaID, int ChequeID)
        {
			this.log.Debug("Listing GetParticipacaoProvaCountWithCheque");
			// Every failure throws, so the value returned is always the DAL's count and never this
			// starting value.
			int toReturn = int.MinValue;

			try 
			{
				// Both ids go to the DAL in the same order they were received.
				toReturn = this.dbObj.GetParticipacaoProvaCountWithCheque(ProvaID, ChequeID);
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
