/*
 * Gives the business layer access to pending records, an IPendente, for one prova. Those records
 * are split into voice, data, route and GPRS kinds. Besides the usual Insert, Update, Delete and
 * listing on a bound record, it offers per-prova Pop, Count and Clear calls for each kind and a
 * ClearAll. Those calls take only a provaID and do not use the bound record. Every method sends
 * its work to one DALPendente and shares the same error path. A DBMessage becomes a DBException
 * with a description looked up by code and Nacionality, while other exceptions are logged and
 * rethrown. Writes that validate need a record with a positive ProvaID.
 */
using System;
using System.Collections;
using SafetyRally.Logger;
using SRODL;
using SRODL.ClassDefinition.Pendente;
using SRODL.Interfaces.Pendente;

namespace SRBL
{
    public class BLPendente : IBLPendente
    {
        #region Variaveis externas ao metodo
        /// <summary>
        /// The bound record that Validate checks. Several methods declare a local also named par
        /// that hides this field.
        /// </summary>
        private IPendente par;
        /// <summary>
        /// Stores the last IsValid result; only that getter writes it.
        /// </summary>
        private bool isValid = false;
        /// <summary>
        /// Data object for every call in this class. It is rebuilt when the bound record changes.
        /// </summary>
        private IDALPendente dbObj;
        private ISRLog log;
        /// <summary>
        /// Provides the translated error text used whenever a DBMessage is caught.
        /// </summary>
        private SRODL.Interfaces.IDALMensagemErro ErrorHelper;
        #endregion

        #region Get/Set
        public SRODL.ClassDefinition.Pendente.IPendente Pendente
        {
            get
            {
                return par;
            }
            set
            {
                par = value;
                // The data object is recreated with the new record, so Insert, Update and Delete
                // act on it from now on.
                dbObj = new SRDAL.DALPendente(this.par);
            }
        }
        #endregion

        #region Construtores

        /// <summary>
        /// Chains to the parameterless constructor so that log exists before the null check logs.
        /// The record is then stored and the data object rebuilt around it.
        /// </summary>
        public BLPendente(SRODL.ClassDefinition.Pendente.IPendente par)
            : this()
        {
            // A null record is only logged. Validate will later fail with a NullReferenceException
            // when it reads ProvaID.
            if (par == null)
            {
                log.Info("IPEndente Object null");
            }
            this.par = par;
            dbObj = new SRDAL.DALPendente(this.par);
            if (dbObj == null)
            {
                log.Error("DALPendente object null");
            }
        }

        /// <summary>
        /// Leaves par null, so Insert and Update throw from Validate until Pendente is set or the
        /// other constructor is used.
        /// </summary>
        public BLPendente()
        {
            log = SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLPendente object");
            dbObj = new SRDAL.DALPendente(par);
            if (dbObj == null)
            {
                log.Error("DALPendente object null");
            }
            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }
        #endregion

        #region Metodos IBinLib
        /// <summary>
        /// Calls Validate on each read. Because ValidaProva throws instead of returning false,
        /// reading this can throw ArgumentException or ArgumentNullException.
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
        /// Delegates to ValidaProva, so the result is either true or an exception.
        /// </summary>
        public bool Validate()
        {
            return this.ValidaProva();
        }
        #endregion

        #region INewStructure
        /// <summary>
        /// A validation exception is caught by the general catch below, logged and rethrown, so the
        /// else branch logs only if Validate returns false.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("inserting Pendente");
                if (Validate())
                {
                    log.Debug("Pendente valid");
                    dbObj.Insert();
                    log.Debug("Pendente inserted");
                }
                else
                {
                    log.Error("Pendente object invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage dbEx)
            {
                // Turns the DBMessage code into text for the connection manager's current
                // Nacionality and throws that as a DBException.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(dbEx.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                // Logs and rethrows everything else, including ArgumentException from ValidaProva,
                // keeping the original stack.
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Delete does not validate, so it runs even when the bound record has no usable ProvaID.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Pendente");
                dbObj.Delete();
                log.Debug("Pendente deleted");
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

        /// <summary>
        /// Validates the same way Insert does, so the same exceptions can come out of here.
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating Pendente");
                if (Validate())
                {
                    log.Debug("Pendente object valid");
                    dbObj.Update();
                    log.Debug("Pendente updated");
                }
                else
                {
                    log.Debug("Pendente invalid");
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
        /// The local par hides the field of the same name; the bound record is neither read nor
        /// changed here.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Pendentes");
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
        /// Int32.MinValue is treated as never set and throws ArgumentNullException. Any other value
        /// of 0 or below throws ArgumentException. So ProvaID 7 returns true, 0 or -3 throw
        /// ArgumentException, and false is never returned.
        /// </summary>
        protected bool ValidaProva()
        {
            if (par.ProvaID == System.Int32.MinValue)
            {
                throw new ArgumentNullException("ProvaID", "Não foi instanciada a property");
            }

            bool bprova = (par.ProvaID > 0);

            if (!bprova)
            {
                throw new ArgumentException("Tem que indicar uma Prova!", "ProvaID");
            }

            return bprova;
        }
        #endregion

        #region Metodos IBLPendente
        /// <summary>
        /// Returns the voice-kind pending record the data object gives for provaID. It works from
        /// the argument only, not from the bound record.
        /// </summary>
        public IPendente PopVoz(int provaID)
        {
            log.Debug("Pop Voz");
            IPendente par = null;
            try
            {
                par = dbObj.PopVoz(provaID);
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
        /// Same pattern as PopVoz for the data kind: provaID goes in, the data object's IPendente
        /// comes out, and errors are translated or rethrown.
        /// </summary>
        public IPendente PopDados(int provaID)
        {
            log.Debug("Pop Dados");
            IPendente par = null;
            try
            {
                par = dbObj.PopDados(provaID);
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
        /// Route-kind version of the Pop call. The local par hides the field, so the bound record
        /// is untouched.
        /// </summary>
        public IPendente PopRotas(int provaID)
        {
            log.Debug("Pop Rotas");
            IPendente par = null;
            try
            {
                par = dbObj.PopRotas(provaID);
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
        /// The lock on this instance lets only one thread at a time run PopGPRS on a given
        /// BLPendente. The other Pop, Count and Clear methods take no lock.
        /// </summary>
        public IPendente PopGPRS(int provaID)
        {
            lock (this)
            {
                log.Debug("Pop Rotas");
                IPendente par = null;
                try
                {
                    par = dbObj.PopGPRS(provaID);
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
        }

        /// <summary>
        /// -1 is only an initial value. A failure throws before return, so the result is always the
        /// count the data object gave.
        /// </summary>
        public int CountVoz(int provaID)
        {
            log.Debug("Count Voz");
            int par = -1;
            try
            {
                par = dbObj.CountVoz(provaID);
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
        /// Returns the data-kind count for provaID. As in CountVoz, the -1 start value is never
        /// returned.
        /// </summary>
        public int CountDados(int provaID)
        {
            log.Debug("Count Dados");
            int par = -1;
            try
            {
                par = dbObj.CountDados(provaID);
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
        /// Route-kind count, obtained from the data object with the same error handling as the
        /// other counts.
        /// </summary>
        public int CountRotas(int provaID)
        {
            log.Debug("Count Rotas");
            int par = -1;
            try
            {
                par = dbObj.CountRotas(provaID);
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
        /// GPRS-kind count for provaID, passed straight through from the data object.
        /// </summary>
        public int CountGPRS(int provaID)
        {
            log.Debug("Count Rotas");
            int par = -1;
            try
            {
                par = dbObj.CountGPRS(provaID);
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
        /// Asks the data object to clear voice-kind pending entries for provaID. Nothing is
        /// returned, so success is signalled only by the absence of an exception.
        /// </summary>
        public void ClearVoz(int provaID)
        {
            log.Debug("Clear Voz");
            try
            {
                dbObj.ClearVoz(provaID);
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
        
        /// <summary>
        /// Clears data-kind entries for provaID through the data object, with the shared error
        /// path.
        /// </summary>
        public void ClearDados(int provaID)
        {
            log.Debug("Clear Dados");
            try
            {
                dbObj.ClearDados(provaID);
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

        /// <summary>
        /// Route-kind clear. As with the other Clear calls, the bound record is not used.
        /// </summary>
        public void ClearRotas(int provaID)
        {
            log.Debug("Clear Rotas");
            try
            {
                dbObj.ClearRotas(provaID);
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

        /// <summary>
        /// Sends a single ClearAll request to the data object; it does not call the four
        /// kind-specific Clear methods.
        /// </summary>
        public void ClearAll(int provaID)
        {
            log.Debug("Clear All");
            try
            {
                dbObj.ClearAll(provaID);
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

        /// <summary>
        /// GPRS-kind clear. Unlike PopGPRS, it takes no lock.
        /// </summary>
        public void ClearGPRS(int provaID)
        {
            log.Debug("Clear GPRS");
            try
            {
                dbObj.ClearGPRS(provaID);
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
    }
}
