/*
 * Handles Cheque persistence and lookups through a DALCheque created from the same Cheque entity.
 * The constructors and the Cheque setter recreate that DAL together with the entity, so writes act
 * on the Cheque assigned last. Validate accepts everything, so Insert and Update always call the
 * DAL. Each data method turns a DBMessage into a DBException with a description in the connection
 * manager's Nacionality, and logs and rethrows other exceptions. GetChequeByID and
 * GetChequesValidos pass their arguments to the DAL unchanged.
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
    /// Business logic class for Cheque object.
    /// </summary>
    public class BLCheque : IBLCheque, IBLStructure {
        
        /// <summary>
        /// The Cheque handled by this instance. It is null after the parameterless constructor.
        /// </summary>
        private ICheque cheq ;
        /// <summary>
        /// Set by the IsValid getter.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// DAL created from cheq and recreated whenever cheq is replaced.
        /// </summary>
        private IDALCheque dbObj;
        private ISRLog log;
        /// <summary>
        /// Supplies the DBException text from a DAL error code.
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        
        public ICheque Cheque {
            get { return this.cheq;}
            // The new Cheque gets a new DAL, so assign this before Insert, Update or Delete.
            set { this.cheq = value; this.dbObj = new SRDAL.Recibos.DALCheque(this.cheq); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cheque">Class from DAO layer</param>
        public BLCheque(ICheque cheque):this() {
			
			// A null cheque is logged at Info level but still stored and used to build the DAL.
			if (cheque == null)
			{
				this.log.Info("ICheque Object null");
			}

			this.cheq = cheque;
			// Takes the place of the DAL the chained constructor made with a null cheq.
			this.dbObj = new SRDAL.Recibos.DALCheque(this.cheq);

			if (this.dbObj == null)
			{
				this.log.Error("DALCheque object null");
			}
        }

		/// <summary>
		/// The logger is created first because the Debug call, the null check and the error helper
		/// all depend on it.
		/// </summary>
		public BLCheque()
		{            
			this.log = SRLogManager.GetCommonLogger();
			this.log.Debug("Initializing BLCheque object");

			this.dbObj = new SRDAL.Recibos.DALCheque(this.cheq);

			if (this.dbObj == null)
			{
				this.log.Error("DALCheque object null");
			}
			// The error helper receives this instance's logger.
			this.ErrorHelper = new MensagemErro( this.log );
		}

        /// <summary>
        /// IsValid property getter
        /// </summary>
        public bool IsValid {
            get { 
                    // The value is recomputed on every read and is always true.
                    isValid = this.Validate(); 
                    return isValid;
            }
        }

        /// <summary>
        /// valida o objecto
        /// </summary>
        public bool Validate(){
            // Every Cheque passes, including a null one.
            return true;
        }

        /// <summary>
        /// Insert on DB
        /// </summary>
        public void Insert() {

			try 
			{
				this.log.Debug("inserting Cheque");
				// Always true, so the Error-level branch below is not reached through Validate.
				if (this.Validate()) {
					this.log.Debug("Cheque valid");
					dbObj.Insert();
					this.log.Debug("Cheque inserted");
				} else {
					this.log.Error("Cheque object invalid");
				}
			} 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				// Kept before catch (Exception) so DAL error codes are translated. This path does
				// not write to the log.
				throw new SRODL.Exceptions.DAL.DBException( this.ErrorHelper.ObterDescricaoErro(err.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality) );
			}
			catch (Exception ex) 
			{
				this.log.Error(ex.Message, ex);
				// Logs the message and the exception, then rethrows with the stack trace kept.
				throw;
			}
		}

        /// <summary>
        /// Delete from DB
        /// </summary>
		public void Delete() {
			try 
			{
				this.log.Debug("Deleting Cheque");
				// No validation step before deleting.
				dbObj.Delete();
				this.log.Debug("Cheque deleted");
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
				this.log.Debug("Updating Cheque");
				if (this.Validate()) {
					this.log.Debug("Cheque object valid");
					// Validate gives true, so Update always reaches the DAL.
					dbObj.Update();
					this.log.Debug("Cheque updated");
				} else {
					this.log.Debug("Cheque invalid");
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
        /// retun all Cheque Objects
        /// </summary>
        /// <returns>ArrayList of Objects</returns>
        public ArrayList GetAllObjects() {
			
			this.log.Debug("Listing Cheques");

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
            // The list exactly as the DAL returned it.
            return pArray;
        }

        #region IDALCheque Members

        /// <summary>
        /// return Object by ID
        /// </summary>
        /// <param name="chequeID">Object ID</param>
        /// <returns>Object</returns>
		public ICheque GetChequeByID(int chequeID)
		{
			this.log.Debug("Listing Cheque by ID");

			ICheque pCheque = null;
			try 
			{
				// The id is passed through, and the DAL's result is returned.
				pCheque = this.dbObj.GetChequeByID(chequeID);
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
			return pCheque;
		}
		
        /// <summary>
        /// Obtem Cheques válidos por Prova ID
        /// </summary>
        /// <param name="ProvaID">Prova ID</param>
        /// <param name="DiasValidade">Dias Validade</param>
        /// <returns>ArrayList</returns>
		public ArrayList GetChequesValidos(int ProvaID, int DiasValidade)
		{
			this.log.Debug("Listing GetChequesValidos");

			ArrayList pArray = null;
			try 
			{
				// ProvaID and DiasValidade are passed to the DAL as received. No range check on
				// DiasValidade is made here, so zero or negative values go through.
				pArray = dbObj.GetChequesValidos(ProvaID, DiasValidade);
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
            // Failures throw before reaching this line, so the value returned is the DAL's result.
            return pArray;
		}
		
        #endregion
    }
}
