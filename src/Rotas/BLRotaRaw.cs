/*
 * Forwards business-layer calls for RotaRaw records to a DALRotaRaw object that the Rota property
 * rebuilds on every assignment. As in the GPS wrapper, five context IDs are set through Rota_
 * properties and InsertRotaRAW refuses to run until none holds Int32.MinValue. InsertRotaRAW
 * builds a RotaRaw from those IDs and one reading, makes it the Rota, on the first call may run
 * Delete(DateTime) when the safety box has ApagarPosicoes set, and then inserts it. Each DAL call
 * maps a DBMessage to a DBException with a looked-up description and logs and rethrows any other
 * exception.
 */
using System;
using System.Collections;
using SRODL;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;
using SRDAL.ConnectionHelper;
using SRODL.Exceptions.BL;
using SRODL.Exceptions.DAL;
using log4net;
using SafetyRally.Logger;
using SRDAL.Utils;
using SRODL.Interfaces;

namespace SRBL.Rotas
{
	public class BLRotaRaw : IBLRotaRaw, IBLStructure
	{
		private IRotaRaw pRota;
		private bool isValid;
		/// <summary>
		/// Setting Rota replaces dbObj with one bound to the new value; InsertRotaRAW depends on
		/// this before it deletes or inserts.
		/// </summary>
		public SRODL.ClassDefinition.Rotas.IRotaRaw Rota
		{
			get
			{
				return this.pRota;
			}
			set
			{
				this.pRota = value;
                this.dbObj = new SRDAL.Rotas.DALRotaRaw(this.pRota);
			}
		}

		/// <summary>
		/// Each read reruns Validate and stores the result in isValid.
		/// </summary>
		public bool IsValid
		{
			get
			{
				isValid = this.Validate();
				return isValid;
			}
		}

		public bool Validate()
		{
			return true;
		}

		private IDALRotaRaw dbObj;
		ISRLog log;
        /// <summary>
        /// These context IDs start at Int32.MinValue, so InsertRotaRAW refuses a call until all of
        /// them are set.
        /// </summary>
        private Int32 pprovaID;
        private Int32 petapaID;
        private Int32 pveiculoID;
        private Int32 psafetyID;
        private int pLogComunicacaoID;
        /// <summary>
        /// This flag starts true, so the first InsertRotaRAW of an instance may clear older positions.
        /// </summary>
        private bool flagDelete;
        private IDALMensagemErro ErrorHelper;

        /// <summary>
        /// this() runs first and sets the logger, error helper, unset IDs and flag, so this body
        /// only rebinds dbObj to pRot.
        /// </summary>
        public BLRotaRaw(SRODL.ClassDefinition.Rotas.IRotaRaw pRot)
            : this()
        {
            // A null pRot is logged at Info level and still stored.
            if (pRot == null) log.Info("IRotaRaw null");
            this.pRota = pRot;
            this.dbObj = new SRDAL.Rotas.DALRotaRaw(this.pRota);
            if (dbObj == null) log.Error("DALRotaRaw null");
        }

        public BLRotaRaw()
        {
            log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLROtaRaw");

            // Built from the still-null pRota so that dbObj refers to an object before any Rota is
            // assigned.
            this.dbObj = new SRDAL.Rotas.DALRotaRaw(this.pRota);
            if (dbObj == null) log.Error("DALRotaRaw null");

            ErrorHelper = new MensagemErro(log);

            pprovaID = Int32.MinValue;
            petapaID = Int32.MinValue;
            psafetyID = Int32.MinValue;
            pveiculoID = Int32.MinValue;
            pLogComunicacaoID = Int32.MinValue;
            flagDelete = true;
        }

		public void Insert()
		{
            try
            {
                log.Debug("InsertingRaw Rota");
                // Only a passing Validate leads to the DAL insert; otherwise the call logs at
                // Debug level and returns quietly.
                if (this.Validate())
                {
                    log.Debug("RotaRaw valid");
                    this.dbObj.Insert();
                    log.Debug("RotaRaw inserted");
                }
                else
                {
                    log.Debug("RotaRaw invalid");
                }                                
            }
            catch (DBMessage ex)
            {
                // The new DBException leaves this try without passing through the sibling
                // Exception clause, so it is not logged here.
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
			catch(Exception ex)			
			{
                log.Error(ex.Message, ex);
                throw;
			}            
		}

		/// <summary>
		/// Removes through the currently bound dbObj, without calling Validate.
		/// </summary>
		public void Delete()
		{
            try
            {
                log.Debug("Deleting RotaRaw");
                this.dbObj.Delete();
                log.Debug("RotaRaw deleted");
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }            
		}

		public void Update()
		{
            try
            {
                log.Debug("Updating RotaRaw");
                // Same Validate gate as Insert: a failed check logs and returns without touching
                // the DAL.
                if (this.Validate())
                {
                    log.Debug("RotaRaw valid");
                    this.dbObj.Update();
                    log.Debug("RotaRaw updated");
                }
                else
                {
                    log.Debug("RotaRaw invalid");
                }                               
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch(Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }            
		}

		public ArrayList GetAllObjects()
		{
            log.Debug("Listing RotaRaw");
			ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetAllObjects();
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
			return objs;
		}

		/// <summary>
		/// Filters by prova alone; there is no etapa argument.
		/// </summary>
		public ArrayList GetRotaRawByProvaID(Int32 ProvaID)
		{
            log.Debug("Listing RotaRaw");
			ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetRotaRawByProvaID(ProvaID);
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
			return objs;
		}

        /// <summary>
        /// Takes only ProvaID with the list; records come from objs, not from the Rota property,
        /// and Validate is not called.
        /// </summary>
        public void BulkInsert(int ProvaID, ArrayList objs)
        {
            log.Debug("BulkInsert Rota");
            try
            {
                this.dbObj.BulkInsert(ProvaID, objs);
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        #region Implementation of IBLRotaRaw

        /// <summary>
        /// The Rota_ properties store the context IDs with no checks; InsertRotaRAW only runs once
        /// all five differ from Int32.MinValue.
        /// </summary>
        public Int32 Rota_ProvaID
        {
            get
            {
                return pprovaID;
            }
            set
            {
                pprovaID = value;
            }
        }

        public Int32 Rota_EtapaID
        {
            get
            {
                return petapaID;
            }
            set
            {
                petapaID = value;
            }
        }

        public Int32 Rota_VeiculoID
        {
            get
            {
                return pveiculoID;
            }
            set
            {
                pveiculoID = value;
            }
        }

        public Int32 Rota_SafetyID
        {
            get
            {
                return psafetyID;
            }
            set
            {
                psafetyID = value;
            }
        }

        public int Rota_LogComunicacaoID
        {
            get
            {
                return pLogComunicacaoID;
            }
            set
            {
                pLogComunicacaoID = value;
            }
        }

        #endregion

        #region Implementation of IBLRotaRaw

        /// <summary>
        /// The last two parameters come in the order sensores, then cobertura, the reverse of
        /// InsertRotaGPS, so callers of both pass them differently.
        /// </summary>
        public void InsertRotaRAW(DateTime mData, double mLatitude, double mLongitude, int mVelocidade, int mRumo, double mAltitude,  int mSatelites, int mInputs, int mOutputs, int mCustomInput_1, int mCustomInput_2, int sensores, bool cobertura)
        {
            // Example: if Rota_SafetyID was never set, psafetyID is still Int32.MinValue, so the
            // else branch throws even when the other four IDs hold real values.
            if (this.pprovaID != Int32.MinValue && this.petapaID != Int32.MinValue &&
                this.pveiculoID != Int32.MinValue && this.psafetyID != Int32.MinValue && this.pLogComunicacaoID!=Int32.MinValue)
            {
                // The record takes ProvaID and SafetyID from the context, plus date, coordinates,
                // heading, sensors and coverage from the arguments.
                SRODL.ClassDefinition.Rotas.IRotaRaw rotaRaw = new SRODL.ClassDefinition.Rotas.RotaRaw();
                rotaRaw.ProvaID = this.pprovaID;
                rotaRaw.Data = mData;
                rotaRaw.Latitude = mLatitude;
                rotaRaw.Longitude = mLongitude;
                rotaRaw.SafetyID = this.psafetyID;
                rotaRaw.Rumo = mRumo;
                rotaRaw.Sensores = sensores;
                rotaRaw.Cobertura = cobertura;                
                // Assigning through the property rebuilds dbObj for this record, which the Delete
                // and Insert below use.
                this.Rota = rotaRaw;
                if (flagDelete)
                {
                    // Cleared before the safety box lookup, so if that lookup throws, later calls
                    // on this instance skip the check.
                    flagDelete = false;
                    SRODL.ClassDefinition.Dispositivos.ISafetyBox sbox = new SRBL.Dispositivos.BLSafetyBox().GetSafetyBoxByID(rotaRaw.SafetyID);
                    if (sbox.ApagarPosicoes)
                    {
                        // Calls the Delete(DateTime) overload further down, keyed by the new
                        // reading's timestamp, before that reading is inserted.
                        this.Delete(rotaRaw.Data);
                    }                    
                }
                this.Insert();
            }
            else
            {
                // No record is built and no DAL call is made while any context ID is still unset.
                throw new ArgumentNullException("Parâmetros necessários prova, etapa, veiculo e safety não inicializados");
            }
        }

        /// <summary>
        /// Date-keyed delete on the currently bound dbObj; which rows dataTrigger selects is
        /// decided by the DAL.
        /// </summary>
        public void Delete(DateTime dataTrigger)
        {
            try
            {
                log.Debug("Deleting RotaRaw");
                this.dbObj.Delete(dataTrigger);
                log.Debug("RotaRaw deleted");
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }            
        }
        #endregion        
    }
}
