/*
 * Wraps a DALDBManager behind the same IDBManager interface and forwards three calls to it:
 * deleting an exported race, deleting GPS-route errors for a race, stage and part, and importing a
 * race from a file path. Each call runs inside one try block. A DBMessage from the data layer
 * becomes a DBException carrying a description looked up by error code and the connection's
 * Nacionality. Any other exception is logged and rethrown unchanged. The constructor sets up the
 * logger, the data object and the error helper that every method uses.
 */
using System;
using System.Collections.Generic;

using SafetyRally.Logger;
using SRODL.Interfaces;
using SRODL.Exceptions.BL;
using SRODL.Exceptions.DAL;
using SRDAL.Protocolos;
using SRODL.Interfaces.Protocolos;
using SRDAL;

namespace SRBL
{
    public class BLDBManager : SRODL.Interfaces.IDBManager
    {
        /// <summary>
        /// Data-layer object of the same interface; every public method forwards to it, so this
        /// class adds only logging and exception translation.
        /// </summary>
        private SRODL.Interfaces.IDBManager dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

        public BLDBManager()
        {
            log = SRLogManager.GetCommonLogger();

            log.Debug("Initializing BLDBManager");

            dbObj = new SRDAL.DALDBManager();
            if (dbObj == null)
            {
                log.Error("DALDBManager null");
            }

            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }

        public void DeleteExportedRace(int iRaceID)
        {
            log.Debug("DeleteExportedRace");

            try
            {
                dbObj.DeleteExportedRace(iRaceID);
            }
            catch (DBMessage mdb)
            {
                // Only the translated description text reaches the DBException. This catch must
                // stay ahead of the general one, because the compiler rejects a specific catch
                // placed after a broader one.
                throw new DBException(ErrorHelper.ObterDescricaoErro(mdb.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                // A bare throw keeps the original stack trace after the error has been logged.
                throw;
            }
        }

        public void DeleteRotaGPSErrors(int iRaceID, int iStageID, int iPartID, List<SRODL.ClassDefinition.Rotas.IRotaGPS> errors)
        {
            log.Debug("DeleteExportedRace");

            try
            {
                dbObj.DeleteRotaGPSErrors(iRaceID, iStageID, iPartID, errors);
            }
            catch (DBMessage mdb)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(mdb.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

        public void ImportRace(string filepath)
        {
            log.Debug("ImportRace");

            try
            {
                dbObj.ImportRace(filepath);
            }
            catch (DBMessage mdb)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(mdb.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
    }
}
