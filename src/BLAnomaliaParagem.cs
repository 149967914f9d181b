/*
 * Puts business rules and error handling in front of a data access object for one stop-anomaly
 * record (IAnomaliaParagem). Each instance holds the record, a DALAnomaliaParagem built around it,
 * a shared logger and an error-message helper. Replacing the record rebuilds the DAL object, so
 * Insert, Update and Delete act on the current record. Insert and Update first require a positive
 * ProvaID and EtapaID, while Delete and the queries call the DAL directly. Database errors
 * (DBMessage) become DBException with a description looked up for the connection's Nacionality,
 * and any other exception is logged and rethrown unchanged.
 */
using System;
using System.Collections;

using SRODL.ClassDefinition.Anomalias;

using SRDAL;
using SRDAL.Utils;
using SRDAL.Anomalias;
using SRDAL.ConnectionHelper;

using SafetyRally.Logger;

using SRODL.Interfaces;


namespace SRBL
{
    public class BLAnomaliaParagem : IBLAnomaliaParagem
    {
        #region Protected Properties
        /// <summary>
        /// Objecto que contem os dados da anomalia de paragem
        /// </summary>
        private IAnomaliaParagem par;

        /// <summary>
        /// Propriedade que indica se o objecto é válido
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Objecto que permite o acesso à BD
        /// </summary>
        private IDALAnomaliaParagem dbObj;

        /// <summary>
        /// Logger object
        /// </summary>
        private ISRLog log;

        /// <summary>
        /// Error Message Helper
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        #endregion        

        #region IBLAnomaliaParagem Members

        public IAnomaliaParagem AnomaliaParagem
        {
            get
            {
                return this.par;
            }
            set
            {
                this.par = value;
                // DALAnomaliaParagem receives the record in its constructor, so a new one is
                // created for the new value. A null value is passed on unchanged.
                this.dbObj = new DALAnomaliaParagem(this.par);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Chaining to this() runs the parameterless constructor first, which creates log and
        /// ErrorHelper, so log.Info below depends on that order. The DAL object built there around
        /// a null record is then replaced by one for par.
        /// </summary>
        public BLAnomaliaParagem(IAnomaliaParagem par)
            : this()
        {
            // A null record is only logged and construction continues. A later Insert or Update
            // then fails with NullReferenceException when validation reads ProvaID.
            if (par == null)
            {
                log.Info("IAnomaliaParagem Object null");
            }

            this.par = par;
            this.dbObj = new DALAnomaliaParagem(this.par);

            if (dbObj == null)
            {
                log.Error("DALAnomaliaParagem object null");
            }
        }

        public BLAnomaliaParagem()
        {
            this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();

            this.log.Debug("Initializing BLAnomaliaParagem object");

            this.dbObj = new DALAnomaliaParagem(this.par);

            if (dbObj == null)
            {
                log.Error("DALAnomaliaParagem object null");
            }


            this.ErrorHelper = new MensagemErro(this.log);

        }

        #endregion

        #region IBLStructure members

        public bool IsValid
        {
            get
            {
                // Validation runs again on every read and the result is cached in isValid. Because
                // the checks throw instead of returning false, reading IsValid can raise
                // ArgumentException or ArgumentNullException, and this getter does not log them.
                this.isValid = this.Validate();
                return this.isValid;
            }
        }

        public bool Validate()
        {
            // The && short-circuits, so ProvaID is checked before EtapaID. When both are wrong,
            // only the ProvaID error is reported.
            return ValidaProva() && ValidaEtapa();
        }


        public void Insert()
        {
            try
            {
                log.Debug("inserting AnomaliaParagem");

                // Failed checks arrive as exceptions from ValidaProva or ValidaEtapa and go
                // through the general catch below, which logs and rethrows them.
                if (Validate())
                {
                    log.Debug("AnomaliaParagem valid");
                    dbObj.Insert();
                    log.Debug("AnomaliaParagem inserted");
                }
                else
                {
                    log.Error("AnomaliaParagem object invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                // DBMessage must be caught before the general Exception clause. Its ErroCode is
                // resolved to text for DALConnectionManager's Nacionality, and the resulting
                // DBException is thrown without being logged.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Delete skips validation and hands the call straight to the DAL object built for the
        /// current record.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting AnomaliaParagem");

                dbObj.Delete();
                log.Debug("AnomaliaParagem deleted");
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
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
                log.Debug("Updating AnomaliaParagem");

                if (Validate())
                {
                    log.Debug("AnomaliaParagem object valid");
                    dbObj.Update();
                    log.Debug("AnomaliaParagem updated");
                }
                else
                {
                    log.Debug("AnomaliaParagem invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

        public System.Collections.ArrayList GetAllObjects()
        {
            log.Debug("Listing Simcards");
            ArrayList alRst = null;
            try
            {
                alRst = this.dbObj.GetAllObjects();
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }

            return alRst;
        }

        #endregion

        #region Members

        #region Validações

        /// <summary>
        /// int.MinValue marks an unset ProvaID and yields ArgumentNullException, and any other
        /// value must be above zero. For example, ProvaID 0 or -3 throws ArgumentException, while 7
        /// returns true, so the method either throws or returns true.
        /// </summary>
        protected bool ValidaProva()
        {
            if (this.par.ProvaID == int.MinValue)
            {
                throw new ArgumentNullException("ProvaID", "Não foi instanciada a property");
            }
            else
            {
                bool inconsistencia = this.par.ProvaID > 0;

                if (!inconsistencia)
                {
                    throw new ArgumentException("Tem que indicar uma Prova!", "ProvaID");
                }

                return inconsistencia;
            }
        }

        /// <summary>
        /// EtapaID follows the same rule: int.MinValue throws ArgumentNullException, 0 or below
        /// throws ArgumentException, and a positive value returns true.
        /// </summary>
        protected bool ValidaEtapa()
        {
            if (this.par.EtapaID == int.MinValue)
            {
                throw new ArgumentNullException("EtapaID", "Não foi instanciada a property");
            }
            else
            {
                bool inconsistencia = this.par.EtapaID > 0;

                if (!inconsistencia)
                {
                    throw new ArgumentException("Tem que indicar a EtapaID!!", "EtapaID");
                }

                return inconsistencia;
            }
        }

        #endregion

        #region Outros Métodos

        /// <summary>
        /// Both ids go to the DAL unchecked, and the list comes back exactly as the DAL builds it.
        /// Errors follow the same DBMessage translation and log-and-rethrow pattern as the other
        /// methods.
        /// </summary>
        public System.Collections.ArrayList GetAnomaliaParagemByProvaID(int provaID, int etapaID)
        {
            System.Collections.ArrayList alRst  = null;
            
            try
            {
                log.Debug("Deleting AnomaliaParagem");

                alRst  = dbObj.GetAnomaliaParagemByProvaID(provaID, etapaID);
                log.Debug("AnomaliaParagem deleted");
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }

            return alRst;
        }

        #endregion

        #endregion



    }
}
