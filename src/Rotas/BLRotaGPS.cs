/*
 * Forwards business-layer calls for RotaGPS records to a DALRotaGPS object that is rebuilt
 * whenever the Rota property is assigned. Besides the pass-through methods, it keeps five context
 * IDs (prova, etapa, veiculo, safety and LogComunicacao), all starting at Int32.MinValue as an
 * unset marker. InsertRotaGPS combines those IDs with one reading's values into a new RotaGPS,
 * makes it the Rota and inserts it; on the first insert of an instance it may call
 * Delete(DateTime) first, when the safety box found by SafetyBoxID has ApagarPosicoes set. Callers
 * therefore set all five Rota_ properties before calling InsertRotaGPS. Each DAL call maps a
 * DBMessage to a DBException with a looked-up description and logs and rethrows any other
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
	public class BLRotaGPS : IBLRotaGPS, IBLStructure
	{
		private IRotaGPS pRota;
		private bool isValid;
		/// <summary>
		/// Setting Rota swaps dbObj for a DAL object bound to the new value; InsertRotaGPS relies
		/// on this so that Insert and Delete(DateTime) act on the record it has just built.
		/// </summary>
		public SRODL.ClassDefinition.Rotas.IRotaGPS Rota
		{
			get
			{
				return this.pRota;
			}
			set
			{
				this.pRota = value;
                this.dbObj = new SRDAL.Rotas.DALRotaGPS(this.pRota);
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
        /// <summary>
        /// Public and set true by both constructors; InsertRotaGPS clears it on its first run, and
        /// a caller can set it back to true to make the next insert repeat the safety box check.
        /// </summary>
        public bool flagDelete;
		private IDALRotaGPS dbObj;
		ISRLog log;
		private IDALMensagemErro ErrorHelper;
		/// <summary>
		/// this() runs first and sets the logger, error helper, unset IDs and flag; the body then
		/// rebinds dbObj to pRot.
		/// </summary>
		public BLRotaGPS(SRODL.ClassDefinition.Rotas.IRotaGPS pRot):this()
		{
            // A null pRot is logged at Info level and still stored.
            if (pRot == null) log.Info("IRotaGPS null");
			this.pRota = pRot;
			this.dbObj = new SRDAL.Rotas.DALRotaGPS(this.pRota);
            if (dbObj == null) log.Error("DALRotaGPS null");

            // These lines repeat what the default constructor did.
            pprovaID = Int32.MinValue;
            petapaID = Int32.MinValue;
            psafetyID = Int32.MinValue;
            pveiculoID = Int32.MinValue;
            pLogComunicacaoID = Int32.MinValue;

            // Repeats the flag reset in the same way, so both constructors leave the first insert
            // free to clear older positions.
            flagDelete = true;
		}
		/// <summary>
		/// Leaves every context ID at Int32.MinValue, which InsertRotaGPS treats as not set, and
		/// flagDelete at true.
		/// </summary>
		public BLRotaGPS()
		{
            log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLROtaGPS");

            // Built from the still-null pRota so that dbObj refers to an object before any Rota is
            // assigned.
            this.dbObj = new SRDAL.Rotas.DALRotaGPS(this.pRota);
            if (dbObj == null) log.Error("DALRotaGPS null");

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
                log.Debug("Inserting RotaGPS");
                // Only a passing Validate leads to the DAL insert; otherwise the call logs at
                // Debug level and returns quietly.
                if (this.Validate())
                {
                    log.Debug("RotaGPS valid");
                    this.dbObj.Insert();
                    log.Debug("RotaGPS inserted");
                }
                else
                {
                    log.Debug("RotaGPS invalid");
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
                // The bare throw keeps the original stack trace after logging.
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
                log.Debug("Deleting RotaGPS");
                this.dbObj.Delete();
                log.Debug("RotaGPS deleted");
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

        /// <summary>
        /// Date-keyed delete that InsertRotaGPS calls with the new reading's Data; which rows
        /// dataTrigger selects is decided by the DAL.
        /// </summary>
        public void Delete(DateTime dataTrigger)
        {
            try
            {
                log.Debug("Deleting RotaGPS");
                this.dbObj.Delete(dataTrigger);
                log.Debug("RotaGPS deleted");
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
                log.Debug("Updating RotaGPS");
                // Same Validate gate as Insert: a failed check logs and returns without touching
                // the DAL.
                if (this.Validate())
                {
                    log.Debug("RotaGPS valid");
                    this.dbObj.Update();
                    log.Debug("RotaGPS updated");
                }
                else
                {
                    log.Debug("RotaGPS invalid");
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

		/// <summary>
		/// objs is only returned after the DAL call succeeds; failures leave through the catch
		/// blocks.
		/// </summary>
		public ArrayList GetAllObjects()
		{
            log.Debug("Listing RotaGPS");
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
		#region Implementation of IBLRotaGPS

        /// <summary>
        /// The Rota_ properties store the context IDs with no checks; InsertRotaGPS copies them
        /// into each new record and refuses to run while any still holds Int32.MinValue.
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

        /// <summary>
        /// One of the five IDs InsertRotaGPS requires; it is copied into each record's
        /// LogComunicacaoID.
        /// </summary>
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

		#region Implementation of IBLRotaGPS
        /// <summary>
        /// Backing fields for the Rota_ properties; because Int32.MinValue marks them unset, that
        /// value cannot serve as a real ID.
        /// </summary>
        private int pprovaID;
        private int petapaID;
        private int pveiculoID;
        private int psafetyID;
        private int pLogComunicacaoID;

        /// <summary>
        /// Builds one RotaGPS from the stored context IDs and the reading passed in, binds it as
        /// the Rota, may run a one-time date-keyed delete, and inserts it. The order matters: the
        /// Rota assignment must come first so that Delete(DateTime) and Insert both use the DAL
        /// object bound to this new record.
        /// </summary>
        public void InsertRotaGPS(DateTime mData, double mLatitude, double mLongitude, int mVelocidade, int mRumo, double mAltitude, int mSatelites, int mInputs, int mOutputs, int mCustomInput_1, int mCustomInput_2, bool cobertura, int sensores)
        {
            // Example: with prova 3, etapa 1, veiculo 7 and safety 12 set but
            // Rota_LogComunicacaoID never assigned, that field is still Int32.MinValue, the
            // condition fails and the else branch throws.
            if (this.pprovaID != Int32.MinValue && this.petapaID != Int32.MinValue &&
                this.pveiculoID != Int32.MinValue && this.psafetyID != Int32.MinValue && this.pLogComunicacaoID != Int32.MinValue)
            {
                SRODL.ClassDefinition.Rotas.IRotaGPS rotaGps = new SRODL.ClassDefinition.Rotas.RotaGPS();
                rotaGps.ProvaID = this.pprovaID;
                rotaGps.EtapaID = this.petapaID;
                rotaGps.VeiculoID = this.pveiculoID;
                rotaGps.SafetyBoxID = this.psafetyID;
                rotaGps.Data = mData;
                rotaGps.Latitude = mLatitude;
                rotaGps.Longitude = mLongitude;
                rotaGps.Velocidade = mVelocidade;
                rotaGps.Rumo = mRumo;
                rotaGps.Altitude = mAltitude;
                rotaGps.Satelites = mSatelites;
                rotaGps.Inputs = mInputs;
                rotaGps.Outputs = mOutputs;
                rotaGps.CustomInput_1 = mCustomInput_1;
                rotaGps.CustomInput_2 = mCustomInput_2;
                rotaGps.LogComunicacaoID = this.pLogComunicacaoID;
                rotaGps.Cobertura = cobertura;
                rotaGps.Sensores = sensores;                
                // Assigning through the property, not the field, rebuilds dbObj for this record.
                this.Rota = rotaGps; 
                if (flagDelete)
                {
                    // The flag is cleared before the safety box lookup, so even if that lookup
                    // throws, later calls on this instance skip the check.
                    flagDelete = false;
                    // A new BLSafetyBox fetches the box by the SafetyBoxID just copied from
                    // psafetyID.
                    SRODL.ClassDefinition.Dispositivos.ISafetyBox sbox = new SRBL.Dispositivos.BLSafetyBox().GetSafetyBoxByID(rotaGps.SafetyBoxID);
                    if (sbox.ApagarPosicoes)
                    {
                        // Runs before the Insert below, using the new reading's timestamp as the
                        // trigger, so the new reading is written after the delete.
                        this.Delete(rotaGps.Data);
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

		#endregion

        #region Implementation of IBLRotaGPS

        /// <summary>
        /// The date window and IDs go to the DAL unchanged; nothing here checks that dataIni
        /// precedes dataFim.
        /// </summary>
        public ArrayList GetRotaGPSByDatas(Int32 provaID, Int32 etapaID, Int32 participanteID, DateTime dataIni, DateTime dataFim)
        {
            log.Debug("Listing GetRotaGPSByDatas");
            ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetRotaGPSByDatas(provaID, etapaID, participanteID, dataIni, dataFim);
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
        /// Overload chosen when the fourth argument is a bool; the overload further down takes an
        /// int there instead.
        /// </summary>
        public ArrayList GetRotaGPSByParticipante(int provaID, int etapaID, int participanteID, bool bUnitTime)
        {
            log.Debug("Listing GetRotaGPSByParticipante");
            ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetRotaGPSByParticipante(provaID, etapaID, participanteID, bUnitTime);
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
        /// The DateTime.MinValue start is replaced by the DAL result on every path that returns.
        /// </summary>
        public DateTime GetLastDataByParticipante(int provaID, int etapaID, int participanteID)
        {
            log.Debug("Listing GetLastDataByParticipante");
            DateTime data = DateTime.MinValue;
            try
            {
                data = this.dbObj.GetLastDataByParticipante(provaID, etapaID, participanteID);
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
            return data;
        }
        #endregion

        /// <summary>
        /// Chosen by overload resolution when the fourth argument is an int; it is passed to the
        /// DAL as velocidadeDisparo and the third argument as VeiculoID.
        /// </summary>
        public ArrayList GetRotaGPSByParticipante(int ProvaID, int EtapaID, int VeiculoID, int velocidadeDisparo)
        {
            log.Debug("Listing GetRotaGPSByParticipante");
            ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetRotaGPSByParticipante(ProvaID, EtapaID, VeiculoID, velocidadeDisparo);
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
        /// Returns a single IRotaGPS keyed by prova, etapa and RotaGPSID; the null start value is
        /// replaced on every path that returns.
        /// </summary>
        public IRotaGPS GetRotaGPSByID(int ProvaID, int EtapaID, int RotaGPSID)
        {
            log.Debug("Listing GetRotaGPSByID");
            IRotaGPS objs = null;
            try
            {
                objs = this.dbObj.GetRotaGPSByID(ProvaID, EtapaID, RotaGPSID);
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
        /// Unlike the other queries this returns a generic List of IRotaGPS, taken from the DAL as
        /// is.
        /// </summary>
        public System.Collections.Generic.List<SRODL.ClassDefinition.Rotas.IRotaGPS> GetErrosAoRepararRota(int provaID, int etapaID, int VeiculoID, DateTime dataInicio, DateTime dataFim)
        {
            log.Debug("Listing GetErrosAoRepararRota");
            System.Collections.Generic.List<IRotaGPS> objs = null;
            try
            {
                objs = this.dbObj.GetErrosAoRepararRota(provaID, etapaID, VeiculoID, dataInicio, dataFim);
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
        /// Lists RotaGPS records for one prova and etapa through the currently bound dbObj.
        /// </summary>
        public ArrayList GetRotaGPSByProvaEtapaID(int provaID, int etapaID)
        {
            log.Debug("Listing GetRotaGPSByProvaEtapaID");
            ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetRotaGPSByProvaEtapaID(provaID, etapaID);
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
	}
}
