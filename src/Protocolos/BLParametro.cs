/*
 * Business-layer wrapper for one Parametro instance, paired with a DALParametro that the
 * constructor and the Parametro setter rebuild around that instance. Insert and Update validate
 * first, checking the name and then the data type, and the first failing check throws. Delete and
 * the two lookups by protocol, command and parameter IDs go straight to the DAL. Data-layer
 * DBMessage errors come back as DBException with a description chosen by error code and the
 * connection's Nacionality, and any other exception is logged and rethrown.
 */
using System;
using System.Collections;
using SRDAL.Protocolos;
using SafetyRally.Logger;
using SRODL.Interfaces;
using SRODL.Exceptions.BL;
using SRODL.Exceptions.DAL;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Interfaces.Protocolos;

namespace SRBL.Protocolos
{
    /// <summary>
    /// Classe de Negócios de Parametros
    /// </summary>
    public class BLParametro : SRODL.Interfaces.Protocolos.IBLParametro
    {
        // Parametro
        private IParametro pParametro;
        /// <summary>
        /// The setter rebinds the DAL object to the new instance.
        /// </summary>
        public IParametro Parametro
        {
            // *** GET
            get
            {
                return pParametro;
            }
            // *** SET
            set
            {
                pParametro = value;
                // Without this rebinding, Insert, Update and Delete would keep working with the
                // DAL object built around the previous instance.
                dbObj = new DALParametro(pParametro);
            }
        }

        /// <summary>
        /// Last value computed by IsValid; it is written and read only there.
        /// </summary>
        private bool isValid;
        private IDALParametro dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

        /// <summary>
        /// Método construtor com parâmetros
        /// </summary>
        /// <param name="pPar">IParametro</param>
        public BLParametro(IParametro pPar) : this()
        {
            // This runs after this(), so the logger already exists. A null argument is only logged
            // and the DAL object is still built around it, so a later Validate throws
            // NullReferenceException when it reads the name.
            if (pPar == null)
            {
                log.Info("IParametro null");
            }

            // *** POBLAR propriedades
            pParametro = pPar;
            // Replaces the DAL object that the parameterless constructor bound to null.
            dbObj = new DALParametro(pParametro);
            if (dbObj == null)
            {
                log.Error("DALParametro null");
            }

        }

        /// <summary>
        /// Método construtor sem parâmetros
        /// </summary>
        public BLParametro()
        {
            log = SRLogManager.GetCommonLogger();

            log.Debug("initializing BLParametro");

            // pParametro is still null here, so the DAL object stays bound to null until the other
            // constructor or the setter replaces it.
            dbObj = new DALParametro(pParametro);
            if (dbObj == null)
            {
                log.Error("DALParametro null");
            }

            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }

        /// <summary>
        /// Propriedade que indica se a classe é válida em termos de preenchimento dos campos necessários
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Validation runs on each read, and since the checks throw instead of returning
                // false, this getter can throw.
                isValid = Validate();
                return isValid;
            }
        }

        /// <summary>
        /// Método para validação dos campos necessários. Levanta uma ArgumentException
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Short-circuits at the first failing check, so a missing name is reported even when
            // the data type is also bad.
            return ValidaDesignacao() &&
                ValidaTipoDados();
        }

        #region IO

        /// <summary>
        /// Insert do objecto Parametro
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Parametro");

                // A validation exception skips the DAL insert and is logged and rethrown by the
                // general catch below.
                if (Validate())
                {
                    log.Debug("Parametro valid");

                    dbObj.Insert();

                    log.Debug("Parametro inserted");
                }
                else
                {
                    log.Debug("Parametro invalid");
                }
            }
            catch (DBMessage mdb)
            {
                // Only the translated description is carried forward; this more specific catch has
                // to stay before the general one.
                throw new DBException(ErrorHelper.ObterDescricaoErro(mdb.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Delete o objecto Parametro
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Parametro");

                // Delete runs without validation, so an instance with an empty name can still be
                // deleted.
                dbObj.Delete();

                log.Debug("Parametro deleted");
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

        /// <summary>
        /// Update do objecto Parametro
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating Parametro");

                if (Validate())
                {
                    log.Debug("Parametro valid");

                    dbObj.Update();

                    log.Debug("Parametro updated");
                }
                else
                {
                    log.Debug("Parametro invalid");
                }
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

        /// <summary>
        /// Obtém lista de todos os objectos Parametro
        /// </summary>
        /// <returns></returns>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Parametros");

            ArrayList Todos = null;

            try
            {
                Todos = dbObj.GetAllObjects();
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

            return Todos;
        }

        #endregion

        #region Validate

        /// <summary>
        /// Método para validar o campo nome de Parametro
        /// </summary>
        /// <returns></returns>
        protected bool ValidaDesignacao()
        {
            // The exceptions name the argument as Parametro while the value checked is Nome. A
            // null Nome gives ArgumentNullException and an empty string gives ArgumentException.
            if (pParametro.Nome == null)
            {
                throw new ArgumentNullException("Parametro", "Não foi instanciada a property");
            }

            bool result = (pParametro.Nome.Length > 0);

            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Parametro");
            }

            return result;
        }

        /// <summary>
        /// Método para validar o campo tipo de dados de Parametro
        /// </summary>
        /// <returns></returns>
        protected bool ValidaTipoDados()
        {
            // int.MinValue marks an unset type. Other values must be zero or more, so 0 and 4 pass
            // while -1 raises ArgumentException; unlike the command type check, zero is accepted
            // here.
            if (pParametro.TipoDados == int.MinValue)
            {
                throw new ArgumentNullException("TipoDados", "Não foi instanciada a property");
            }

            bool result = (pParametro.TipoDados >= 0);

            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "TipoDados");
            }

            return result;
        }

        #endregion

        public IParametro GetParametroByID(int ProtocoloID, int ComandoID, int ParametroID)
        {
            log.Debug("Listing Parametros by ID");

            IParametro param = null;

            try
            {
                // Looks up by protocol, command and parameter ID, in that argument order, and
                // returns the DAL result as is.
                param = dbObj.GetParametroByID(ProtocoloID, ComandoID, ParametroID);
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

            return param;
        }

        public ArrayList GetParametrosByComando(int protocoloID, int comandoID)
        {
            log.Debug("Listing Parametros by Comando");

            ArrayList todos = null;

            try
            {
                // Lists the parameters for one command within one protocol; the ArrayList comes
                // straight from the DAL.
                todos = dbObj.GetParametrosByComando(protocoloID, comandoID);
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

            return todos;
        }

    }
}
