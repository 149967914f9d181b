/*
 * Wraps an Equipa entity with validation, logging and error translation around a data-access
 * object built for that same entity. The constructors and the Equipa setter each create a new
 * DALEquipa from the current entity, so Insert, Update, Delete, GetAllObjects and GetEquipaByID go
 * through the DAL paired with whichever Equipa was set last. Insert and Update run Validate first,
 * which checks that Empresa and Nome are filled and throws when either is not. Every data call
 * turns a DBMessage into a DBException with a localized description, and logs and rethrows any
 * other exception.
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
    /// Business logic class for Equipa object.
    /// </summary>
    public class BLEquipa : IBLEquipa, IBLStructure {
        
        /// <summary>
        /// The entity being validated and saved. It stays null after the parameterless constructor
        /// until the Equipa property is set.
        /// </summary>
        private IEquipa pEquipa ;
        /// <summary>
        /// Holds the result of the most recent IsValid read.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// Data-access object created from pEquipa. It is recreated whenever pEquipa changes, so
        /// the two always describe the same entity.
        /// </summary>
        private IDALEquipa dbObj;
        private ISRLog log;
        /// <summary>
        /// Turns DAL error codes into descriptions for the DBException thrown by each data method.
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        
        public IEquipa Equipa {
            get { return this.pEquipa;}
            // Setting the entity also recreates dbObj. Set Equipa before calling Insert, Update or
            // Delete, because the previous dbObj was built from the previous value.
            set { this.pEquipa = value; this.dbObj = new SRDAL.Pilotos.DALEquipa(this.pEquipa); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pEqu">Class from DAO layer</param>
        public BLEquipa(IEquipa pEqu):this() {
			
			// A null entity is only logged here. The failure appears later, for example as a
			// NullReferenceException when Validate reads Empresa.
			if (pEqu == null)
			{
				this.log.Info("IEquipa null");
			}

			this.pEquipa = pEqu;
			// Replaces the dbObj that this() created while pEquipa was still null.
			this.dbObj = new SRDAL.Pilotos.DALEquipa(this.pEquipa);

			if (this.dbObj == null)
			{
				this.log.Error("DALEquipa null");
			}
        }

		/// <summary>
		/// log is assigned first because every later step, including the chained constructor's
		/// body, writes to it.
		/// </summary>
		public BLEquipa()
		{            
			this.log = SRLogManager.GetCommonLogger();
			this.log.Debug("Initializing BLEquipa");

			this.dbObj = new SRDAL.Pilotos.DALEquipa(this.pEquipa);

			if (this.dbObj == null)
			{
				this.log.Error("DALEquipa null");
			}
			// The helper shares this instance's logger.
			this.ErrorHelper = new MensagemErro( this.log );
		}

        /// <summary>
        /// IsValid property getter
        /// </summary>
        public bool IsValid {
            get { 
                    // Validate runs again on every read. Nothing is cached, even though the result
                    // is stored in isValid.
                    isValid = this.Validate(); 
                    return isValid;
            }
        }

        /// <summary>
        /// valida o objecto
        /// </summary>
        public bool Validate(){
			// The && stops early: an empty Empresa throws in ValidaEmpresa, so Nome is never
			// checked. A failed check appears as an exception rather than as false.
			return (this.ValidaEmpresa() && this.ValidaNome());
        }

        /// <summary>
        /// Insert on DB
        /// </summary>
        public void Insert() {

			try 
			{
				this.log.Debug("Inserting Equipa");
				// An exception from validation skips dbObj.Insert and reaches the general catch
				// below, which logs it and rethrows it.
				if (this.Validate()) {
					this.log.Debug("Equipa valid");
					dbObj.Insert();
					this.log.Debug("Equipa inserted");
				} else {
					this.log.Debug("Equipa invalid");
				}
			} 
			catch (SRODL.Exceptions.DAL.DBMessage err) 
			{
				// This clause must stay ahead of catch (Exception), or the compiler rejects the
				// more specific one. The error code is described in the connection manager's
				// Nacionality, and this path writes nothing to the log.
				throw new SRODL.Exceptions.DAL.DBException( this.ErrorHelper.ObterDescricaoErro(err.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality) );
			}
			catch (Exception ex) 
			{
				this.log.Error(ex.Message, ex);
				// A bare throw keeps the original stack trace for the caller.
				throw;
			}
		}

        /// <summary>
        /// Delete from DB
        /// </summary>
		public void Delete() {
			try 
			{
				this.log.Debug("Deleting Equipa");
				// Delete does not call Validate, so an empty Empresa or Nome does not stop it.
				dbObj.Delete();
				this.log.Debug("Equipa deleted");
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
				this.log.Debug("Updating Equipa");
				if (this.Validate()) {
					this.log.Debug("Equipa valid");
					dbObj.Update();
					this.log.Debug("Equipa updated");
				} else {
					this.log.Debug("Equipa invalid");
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
        /// retun all Equipa Objects
        /// </summary>
        /// <returns>ArrayList of Objects</returns>
        public ArrayList GetAllObjects() {
			
			this.log.Debug("Listing Equipas");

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
            // Holds whatever the DAL returned. Every failure path throws before reaching this
            // line.
            return pArray;
        }
		

        /// <summary>
        /// Null Empresa throws ArgumentNullException and an empty one throws ArgumentException, so
        /// a normal return is always true.
        /// </summary>
        protected bool ValidaEmpresa() 
		{
            if (pEquipa.Empresa == null) 
			{
				throw new ArgumentNullException("Empresa", "Não foi instanciada a property");
			}
			bool validVal = (pEquipa.Empresa.Length  > 0);
            if (!validVal) {
				throw new ArgumentException ("Preenchimento necessário!", "Empresa");
			}
			return validVal;
        }

        /// <summary>
        /// Applies the same checks to Nome. For example, "" throws ArgumentException, while " " has
        /// length 1 and passes.
        /// </summary>
        protected bool ValidaNome() 
		{
            if (pEquipa.Nome == null) 
			{
				throw new ArgumentNullException("Nome", "Não foi instanciada a property");
			}
			bool validVal = (pEquipa.Nome.Length  > 0);
            if (!validVal) {
				throw new ArgumentException ("Preenchimento Necessário!", "Nome");
			}
			return validVal;
        }

        #region IDALEquipa Members

        /// <summary>
        /// Obtem Equipa pelo ID
        /// </summary>
        /// <param name="EquipaID">Equipa ID</param>
        /// <returns>Equipa</returns>
		public IEquipa GetEquipaByID(int EquipaID)
		{
			this.log.Debug("Listing GetEquipaByID");

			IEquipa pEq = null;
			try 
			{
				// The id goes to the DAL unchanged, and its result is returned as is.
				pEq = this.dbObj.GetEquipaByID(EquipaID);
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
			return pEq;
		}
		
        #endregion
    }
}
