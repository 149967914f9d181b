/*
 * Business-layer wrapper for one command-type instance and the DALTipoComando bound to it, rebuilt
 * whenever the constructor or the TipoComando setter supplies a new instance. Insert and Update
 * first validate only the designation, throwing when it is null or empty. Delete, GetAllObjects
 * and the two ID lookups call the DAL without validating. Every DAL call turns a DBMessage into a
 * DBException with a description chosen by error code and the connection's Nacionality, while
 * other exceptions are logged and rethrown unchanged.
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
using SRODL.Enums;

namespace SRBL.Protocolos
{
    /// <summary>
    /// Classe de Negócios de TipoComandos
    /// </summary>
    public class BLTipoComando : SRODL.Interfaces.Protocolos.IBLTipoComando
    {
        // TipoComando
        private ITipoComando pTipoComando;
        /// <summary>
        /// The setter rebinds the DAL object to the new instance.
        /// </summary>
        public ITipoComando TipoComando
        {
            // *** GET
            get
            {
                return pTipoComando;
            }
            // *** SET
            set
            {
                pTipoComando = value;
                // Rebinding keeps Insert, Update and Delete working on the newly assigned instance
                // rather than on the DAL object built for the old one.
                dbObj = new DALTipoComando(pTipoComando);
            }
        }

        /// <summary>
        /// Holds the last IsValid result; only IsValid writes or reads it.
        /// </summary>
        private bool isValid;
        private IDALTipoComando dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

        /// <summary>
        /// Método construtor com parâmetros
        /// </summary>
        /// <param name="pTpCom">ITipoComando</param>
        public BLTipoComando(ITipoComando pTpCom)
            : this()
        {
            // The chained this() has set up log, so this Info call works. A null argument is not
            // rejected: the DAL object is built around null, and a later Validate throws
            // NullReferenceException when it reads Designacao.
            if (pTpCom == null)
            {
                log.Info("ITipoComando null");
            }

            // *** POBLAR propriedades
            pTipoComando = pTpCom;
            dbObj = new DALTipoComando(pTipoComando);
            if (dbObj == null)
            {
                log.Error("DALTipoComando null");
            }

        }

        /// <summary>
        /// Método construtor sem parâmetros
        /// </summary>
        public BLTipoComando()
        {
            log = SRLogManager.GetCommonLogger();

            log.Debug("Initializing BLTipoComando");

            // pTipoComando has not been assigned yet, so this DAL object is bound to null until
            // the other constructor or the setter replaces it.
            dbObj = new DALTipoComando(pTipoComando);
            if (dbObj == null)
            {
                log.Error("DALTipoComando null");
            }

            // Must be created here, since the constructor with an argument chains to this one and
            // relies on it for the error helper.
            ErrorHelper = new SRDAL.Utils.MensagemErro(log);

        }

        /// <summary>
        /// Propriedade que indica se a classe é válida em termos de preenchimento dos campos necessários
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Recomputed on every read; a null or empty designation makes this getter throw
                // rather than return false.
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
            // Designation is the only required field. A bad value throws from ValidaDesignacao, so
            // this either returns true or does not return.
            return ValidaDesignacao();

        }

        #region IO

        /// <summary>
        /// Insert do objecto TipoComando
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting TipoComando");

                // If validation throws, the DAL insert is skipped and the general catch logs and
                // rethrows the ArgumentException.
                if (Validate())
                {
                    log.Debug("TipoComando valid");

                    dbObj.Insert();

                    log.Debug("TipoComando inserted");
                }
                else
                {
                    log.Debug("TipoComando invalid");
                }
            }
            catch (DBMessage mdb)
            {
                // Only the translated description is passed on; keep this catch ahead of the
                // general one.
                throw new DBException(ErrorHelper.ObterDescricaoErro(mdb.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Delete o objecto TipoComando
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting TipoComando");

                // No validation runs before the DAL delete, so an instance with an empty
                // designation can still be deleted.
                dbObj.Delete();

                log.Debug("TipoComando deleted");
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
        /// Update do objecto TipoComando
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating TipoComando");

                if (Validate())
                {
                    log.Debug("TipoComando valid");

                    dbObj.Update();

                    log.Debug("TipoComando updated");
                }
                else
                {
                    log.Debug("TipoComando invalid");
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
        /// Obtém lista de todos os objectos TipoComando
        /// </summary>
        /// <returns></returns>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing TiposComando");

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
        /// Método para validar o campo designação de TipoComando
        /// </summary>
        /// <returns></returns>
        protected bool ValidaDesignacao()
        {
            // null raises ArgumentNullException and an empty string raises ArgumentException, both
            // naming Designacao; a one-character designation passes.
            if (pTipoComando.Designacao == null)
            {
                throw new ArgumentNullException("Designacao", "Não foi instanciada a property");
            }

            bool result = (pTipoComando.Designacao.Length > 0);

            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Designacao");
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Overload taking the enum; it formats tipoID into the debug line and passes it to the
        /// DAL's matching enum overload.
        /// </summary>
        public ITipoComando GetTipoComandoByID(TipoComandoEnum tipoID)
        {
            log.DebugFormat("Listing TipoComando with ID={0}", tipoID);

            ITipoComando res = null;

            try
            {
                res = dbObj.GetTipoComandoByID(tipoID);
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

            return res;
        }

        /// <summary>
        /// Same lookup for a plain integer ID, forwarded to the DAL's int overload, so a caller
        /// holding a raw number can use it without casting to the enum.
        /// </summary>
        public ITipoComando GetTipoComandoByID(int tipoID)
        {
            log.DebugFormat("Listing TipoComando with ID={0}", tipoID);

            ITipoComando res = null;

            try
            {
                res = dbObj.GetTipoComandoByID(tipoID);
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

            return res;
        }
    }
}
