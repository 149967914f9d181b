/*
 * Reads the latest received alerts for a prova and etapa through DALAlertasRecebidos. Unlike the
 * other wrappers, it keeps no record of its own: the data object is built without one, and every
 * argument is passed in per call. Failures follow the shared pattern, with a DBMessage becoming a
 * translated DBException and anything else logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using SafetyRally.Logger;
using SRODL;
using SRODL.ClassDefinition;
using SRODL.Interfaces;

namespace SRBL
{
    public class BLAlertasRecebidos : IBLAlertasRecebidos
    {
        #region Variaveis externas ao metodo
        /// <summary>
        /// Built once in the constructor with no record attached; GetUltimosAlertas relies on it.
        /// </summary>
        private IDALAlertasRecebidos dbObj;
        private ISRLog log;
        private SRODL.Interfaces.IDALMensagemErro ErrorHelper;
        #endregion
        #region Construtores

        /// <summary>
        /// Creates the logger before anything uses it, then the data object and the
        /// error-description helper.
        /// </summary>
        public BLAlertasRecebidos()
        {
            log = SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLAlertasRecebidos object");
            dbObj = new SRDAL.DALAlertasRecebidos();
            if (dbObj == null)
            {
                log.Error("DALAlertasRecebidos object null");
            }
            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }

        #endregion
        #region outros metodos
        /// <summary>
        /// The dictionary comes straight from the data object, keyed by int, for the given ProvaID,
        /// EtapaID and participation state. A failure throws rather than returning null.
        /// </summary>
        public Dictionary<int, IAlertaRecebido> GetUltimosAlertas(int ProvaID, int EtapaID, SRODL.Enums.EstadoParticipacaoEnum estado)
        {
            log.Debug("Listing AlertasProva GetUltimosAlertas");
            Dictionary<int, IAlertaRecebido> par = null;
            try
            {
                par = dbObj.GetUltimosAlertas(ProvaID, EtapaID, estado);
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                // The ErroCode is translated in the connection manager's current Nacionality, and
                // only that text is passed on.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                // Any other exception is logged with its stack and rethrown as is.
                log.Error(ex.Message, ex);
                throw;
            }

            return par;
        }

        #endregion

        #region IBLStructure Members

        bool IBLStructure.IsValid
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        bool IBLStructure.Validate()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IBLStructure.Insert()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IBLStructure.Delete()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IBLStructure.Update()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ArrayList IBLStructure.GetAllObjects()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
