/*
 * Wraps one alert record for the business layer. It holds an IAlertas and a DALAlertas built
 * around that same object, and passes Insert, Update, Delete and the list and lookup queries on to
 * it. Every data call shares one error path. A DBMessage raised below is rethrown as a DBException
 * whose text is looked up by error code and the connection manager's Nacionality. Any other
 * exception is logged and rethrown unchanged. The data object is tied to the alert when it is
 * created, so a different alert reaches the database layer only through the constructor or the
 * Alertas setter.
 */
using System;
using System.Collections;
using SafetyRally.Logger;
using SRODL;
using SRODL.ClassDefinition;
using SRODL.Interfaces;

namespace SRBL
{
    public class BLAlertas : IBLAlertas
    {
        #region Variaveis externas ao metodo
        /// <summary>
        /// The record that Insert, Update and Delete act on. It stays null after the parameterless
        /// constructor until Alertas is set.
        /// </summary>
        private IAlertas alerta;
        /// <summary>
        /// Holds the last answer given by IsValid; only that getter writes it.
        /// </summary>
        private bool isValid = false;
        /// <summary>
        /// Data object built around alerta. It is rebuilt whenever alerta changes, so the two stay
        /// in step.
        /// </summary>
        private IDALAlertas dbObj;
        private ISRLog log;
        /// <summary>
        /// Turns a DBMessage error code into a readable description. It is created in the
        /// parameterless constructor, which every constructor runs first.
        /// </summary>
        private SRODL.Interfaces.IDALMensagemErro ErrorHelper;
        #endregion

        #region Get/Set
        public SRODL.ClassDefinition.IAlertas Alertas
        {
            get
            {
                return alerta;
            }
            set
            {
                // Rebuilding dbObj here is what lets Insert, Update and Delete see the new alert;
                // assigning alerta alone would leave the data object bound to the old one.
                alerta = value;
                dbObj = new SRDAL.DALAlertas(alerta);
            }
        }
        #endregion

        #region Construtores

        /// <summary>
        /// Chains to the parameterless constructor first, so log and ErrorHelper exist before log
        /// is used below. The data object that constructor made with a null alert is then replaced.
        /// </summary>
        public BLAlertas(IAlertas alt)
            : this()
        {
            // A null alert is only logged at Info level. It is still stored and wrapped, so
            // construction does not fail on null.
            if (alt == null)
            {
                log.Info("IAlertas Object null");
            }
            alerta = alt;
            dbObj = new SRDAL.DALAlertas(alerta);
            if (dbObj == null)
            {
                log.Error("DALAlertas object null");
            }
        }

        /// <summary>
        /// The alert field is still null here, so this data object has no alert. Use the other
        /// constructor, or set Alertas, for Insert, Update and Delete.
        /// </summary>
        public BLAlertas()
        {
            log = SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLAlertas object");
            dbObj = new SRDAL.DALAlertas(alerta);
            if (dbObj == null)
            {
                log.Error("DALAlertas object null");
            }
            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }
        #endregion

        #region Metodos IBinLib
        /// <summary>
        /// Runs Validate again on every read and caches the answer in isValid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                isValid = Validate();
                return isValid;
            }
        }

        /// <summary>
        /// Returns true without looking at the alert, so Insert and Update always go on to the data
        /// object.
        /// </summary>
        public bool Validate()
        {
            return true;
        }
        #endregion

        #region INewStructure
        /// <summary>
        /// Validates first, then asks the data object to insert the alert it was built with.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("inserting Alertas");
                if (Validate())
                {
                    log.Debug("Alertas valid");
                    dbObj.Insert();
                    log.Debug("Alertas inserted");
                }
                else
                {
                    log.Error("Alertas object invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                // The DBMessage is rethrown as a DBException carrying only the description found
                // for its ErroCode in the current Nacionality. Nothing is logged on this path.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode,SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                // Anything else, such as a failure inside the data object, is logged with its
                // stack and rethrown with throw, which keeps the original stack trace.
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Unlike Insert and Update, Delete runs no validation and calls the data object directly.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Alertas");
                dbObj.Delete();
                log.Debug("Alertas deleted");
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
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
                log.Debug("Updating Alertas");
                if (Validate())
                {
                    log.Debug("Alertas object valid");
                    dbObj.Update();
                    log.Debug("Alertas updated");
                }
                else
                {
                    log.Debug("Alertas invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        #endregion

        #region IListStructure

        /// <summary>
        /// Returns whatever the data object returns. A failure never leaves par null here, because
        /// both catch blocks throw.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Alertas");
            ArrayList par = null;
            try
            {
                par = dbObj.GetAllObjects();
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            
            return par;
        }
        #endregion

        #region outros metodos
        /// <summary>
        /// Passes ProtocoloID to the data object unchanged and returns its list, with errors
        /// handled as in Insert.
        /// </summary>
        public ArrayList GetAlertasByProtocoloID(int ProtocoloID)
        {
            log.Debug("Listing Alertas GetAlertasByProtocoloID");
            ArrayList par = null;
            try
            {
                par = dbObj.GetAlertasByProtocoloID(ProtocoloID);
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }

            return par;
        }

        /// <summary>
        /// Looks up a single alert by ProtocoloID and Valor and returns it typed as IAlertas. What
        /// comes back when nothing matches is decided by the data object.
        /// </summary>
        public IAlertas GetAlertasByID(int ProtocoloID, String Valor)
        {
            log.Debug("Listing Alertas GetAlertasByID");
            IAlertas par = null;
            try
            {
                par = dbObj.GetAlertasByID(ProtocoloID, Valor);
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }

            return par;
        }


        #endregion
    }
}
