/*
 * Wraps one race-alert record, an IAlertasProva, for the business layer. A DALAlertasProva is kept
 * bound to that record, and writes, listing and lookups by prova, vehicle and value are sent
 * through it. Each call follows the same pattern. A DBMessage from the data layer becomes a
 * DBException with a description chosen by error code and the connection's Nacionality. Other
 * exceptions are logged and rethrown. The constructor or the AlertasProva setter must supply the
 * record before any write, because the data object only knows the record it was created with.
 */
using System;
using System.Collections;
using SafetyRally.Logger;
using SRODL;
using SRODL.ClassDefinition;
using SRODL.Interfaces;

namespace SRBL
{
    public class BLAlertasProva : IBLAlertasProva
    {
        #region Variaveis externas ao metodo
        /// <summary>
        /// Record used by Insert, Update and Delete; null until given through the constructor or
        /// the setter.
        /// </summary>
        private IAlertasProva alertaProva;
        /// <summary>
        /// Last result of IsValid; only that getter assigns it.
        /// </summary>
        private bool isValid = false;
        /// <summary>
        /// Data object created around alertaProva. The setter and the constructors replace it
        /// together with the record.
        /// </summary>
        private IDALAlertasProva dbObj;
        private ISRLog log;
        /// <summary>
        /// Looks up error descriptions by code for the DBException thrown after a DBMessage.
        /// </summary>
        private SRODL.Interfaces.IDALMensagemErro ErrorHelper;
        #endregion

        #region Get/Set
        public SRODL.ClassDefinition.IAlertasProva AlertasProva
        {
            get
            {
                return alertaProva;
            }
            set
            {
                alertaProva = value;
                // A new data object is built so that later writes use the record just assigned,
                // not the earlier one.
                dbObj = new SRDAL.DALAlertasProva(alertaProva);
            }
        }
        #endregion

        #region Construtores

        /// <summary>
        /// Runs the parameterless constructor first, which sets up log and ErrorHelper. That lets
        /// log.Info below work even when altProva is null.
        /// </summary>
        public BLAlertasProva(IAlertasProva altProva)
            : this()
        {
            // A null record is logged and then stored anyway; the constructor does not throw.
            if (altProva == null)
            {
                log.Info("IAlertasProva Object null");
            }
            alertaProva = altProva;
            dbObj = new SRDAL.DALAlertasProva(alertaProva);
            if (dbObj == null)
            {
                log.Error("DALAlertasProva object null");
            }
        }

        /// <summary>
        /// Leaves alertaProva null, so the data object built here carries no record. Insert, Update
        /// and Delete need the other constructor or the AlertasProva setter first.
        /// </summary>
        public BLAlertasProva()
        {
            log = SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLAlertasProva object");
            dbObj = new SRDAL.DALAlertasProva(alertaProva);
            if (dbObj == null)
            {
                log.Error("DALAlertasProva object null");
            }
            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }
        #endregion

        #region Metodos IBinLib
        /// <summary>
        /// Each read calls Validate again and stores the result before returning it.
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
        /// Returns true for any record, so the invalid branches in Insert and Update are not
        /// reached.
        /// </summary>
        public bool Validate()
        {
            return true;
        }
        #endregion

        #region INewStructure
        /// <summary>
        /// Validation comes first; only then is the bound record inserted through the data object.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("inserting AlertasProva");
                if (Validate())
                {
                    log.Debug("AlertasProva valid");
                    dbObj.Insert();
                    log.Debug("AlertasProva inserted");
                }
                else
                {
                    log.Error("AlertasProva object invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                // The text is chosen by the DBMessage's ErroCode and the connection manager's
                // Nacionality. Only that text goes into the new DBException.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                // Non-database failures are logged with the exception attached and rethrown with
                // throw, so callers see the original type and stack.
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes through the data object without calling Validate first.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting AlertasProva");
                dbObj.Delete();
                log.Debug("AlertasProva deleted");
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
                log.Debug("Updating AlertasProva");
                if (Validate())
                {
                    log.Debug("AlertasProva object valid");
                    dbObj.Update();
                    log.Debug("AlertasProva updated");
                }
                else
                {
                    log.Debug("AlertasProva invalid");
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
        /// The list comes straight from the data object; on failure this method throws instead of
        /// returning null.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing AlertasProva");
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
        /// Both identifiers are passed through unchanged. Errors take the same
        /// DBMessage-to-DBException path as the writes.
        /// </summary>
        public ArrayList GetAlertasProvaByProvaAndSafetyBox(int ProvaID, int VeiculoID)
        {
            log.Debug("Listing AlertasProva GetAlertasProvaByProvaAndSafetyBox");
            ArrayList par = null;
            try
            {
                par = dbObj.GetAlertasProvaByProvaAndSafetyBox(ProvaID, VeiculoID);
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
        /// Fetches one record matching ProvaID, VeiculoID and Valor. What comes back when nothing
        /// matches depends on the data object.
        /// </summary>
        public IAlertasProva GetAlertasProvaByID(int ProvaID, int VeiculoID, String Valor)
        {
            log.Debug("Listing AlertasProva GetAlertasProvaByID");
            IAlertasProva par = null;
            try
            {
                par = dbObj.GetAlertasProvaByID(ProvaID, VeiculoID, Valor);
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
