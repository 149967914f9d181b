/*
 * Wraps one data logger entity for the business layer. A DALDataLogger bound to that same entity
 * does the database work. Insert, Update and InsertWithCards first run the shared
 * communication-device validation and skip the database call when it returns false. Delete and the
 * lookups go straight to the DAL. Each DAL call turns a DBMessage into a DBException whose text
 * comes from the error-message helper for the connection's Nacionality, and logs and rethrows any
 * other exception. The entity must be supplied through the constructor or the DataLogger property
 * before Insert or Update.
 */
namespace SRBL.Dispositivos
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using SRODL.ClassDefinition.Cartoes;
    using SRODL.ClassDefinition.Dispositivos;
    using SRODL.Exceptions.DAL;
    using SRODL.Exceptions.DAL.Definition;
    using SRODL.Interfaces;
    using SRODL.Interfaces.Dispositivos;
    using SRDAL.Dispositivos;
    using SafetyRally.Logger;
    using SRDAL.ConnectionHelper;
    using SRDAL.Utils;

    public class BLDataLogger : IBLDataLogger
    {
        /// <summary>
        /// This is the entity that validation and dbObj both act on. Only the constructors and the
        /// DataLogger setter change it, and each of them also rebuilds dbObj so the two refer to
        /// the same object.
        /// </summary>
        private IDataLogger pDataLogger;

        /// <summary>
        /// Holds the result of the latest IsValid read and is overwritten on every read.
        /// </summary>
        private bool isValid;

        // Database Object
        private IDALDataLogger dbObj;

        // Logging Object
        private ISRLog log;

        /// <summary>
        /// Maps a DBMessage error code to a description in the connection's language. It is built
        /// once in the parameterless constructor and uses the shared logger.
        /// </summary>
        private IDALMensagemErro ErrorHelper;

        // Properties
        public IDataLogger DataLogger
        {
            get { return this.pDataLogger; }
            // Rebuilding dbObj here is what makes later DAL calls work on the newly assigned
            // entity. Without it, dbObj would stay bound to the previous entity.
            set { this.pDataLogger = value; dbObj = new DALDataLogger(this.pDataLogger); }
        }


        #region Constructors
        /// <summary>
        /// Runs the parameterless constructor first, so log and ErrorHelper exist before the null
        /// check below uses log. A null argument is only logged; it is still stored and passed on
        /// to Validate and the DAL.
        /// </summary>
        public BLDataLogger(IDataLogger dtlgr)
            :this()
        {
            if (dtlgr == null)
            {
                log.Info("IDataLogger null");
            }

            this.pDataLogger = dtlgr;

            // Replaces the dbObj that this() built with one bound to the supplied entity.
            dbObj = new DALDataLogger(this.pDataLogger);

            if (dbObj == null)
            {
                log.Error("DALDataLogger null");
            }
        }

        /// <summary>
        /// Here pDataLogger and dbObj's target stay null. Setting DataLogger afterwards rebuilds
        /// dbObj.
        /// </summary>
        public BLDataLogger()
        {
            // Assigned first because every later step, including the chained constructor's null
            // check, logs through it.
            this.log = SRLogManager.GetCommonLogger();

            this.log.Debug("Initializing BLDataLogger");

            this.dbObj = new DALDataLogger(this.pDataLogger);

            if (dbObj == null)
            {
                log.Error("DALDataLogger null");
            }

            this.ErrorHelper = new MensagemErro(log);
        }
        #endregion

        #region IBLStructure Members

        public bool IsValid
        {
            get
            {
                // Validate runs again on each read, so the value reflects the entity's current
                // state.
                this.isValid = Validate();

                return this.isValid;
            }
        }

        public bool Validate()
        {
            // A new generic communication-device validator is built around the same entity on
            // every call. Data loggers add no checks of their own, so its IsValid is the whole
            // result.
            IBLDispositivoComunicacao blm = new BLDispositivoComunicacao(pDataLogger);


            return blm.IsValid;
        }

        public void Insert()
        {
            try
            {
                this.log.Debug("Inserting DataLogger");

                // A false result only writes a debug line and returns normally. Callers that need
                // to know whether anything was stored must check IsValid themselves.
                if (this.Validate())
                {
                    this.log.Debug("DataLogger valid");

                    dbObj.Insert();

                    this.log.Debug("DataLogger inserted");
                }
                else
                {
                    this.log.Debug("SafetyBox invalid");
                }
            }
            catch (DBMessage ex)
            {
                // Database errors are translated and rethrown without being logged. Only the
                // description string goes into the new DBException, not the original DBMessage.
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                // The bare throw keeps the original stack trace. This branch receives every
                // non-DBMessage failure, including ones raised during validation.
                throw;
            }
        }

        public void Delete()
        {
            try
            {
                this.log.Debug("Deleting DataLogger");

                // Delete does no validation and works on whatever entity dbObj was last bound to.
                dbObj.Delete();

                this.log.Debug("DataLogger deleted");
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

        public void Update()
        {
            try
            {
                this.log.Debug("Updating DataLogger");

                if (this.Validate())
                {
                    this.log.Debug("DataLogger valid");

                    dbObj.Update();

                    this.log.Debug("DataLogger updated");
                }
                else
                {
                    this.log.Debug("DataLogger invalid");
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

        public ArrayList GetAllObjects()
        {
            this.log.Debug("Listing DataLogger");

            ArrayList dataLoggers = null;

            try
            {
                // The DAL's list is returned unchanged.
                dataLoggers = dbObj.GetAllObjects();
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

            return dataLoggers;
        }
        #endregion

        #region IBLDataLogger Members

        public IDataLogger GetDataLoggerByID(int DataLoggerID)
        {
            this.log.Debug("Listing GetDataLoggerByID");

            IDataLogger dataLogger = null;

            try
            {
                // The ID is passed through unchecked; whatever the DAL yields for an unknown ID is
                // returned as is.
                dataLogger = dbObj.GetDataLoggerByID(DataLoggerID);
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

            return dataLogger;
        }

        public void InsertWithCards(List<ICartaoGrupo> cartoes)
        {
            try
            {
                this.log.Debug("Inserting DataLogger with cards");

                if (this.Validate())
                {
                    this.log.Debug("DataLogger is valid");

                    // The card list goes to the DAL unchanged; this layer validates only the data
                    // logger, not the cards.
                    dbObj.InsertWithCards(cartoes);

                    this.log.Debug("DataLogger inserted");
                }
                else
                {
                    this.log.Debug("DataLogger invalid");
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

        public ArrayList GetDataLoggerNotInProva(int provaID)
        {
            // Int32.MinValue is the sentinel for "no data logger ID", and the overload below uses
            // it to choose the DAL query.
            return GetDataLoggerNotInProva(provaID, Int32.MinValue);
        }

        public ArrayList GetDataLoggerNotInProva(int provaID, int DataLoggerID)
        {
            this.log.Debug("Listing GetDataLoggerNotInProva");

            ArrayList dataLoggers = null;

            try
            {
                // For example, GetDataLoggerNotInProva(7) arrives here with Int32.MinValue and
                // calls the one-argument DAL query, while GetDataLoggerNotInProva(7, 3) calls the
                // two-argument query with ID 3. A real ID equal to Int32.MinValue would be treated
                // as no ID.
                if (DataLoggerID == Int32.MinValue)
                {
                    dataLoggers = dbObj.GetDataLoggerNotInProva(provaID);
                }
                else
                {
                    dataLoggers = dbObj.GetDataLoggerNotInProva(provaID, DataLoggerID);
                }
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

            return dataLoggers;
        }
        #endregion
    }
}
