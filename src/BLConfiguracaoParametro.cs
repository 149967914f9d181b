/*
 * Wraps a command-parameter configuration record (IConfiguracaoParametro) with logging and error
 * translation in front of DALConfiguracaoParametro. The record and its DAL object are replaced
 * together through the constructor or the ConfiguracaoParametro property. Insert, Update and
 * Delete then act on the DAL object. Validate has no rules, so writes are never blocked here. Two
 * lookups fetch parameters by composite keys, and each turns DBMessage into a localized
 * DBException while logging and rethrowing other errors.
 */
using System;

using SRODL.ClassDefinition;
using SRODL.Interfaces;
using SRODL.Common;

using SRDAL;
using SRDAL.Utils;
using SRDAL.ConnectionHelper;

using SafetyRally.Logger;

namespace SRBL
{
    public class BLConfiguracaoParametro : IBLConfiguracaoParametro
    {
        #region Protected Properties
        /// <summary>
        /// Objecto que contem os dados da configuração do parâmetro
        /// </summary>
        private IConfiguracaoParametro Conf;

        /// <summary>
        /// Propriedade que indica se o objecto é válido
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Objecto que permite o acesso à BD
        /// </summary>
        private IDALConfiguracaoParametro dbObj;

        /// <summary>
        /// Logger object
        /// </summary>
        private ISRLog log;

        /// <summary>
        /// Error Message Helper
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        #endregion        

        #region IBLConfiguracaoParametro Members

        /// <summary>
        /// Assigning this property rebuilds the data access object.
        /// </summary>
        public IConfiguracaoParametro ConfiguracaoParametro
        {
            get
            {
                return this.Conf;
            }
            set
            {
                this.Conf = value;
                // Because the DAL object is rebuilt from Conf, a record assigned later replaces
                // whatever the constructor set.
                this.dbObj = new DALConfiguracaoParametro(this.Conf);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The chained this() sets log and ErrorHelper before this body runs, which the log.Info
        /// call needs. The DAL object built there for a null record is replaced here.
        /// </summary>
        public BLConfiguracaoParametro(IConfiguracaoParametro cnf)
            : this()
        {
            if (cnf == null)
            {
                log.Info("IConfiguracaoParametro Object null");
            }

            this.Conf = cnf;
            this.dbObj = new DALConfiguracaoParametro(this.Conf);

            if (dbObj == null)
            {
                log.Error("DALConfiguracaoParametro object null");
            }
        }

        /// <summary>
        /// When used alone, Conf stays null until the property is assigned, and the DAL object is
        /// built around that null.
        /// </summary>
        public BLConfiguracaoParametro()
        {
            this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();

            this.log.Debug("Initializing BLConfiguracaoParametro object");

            this.dbObj = new DALConfiguracaoParametro(this.Conf);

            if (dbObj == null)
            {
                log.Error("DALConfiguracaoParametro object null");
            }

            this.ErrorHelper = new MensagemErro(this.log);

        }

        #endregion

        #region IBLStructure members

        public bool IsValid
        {
            get
            {
                // The cached isValid is overwritten on every read, and with Validate returning a
                // constant the result is always true.
                this.isValid = this.Validate();
                return this.isValid;
            }
        }

        /// <summary>
        /// With no rules here, Insert and Update always call the DAL.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        public void Insert()
        {
            try
            {
                log.Debug("inserting ConfiguracaoParametro");

                if (Validate())
                {
                    log.Debug("ConfiguracaoParametro valid");
                    dbObj.Insert();
                    log.Debug("ConfiguracaoParametro inserted");
                }
                else
                {
                    log.Error("ConfiguracaoParametro object invalid");
                }
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                // DBMessage must precede the general catch. Its code becomes a description for the
                // connection's Nacionality, and the DBException is thrown without logging.
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// No validation runs before Delete.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting ConfiguracaoParametro");

                dbObj.Delete();
                log.Debug("ConfiguracaoParametro deleted");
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
                log.Debug("Updating ConfiguracaoParametro");

                if (Validate())
                {
                    log.Debug("ConfiguracaoParametro object valid");
                    dbObj.Update();
                    log.Debug("ConfiguracaoParametro updated");
                }
                else
                {
                    log.Debug("ConfiguracaoParametro invalid");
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
            log.Debug("Listing ConfiguracaoParametro");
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
        /// The argument order is ComandoID, ProtocoloID, ListaID, which differs from
        /// GetConfiguracaoParametroByID, so callers must match each signature. The values are
        /// forwarded to the DAL unchecked.
        /// </summary>
        public System.Collections.ArrayList GetConfiguracaoParametrosByComandoID(int ComandoID,int ProtocoloID, int ListaID)
        {
            log.Debug("Listing GetConfiguracaoParametrosByComandoID");

            System.Collections.ArrayList alRst = null;

            try
            {
                alRst = dbObj.GetConfiguracaoParametrosByComandoID(ComandoID, ProtocoloID, ListaID);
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
        /// The four ids are forwarded in the order ListaID, ComandoID, ProtocoloID, ParametroID.
        /// The single object returned is whatever the DAL produces for that key.
        /// </summary>
        public IConfiguracaoParametro GetConfiguracaoParametroByID(int ListaID, int ComandoID, int ProtocoloID, int ParametroID)
        {
            log.Debug("Listing GetConfiguracaoParametroByID");

            IConfiguracaoParametro Objeto  = null;

            try
            {
                Objeto  = dbObj.GetConfiguracaoParametroByID(ListaID, ComandoID, ProtocoloID, ParametroID);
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

            return Objeto;
        }

        #endregion
   }
}
