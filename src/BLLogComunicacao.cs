/*
 * Business-layer wrapper around one communication-log record and its data-access object. Callers
 * hand it a record through the constructor or the LogComunicacao property, and each assignment
 * builds a new DALLogComunicacao around that record. Insert, Update and Delete run only while
 * LogManager.Enabled is true, and Insert and Update first run Validate, which checks ProvaID and
 * then EtapaID. The list and last-ID queries skip both the flag and validation and forward their
 * arguments to the DAL object. Each data-access call maps a DBMessage to a DBException with a
 * localized description, while any other exception is logged and rethrown unchanged.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Logs;
using SafetyRally.Logger;
using SRODL.Exceptions.DAL;
using SRODL.Interfaces;
using SRODL.Interfaces.Logs;

namespace SRBL
{
    public class BLLogComunicacao : IBLLogComunicacao, IBLStructure
    {

        #region Fields
        /// <summary>
        /// Record that the Valida checks read, so it must be non-null before Validate, Insert or
        /// Update runs; otherwise reading ProvaID throws NullReferenceException, which the general
        /// catch logs and rethrows.
        /// </summary>
        private ILogComunicacao par;
        public ILogComunicacao LogComunicacao
        {
            get { return this.par; }
            // Rebuilding the DAL object on every assignment keeps dbObj bound to the record now
            // held; writing the par field alone would leave CRUD calls working through the object
            // built for the previous record.
            set { this.par = value; this.dbObj = new SRDAL.Logs.DALLogComunicacao(this.par); }
        }

        private Boolean isValid;
        /// <summary>
        /// Typed as IDALLogComunicacao for the query methods; Insert, Update, Delete and
        /// GetAllObjects cast this same instance to SRDAL.IDALStructure.
        /// </summary>
        private IDALLogComunicacao dbObj;
        private ISRLog log;
        /// <summary>
        /// Turns a DBMessage error code into description text for the connection's nationality; it
        /// is created in the parameterless constructor, which every constructor path runs.
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        
        #endregion
        #region Constructors
        

        /// <summary>
        /// Chaining to this() runs first, so log and ErrorHelper already exist when the null check
        /// below writes to log; a null record is only logged, and construction still completes.
        /// </summary>
        public BLLogComunicacao(ILogComunicacao par)
            : this()
        {

            if (par == null)
            {
                log.Info("ILogComunicacao Object null");
            }
            this.par = par;
            // Replaces the DAL object that the parameterless constructor built around the
            // still-unset field with one bound to the given record.
            this.dbObj = new SRDAL.Logs.DALLogComunicacao(this.par);
            
            if (dbObj == null)
            {
                log.Error("DALLogComunicacao object null");
            }


        }

        public BLLogComunicacao()
        {
            // The logger must be assigned before anything else, because every later step,
            // including the overload's checks, writes through it.
            this.log = SRLogManager.GetCommonLogger();
            this.log.Debug("Initializing BLLogComunicacao object");
            // Here the record is still null; the overload taking a record, or the setter, wires real data.
            this.dbObj = new SRDAL.Logs.DALLogComunicacao(par);
            if (dbObj == null)
            {
                log.Error("DALLogComunicacao object null");
            }
            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }


        #endregion

        #region IStructured Members

        /// <summary>
        /// Runs the full validation on every read and stores the outcome in isValid; because the
        /// Valida checks throw on bad data, reading this property can raise ArgumentNullException
        /// or ArgumentException.
        /// </summary>
        public Boolean IsValid
        {
            get
            {
                this.isValid = Validate();
                return this.isValid;
            }

        }



        /// <summary>
        /// Checks run in the order ProvaID then EtapaID, and the first failing check throws, so
        /// with ProvaID = 0 the EtapaID is never examined; a record that passes both returns true.
        /// </summary>
        public Boolean Validate()
        {
            /*
            * Valida Propiries
            */
            if (!this.ValidaProva())
                return false;
            if (!this.ValidaEtapa())
                return false;
            

            /*
             * Se chegou aki tudo validado
             */
            return true;
        }

        /// <summary>
        /// With LogManager.Enabled false the method returns without validating or writing.
        /// Validation exceptions are not DBMessage, so they fall to the general catch, are logged
        /// and rethrown.
        /// </summary>
        public void Insert()
        {
            try
            {
                if (LogManager.Enabled)
                {
                    log.Debug("inserting LogComunicacao");
                    if (Validate())
                    {
                        log.Debug("LogComunicacao valid");
                        ((SRDAL.IDALStructure)this.dbObj).Insert();
                        log.Debug("LogComunicacao inserted");
                    }
                    else
                        log.Error("LogComunicacao object invalid");
                }
            }
            catch (DBMessage ex)
            {
                // The new DBException carries only the description looked up from the error code
                // in the connection's nationality; the DBMessage itself is not passed along.
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
        }

        /// <summary>
        /// Deletes through the DAL object without calling Validate, so no ProvaID or EtapaID checks
        /// apply; like Insert, it does nothing when LogManager.Enabled is false.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (LogManager.Enabled)
                {
                    log.Debug("Deleting LogComunicacao");
                    ((SRDAL.IDALStructure)this.dbObj).Delete();
                    log.Debug("LogComunicacao deleted");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
        }

        /// <summary>
        /// Same flow as Insert: flag check, then Validate, then the DAL Update; a record that fails
        /// validation throws from Validate before the DAL is touched.
        /// </summary>
        public void Update()
        {
            try
            {
                if (LogManager.Enabled)
                {
                    log.Debug("Updating LogComunicacao");
                    if(this.Validate())
                    {
                        log.Debug("LogComunicacao object valid");
                        ((SRDAL.IDALStructure)this.dbObj).Update();
                        log.Debug("LogComunicacao updated");
                    }
                    else
                        log.Debug("AnomaliaParagem invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
        }

        /// <summary>
        /// Reads all records through the DAL regardless of LogManager.Enabled and without
        /// validating the held record, returning the list exactly as the DAL produced it.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing LogComunicacao");
            
            ArrayList ret = null;
            try
            {
                ret = ((SRDAL.IDALStructure)this.dbObj).GetAllObjects();
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;
        }

        #endregion

        #region Validations

        /// <summary>
        /// int.MinValue marks an unset ProvaID and yields ArgumentNullException; any other value of
        /// zero or below yields ArgumentException. Example: ProvaID = 0 passes the first test,
        /// fails 0 &gt; 0 and throws; ProvaID = 12 returns true.
        /// </summary>
        protected Boolean ValidaProva()
        {
            if (par.ProvaID == int.MinValue)
                throw new ArgumentNullException("ProvaID", "Não foi instanciada a property");

            Boolean valido = (par.ProvaID > 0);
            if (!valido)
                throw new ArgumentException("Tem que indicar uma Prova!", "ProvaID");

            return valido;
        }

        /// <summary>
        /// Same two-step rule as ValidaProva applied to EtapaID: int.MinValue means unset, and the
        /// value must be at least 1.
        /// </summary>
        protected Boolean ValidaEtapa()
        {
            if (par.EtapaID == int.MinValue)
                throw new ArgumentNullException("EtapaID", "Não foi instanciada a property");

            Boolean valido = (par.EtapaID > 0);
            if (!valido)
                throw new ArgumentException("Tem que indicar a EtapaID!!", "EtapaID");

            return valido;
        }

        

        protected Boolean ValidaVeiculo()
        {
            if (par.VeiculoID == int.MinValue)
                throw new ArgumentNullException("VeiculoID", "Não foi instanciada a property");

            Boolean valido = (par.VeiculoID > 0);
            if (!valido)
                throw new ArgumentException("Tem que indicar o VeiculoID!!", "VeiculoID");

            return valido;
        }

        #endregion

        #region BL Methods

        /// <summary>
        /// Arguments go to the DAL unchanged; actualID and numLinhas get no range checks here, and
        /// neither the flag nor the held record is consulted.
        /// </summary>
        public ArrayList GetLogComunicacaoByLastIDs(int provaID, int etapaID, int actualID, int numLinhas)
        {
            log.Debug("Listing LogComunicacaobylastids");

            ArrayList ret = null;
            try
            {
                ret = this.dbObj.GetLogComunicacaoByLastIDs(provaID, etapaID, actualID, numLinhas);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;
        }
        /// <summary>
        /// The -1 start value is overwritten by the DAL result whenever the call returns, and any
        /// failure throws, so the caller only ever sees the value the DAL returned.
        /// </summary>
        public int GetLastIDLogComunicacao(int provaID, int etapaID)
        {
            log.Debug("Listing LogComunicacaobylastids");

            int ret = -1;
            try
            {
                ret = this.dbObj.GetLastIDLogComunicacao(provaID, etapaID);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;
        }

        /// <summary>
        /// Like GetLogComunicacaoByLastIDs, with an extra command-type filter passed straight to
        /// the DAL.
        /// </summary>
        public ArrayList GetLogComunicacaoByTipo(int provaID, int etapaID, int actualID, int numLinhas, SRODL.Enums.TipoComandoEnum tipoComando)
        {
            log.Debug("Listing LogComunicacaobylastids");

            ArrayList ret = null;
            try
            {
                ret = this.dbObj.GetLogComunicacaoByTipo(provaID, etapaID, actualID, numLinhas, tipoComando);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;
        }

        /// <summary>
        /// Last-ID lookup narrowed by command type; the result is the DAL's value, as in
        /// GetLastIDLogComunicacao.
        /// </summary>
        public int GetLastIDLogComunicacaoByTipo(int provaID, int etapaID, SRODL.Enums.TipoComandoEnum tipoComando)
        {
            log.Debug("Listing GetLastIDLogComunicacaoByTipo");

            int ret = -1;
            try
            {
                ret = this.dbObj.GetLastIDLogComunicacaoByTipo(provaID, etapaID, tipoComando);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;
        }

        /// <summary>
        /// Adds a success filter to the typed query; sucesso and tipoComando reach the DAL
        /// unchanged.
        /// </summary>
        public ArrayList GetLogComunicacaoByTipoSucesso(int provaID, int etapaID, int actualID, int numLinhas, bool sucesso, SRODL.Enums.TipoComandoEnum tipoComando)
        {
            log.Debug("Listing GetLogComunicacaoByTipo");

            ArrayList ret = null;
            try
            {
                ret = this.dbObj.GetLogComunicacaoByTipoSucesso(provaID, etapaID, actualID, numLinhas, sucesso, tipoComando);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;
        }
        #endregion
    }
}
