/*
 * Wraps a command configuration record (IConfiguracaoComando) with logging and error translation
 * in front of DALConfiguracaoComando. The record and its DAL object are set together, either
 * through the constructor or through the ConfiguracaoComando property, and every later call goes
 * to that DAL object. Validation always succeeds, so Insert and Update go straight to the
 * database. Two extra operations pass a list of IConfiguracaoParametro to the DAL in a single
 * call. As in the other business classes, a DBMessage is rethrown as DBException with a localized
 * description, and any other exception is logged and rethrown.
 */
using System;
using System.Collections.Generic;

using SRODL.ClassDefinition;
using SRODL.Interfaces;
using SRODL.Common;

using SRDAL;
using SRDAL.Utils;
using SRDAL.ConnectionHelper;

using SafetyRally.Logger;

namespace SRBL
{
    public class BLConfiguracaoComando : IBLConfiguracaoComando
    {
        #region Protected Properties
        /// <summary>
        /// Objecto que contem os dados da configuração do comando
        /// </summary>
        private IConfiguracaoComando Conf;

        /// <summary>
        /// Propriedade que indica se o objecto é válido
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Objecto que permite o acesso à BD
        /// </summary>
        private IDALConfiguracaoComando dbObj;

        /// <summary>
        /// Logger object
        /// </summary>
        private ISRLog log;

        /// <summary>
        /// Error Message Helper
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        #endregion        

        #region IBLConfiguracaoComando Members

        /// <summary>
        /// Setting this property rebuilds the data access object around the new configuration.
        /// </summary>
        public IConfiguracaoComando ConfiguracaoComando
        {
            get
            {
                return this.Conf;
            }
            set
            {
                this.Conf = value;
                // A null value is accepted and wrapped as it is. No check happens until the DAL
                // object is used.
                this.dbObj = new DALConfiguracaoComando(this.Conf);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// this() runs first and sets up the logger, error helper and a DAL object for a null
        /// record. Only after that does this body log a null argument and rebuild dbObj around cnf.
        /// </summary>
        public BLConfiguracaoComando(IConfiguracaoComando cnf)
            : this()
        {
            if (cnf == null)
            {
                log.Info("IConfiguracaoComando Object null");
            }

            this.Conf = cnf;
            this.dbObj = new DALConfiguracaoComando(this.Conf);

            if (dbObj == null)
            {
                log.Error("DALConfiguracaoComando object null");
            }
        }

        /// <summary>
        /// Used on its own, this leaves Conf null until the ConfiguracaoComando property is
        /// assigned. Calls made before that reach a DAL object holding no record.
        /// </summary>
        public BLConfiguracaoComando()
        {
            this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();

            this.log.Debug("Initializing BLConfiguracaoComando object");

            this.dbObj = new DALConfiguracaoComando(this.Conf);

            if (dbObj == null)
            {
                log.Error("DALConfiguracaoComando object null");
            }

            this.ErrorHelper = new MensagemErro(this.log);

        }

        #endregion

        #region IBLStructure members

        public bool IsValid
        {
            get
            {
                // Each read calls Validate again and stores the result. Since Validate returns a
                // constant, this is always true.
                this.isValid = this.Validate();
                return this.isValid;
            }
        }

        /// <summary>
        /// This returns true unconditionally, so Insert and Update always reach the DAL. Any rule
        /// on the record's contents must be enforced by the DAL or the database.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        public void Insert()
        {
            try
            {
                log.Debug("inserting ConfiguracaoComando");

                if (Validate())
                {
                    log.Debug("ConfiguracaoComando valid");
                    dbObj.Insert();
                    log.Debug("ConfiguracaoComando inserted");
                }
                else
                {
                    log.Error("ConfiguracaoComando object invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                // The specific DBMessage clause has to come before the general one. Its error code
                // is turned into text for the connection's Nacionality, and the resulting
                // DBException is not logged.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Delete does no validation and goes straight to the DAL object for the current record.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting ConfiguracaoComando");

                dbObj.Delete();
                log.Debug("ConfiguracaoComando deleted");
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
                log.Debug("Updating ConfiguracaoComando");

                if (Validate())
                {
                    log.Debug("ConfiguracaoComando object valid");
                    dbObj.Update();
                    log.Debug("ConfiguracaoComando updated");
                }
                else
                {
                    log.Debug("ConfiguracaoComando invalid");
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
            log.Debug("Listing ConfiguracaoComando");
            System.Collections.ArrayList alRst = null;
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

        /// <summary>
        /// ListaID and ProtocoloID are forwarded unchecked in that order. The returned ArrayList is
        /// whatever the DAL builds.
        /// </summary>
        public System.Collections.ArrayList GetConfiguracaoComandoByConfigID(int ListaID, int ProtocoloID)
        {
            log.Debug("Listing GetConfiguracaoComandoByConfigID");

            System.Collections.ArrayList alRst = null;

            try
            {
                alRst = dbObj.GetConfiguracaoComandoByConfigID(ListaID, ProtocoloID);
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

        /// <summary>
        /// This bypasses Validate and Insert and hands the whole parameter list to the DAL in a
        /// single call. Nothing here checks the list for null or empty.
        /// </summary>
        public void SafeInsertWithParameters(List<IConfiguracaoParametro> parameters)
        {
            this.log.Debug("SafeInsertWithParameters");

            try
            {
                this.dbObj.SafeInsertWithParameters(parameters);
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                // A DAL failure for any item of the list surfaces here as one DBMessage, which is
                // translated the same way as in the single-record methods.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// This mirrors SafeInsertWithParameters for updates: there is no validation, and the list
        /// is passed to the DAL as given.
        /// </summary>
        public void SafeUpdateWithParameters(List<IConfiguracaoParametro> parameters)
        {
            this.log.Debug("SafeUpdateWithParameters");

            try
            {
                this.dbObj.SafeUpdateWithParameters(parameters);
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);
                throw;
            }
        }
        #endregion
   }
}
