/*
 * Business wrapper for route limits within a prova. It reads a vehicle's limits and writes a whole
 * list of them for one prova and etapa through DALLimitacaoRota. The data object is built once
 * without any record, and every call passes its identifiers explicitly. A DBMessage is rethrown as
 * a DBException with a description looked up by code and Nacionality. Other exceptions are logged
 * and rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRODL;
using SRODL.Exceptions.DAL;
using SafetyRally.Logger;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces.Provas;

namespace SRBL.Provas
{
    public class BLLimitacaoRota : IBLLimitacaoRota
    {
        #region Varariaveis externas ao metodo
        /// <summary>
        /// Held only for the LimitacaoRota property; no method in this class reads it.
        /// </summary>
        private SRODL.ClassDefinition.Provas.ILimitacaoRota pLimitacaoRota;
        private bool isValid = false;
        /// <summary>
        /// Created once in the constructor and never replaced, unlike the record-bound wrappers.
        /// </summary>
        private SRODL.Interfaces.Provas.IDALLimitacaoRota dbObj;
        private ISRLog log;
        private SRODL.Interfaces.IDALMensagemErro ErrorHelper;
        #endregion

        #region Get/Set
        public SRODL.ClassDefinition.Provas.ILimitacaoRota LimitacaoRota
        {
            get
            {
                return pLimitacaoRota;
            }
            set
            {
                // Only stores the value; the data object is not rebuilt, because its calls take
                // their arguments directly.
                pLimitacaoRota = value;
            }
        }
        #endregion

        #region Construtores
        /// <summary>
        /// Sets the logger before ErrorHelper, which receives it, and logs nothing itself.
        /// </summary>
        public BLLimitacaoRota()
        {
            log = SRLogManager.GetCommonLogger();
            dbObj = new SRDAL.Provas.DALLimitacaoRota();
            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }
        #endregion

        #region Metodos IBinLib
        public bool IsValid
        {
            get 
            {
                isValid = Validate();
                return isValid;
            }
        }

        /// <summary>
        /// Always true; nothing in this class calls it before Update.
        /// </summary>
        public bool Validate()
        {
            return true;
        }
        #endregion
        
        #region ILimitacoesVeiculo
        /// <summary>
        /// Returns the route limits the data object finds for this provaID and veiculoID. It throws
        /// rather than returning null on failure.
        /// </summary>
        public ArrayList GetLimitacaoRotaByVeiculoID(int provaID, int veiculoID)
        {
            ArrayList par = null;
            try
            {
                par = dbObj.GetLimitacaoRotaByVeiculoID(provaID, veiculoID);
            }
            catch (DBMessage dbEx)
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
        /// The whole list is handed to the data object together with provaID and etapaID; this
        /// method does not inspect or change its entries.
        /// </summary>
        public void Update(List<ILimitacaoRota> nova, int provaID, int etapaID)
        {
            try
            {
                dbObj.Update(nova, provaID, etapaID);
            }
            catch (DBMessage dbEx)
            {
                // The error code is turned into text for the connection manager's current
                // Nacionality, and that text is thrown as a DBException.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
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
