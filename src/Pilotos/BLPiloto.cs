/*
 * Wraps a Piloto entity for validation, saving and lookups through a DALPiloto built from the same
 * entity. The constructors and the Piloto setter recreate the DAL whenever the entity changes, so
 * data calls act on the Piloto set last. Validation is not done here: Validate passes the Piloto
 * to a BLPessoa and uses its IsValid result. Each data method converts DBMessage failures into a
 * DBException with a localized description, and logs and rethrows other exceptions. The two
 * GetPilotosNotInProva overloads share one body, using int.MinValue to mean that no pilotoID was
 * given.
 */
using System;
using System.Collections;
using SRODL.Interfaces;
using SRODL.Interfaces.Piloto;
using SRODL.ClassDefinition.Pilotos;
using SRDAL.Utils;
using log4net;
using SafetyRally.Logger;

namespace SRBL.Pilotos {
	/// <summary>
    /// Business logic class for Piloto object.
    /// </summary>
    public class BLPiloto : IBLPiloto, IBLStructure {
        
        /// <summary>
        /// The entity handled by this instance. It is null after the parameterless constructor
        /// until the Piloto property is set.
        /// </summary>
        private IPiloto pPiloto ;
        /// <summary>
        /// Last value computed by IsValid.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// DAL instance created from pPiloto and recreated together with it.
        /// </summary>
        private IDALPiloto dbObj;
        private ISRLog log;
        /// <summary>
        /// Maps DAL error codes to messages for DBException.
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        
        public IPiloto Piloto {
            get { return this.pPiloto;}
            // Recreating dbObj here keeps it matched to the new Piloto. Assign the property before
            // Insert, Update or Delete.
            set { this.pPiloto = value; this.dbObj = new SRDAL.Pilotos.DALPiloto(this.pPiloto); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pPil">Class from DAO layer</param>
        public BLPiloto(IPiloto pPil):this() {
			
			// A null entity is only logged, and construction continues with it.
			if (pPil == null)
			{
				this.log.Info("IPiloto null");
			}

			this.pPiloto = pPil;
			// Overwrites the DAL that the chained constructor created while pPiloto was still
			// null.
			this.dbObj = new SRDAL.Pilotos.DALPiloto(this.pPiloto);

			if (this.dbObj == null)
			{
				this.log.Error("DALPiloto null");
			}
        }

		/// <summary>
		/// Creates the logger before anything else, since the DAL check and the chained constructor
		/// log through it.
		/// </summary>
		public BLPiloto()
		{            
			this.log = SRLogManager.GetCommonLogger();
			this.log.Debug("Initializing BLPiloto");

			this.dbObj = new SRDAL.Pilotos.DALPiloto(this.pPiloto);

			if (this.dbObj == null)
			{
				this.log.Error("DALPiloto null");
			}
			this.ErrorHelper = new MensagemErro( this.log );
		}

        /// <summary>
        /// IsValid property getter
        /// </summary>
        public bool IsValid {
            get { 
                    // Each read runs Validate again, which builds a new BLPessoa each time.
                    isValid = this.Validate(); 
                    return isValid;
            }
        }

        /// <summary>
        /// valida o objecto
        /// </summary>
        public bool Validate(){
			bool toReturn = true;
			// Validation is delegated to a BLPessoa built from this same Piloto object. The actual
			// rules, and how they report failure, live in that class.
			SRODL.Interfaces.RecursosHumanos.IBLPessoa validaPessoa = new SRBL.RecursosHumanos.BLPessoa(this.pPiloto);
			// toReturn starts as true, so after &= it equals validaPessoa.IsValid.
			toReturn &= validaPessoa.IsValid;
            return toReturn;
        }

        /// <summary>
        /// Insert on DB
        /// </summary>
        public void Insert() {

			try 
			{
				this.log.Debug("Inserting Piloto");
				// Only a true result from BLPessoa lets the insert reach the DAL. A false result
				// is just logged at Debug level, and nothing tells the caller.
				if (this.Validate()) {
					this.log.Debug("Piloto valid");
					dbObj.Insert();
					this.log.Debug("Piloto inserted");
				} else {
					this.log.Debug("Piloto invalid");
				}
			} 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				// Must stay before catch (Exception). The description language comes from the
				// connection manager's Nacionality.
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
				this.log.Debug("Deleting Piloto");
				// No validation before Delete.
				dbObj.Delete();
				this.log.Debug("Piloto deleted");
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
				this.log.Debug("Updating Piloto");
				// Update uses the same Validate gate as Insert.
				if (this.Validate()) {
					this.log.Debug("Piloto valid");
					dbObj.Update();
					this.log.Debug("Piloto updated");
				} else {
					this.log.Debug("Piloto invalid");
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
        /// retun all Piloto Objects
        /// </summary>
        /// <returns>ArrayList of Objects</returns>
        public ArrayList GetAllObjects() {
			
			this.log.Debug("Listing Pilotos");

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
            // Holds whatever the DAL returned. On failure, control leaves through a throw instead.
            return pArray;
        }

        #region IDALPiloto Members

        /// <summary>
        /// Obtem Piloto pelo ID
        /// </summary>
        /// <param name="PilotoID">Piloto ID</param>
        /// <returns>Piloto</returns>
		public IPiloto GetPilotoByID(int PilotoID)
		{
			this.log.Debug("Listing GetPilotoByID");

			IPiloto pPil = null;
			try 
			{
				pPil = this.dbObj.GetPilotoByID(PilotoID);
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
			return pPil;
		}
		
        /// <summary>
        /// Obtem todos os pilotos que não estão numa prova
        /// </summary>
        /// <param name="provaID">Prova ID</param>
        /// <returns>ArrayList</returns>
		public ArrayList GetPilotosNotInProva(int provaID)
		{
			// int.MinValue means "no piloto". For example, GetPilotosNotInProva(7) becomes (7,
			// int.MinValue), which calls the DAL's one-argument form with 7.
			return this.GetPilotosNotInProva(provaID,  int.MinValue);	
		}        
		
        /// <summary>
        /// Obtem todos os pilotos que não estão numa prova
        /// </summary>
        /// <param name="provaID">Prova ID</param>
        /// <param name="pilotoID">Piloto ID</param>
        /// <returns>ArrayList</returns>
		public ArrayList GetPilotosNotInProva(int provaID, int pilotoID)
		{
			this.log.Debug("Listing GetPilotosNotInProva");

			ArrayList pArray = null;
			try 
			{
				// Because of this marker, passing int.MinValue as pilotoID explicitly gives the
				// same result as the one-argument overload. Any other value, including 0 or a
				// negative number, goes to the two-argument DAL call.
				if (pilotoID == int.MinValue) 
				{
					pArray = this.dbObj.GetPilotosNotInProva(provaID);
				}
				else 
				{
					pArray = this.dbObj.GetPilotosNotInProva(provaID, pilotoID);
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
            // Both branches return the DAL's list unchanged.
            return pArray;
		}
		
        #endregion
    }
}
