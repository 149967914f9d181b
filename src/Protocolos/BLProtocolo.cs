/*
 * Wraps a protocol record (IProtocolo) with validation, logging and error translation in front of
 * DALProtocolo. The record and its DAL object are set together through the constructor or the
 * Protocolo property. Insert and Update require a non-empty Designacao and a set Handler, while
 * Delete and the lookups call the DAL directly. Database errors (DBMessage) are rethrown as
 * DBException with a description for the connection's Nacionality, and other exceptions are logged
 * and rethrown.
 */
using System;
using System.Collections;

using SRODL.ClassDefinition.Protocolos;
using SRODL.Interfaces;
using SRODL.Interfaces.Protocolos;

using SRDAL;
using SRDAL.Utils;
using SRDAL.Protocolos;
using SRDAL.ConnectionHelper;

using SafetyRally.Logger;

namespace SRBL.Protocolos
{
    public class BLProtocolo : IBLProtocolo
    {
        #region Protected Properties
        /// <summary>
        /// Objecto que contem os dados do protocolo
        /// </summary>
        private IProtocolo pProtocolo;

        /// <summary>
        /// Propriedade que indica se o objecto é válido
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Objecto que permite o acesso à BD
        /// </summary>
        private IDALProtocolo dbObj;

        /// <summary>
        /// Logger object
        /// </summary>
        private ISRLog log;

        /// <summary>
        /// Error Message Helper
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        #endregion        

        #region IBLProtocolo Members

        public IProtocolo Protocolo
        {
            get
            {
                return this.pProtocolo;
            }
            set
            {
                this.pProtocolo = value;
                // DALProtocolo takes the record in its constructor, so it is recreated whenever a
                // new protocol is assigned. A null value is passed on as is.
                dbObj = new DALProtocolo(pProtocolo);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// this() runs first and creates log and ErrorHelper, which the null check below relies on.
        /// It also builds a DAL object for a null record, which is replaced here.
        /// </summary>
        public BLProtocolo(IProtocolo pProt)
            : this()
        {
            if (pProt == null)
            {
                log.Info("IProtocolo null");
            }
            pProtocolo = pProt;
            dbObj = new DALProtocolo(pProtocolo);

            if (dbObj == null)
            {
                log.Error("DALProtocolo null");
            }

        }

        /// <summary>
        /// When used alone, pProtocolo is null until the Protocolo property is set.
        /// </summary>
        public BLProtocolo()
        {
            log = SafetyRally.Logger.SRLogManager.GetCommonLogger();

            log.Debug("Initializing BLProtocolo");

            dbObj = new DALProtocolo(pProtocolo);

            if (dbObj == null)
            {
                log.Error("DALProtocolo null");
            }

            ErrorHelper = new MensagemErro(log);
        }

        #endregion

        #region IBLStructure members

        public bool IsValid
        {
            get
            {
                this.isValid = this.Validate();
                return this.isValid;
            }
        }

        /// <summary>
        /// Designacao is checked before Handler because of short-circuiting. Each check throws
        /// rather than returning false, so this returns true or raises an exception.
        /// </summary>
        public bool Validate()
        {
            return ValidaDesignacao() && ValidaHandler();
        }
        

        public void Insert()
        {
            try
            {
                log.Debug("Inserting Protocolo");

                // Validation failures come out as ArgumentException or ArgumentNullException and
                // are logged and rethrown by the general catch.
                if (Validate())
                {
                    log.Debug("Protocolo valid");
                    dbObj.Insert();
                    log.Debug("Protocolo inserted");
                }
                else
                {
                    log.Debug("Protocolo invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                // The DBMessage clause has to precede the general one. The translated DBException
                // is thrown without logging.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Delete calls the DAL without validating the record.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Protocolo");

                dbObj.Delete();
                log.Debug("Protocolo deleted");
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
                log.Debug("Updating Protocolo");
                if (Validate())
                {
                    log.Debug("Protocolo valid");
                    dbObj.Update();
                    log.Debug("Protocolo updated");
                }
                else
                {
                    log.Debug("Protocolo invalid");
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

        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Protocolo");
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
        /// A null Designacao throws ArgumentNullException, and an empty one (Length 0) throws
        /// ArgumentException. For example, "" fails and "A" returns true. A null protocol record
        /// throws NullReferenceException on the first read.
        /// </summary>
        protected bool ValidaDesignacao()
        {
            if (pProtocolo.Designacao == null)
            {
                throw new ArgumentNullException("Designacao", "Não foi instanciada a property");
            }
            else
            {
                bool inconsistencia = pProtocolo.Designacao.Length > 0;

                if (!inconsistencia)
                {
                    throw new ArgumentException("Preenchimento Necessário!", "Designacao");
                }

                return inconsistencia;
            }
        }

        /// <summary>
        /// Only int.MinValue is treated as unset and throws ArgumentNullException. Any other
        /// Handler, including 0 or negatives, returns true.
        /// </summary>
        protected bool ValidaHandler()
        {
            bool inconsistencia = true;
            if (pProtocolo.Handler == int.MinValue)
            {
                throw new ArgumentNullException("Handler", "Não foi instanciada a property");
            }

            return inconsistencia;
        }


        #endregion

        #region Outros Métodos

        /// <summary>
        /// protocoloID is forwarded unchecked, and the IProtocolo returned is whatever the DAL
        /// builds. This instance's own pProtocolo is not changed.
        /// </summary>
        public IProtocolo GetProtocoloByID(int protocoloID)
        {
            log.Debug("Listing Protocolo");
            IProtocolo pProto = null;

            try
            {
                pProto = dbObj.GetProtocoloByID(protocoloID);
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

            return pProto;
        }

        #endregion

        #endregion

        
    }
}
