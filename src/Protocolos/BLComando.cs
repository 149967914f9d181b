/*
 * Business-layer wrapper around one Comando instance and a DALComando bound to it. The instance
 * comes in through the constructor or the Comando setter, and each of these rebuilds the DAL
 * object around that same instance. Insert, Update and InsertWithParameters first run Validate,
 * which checks designation, command text and command type in that order and throws on the first
 * failure. Delete and the Get methods call the DAL directly. Every DAL call shares one error path:
 * a DBMessage becomes a DBException with a localised description from the error helper, and
 * anything else is logged and rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRDAL;
using SafetyRally.Logger;
using SRODL.Interfaces;
using SRODL.Exceptions.BL;
using SRODL.Exceptions.DAL;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Interfaces.Protocolos;
using SRODL.Enums;
using SRDAL.Protocolos;

namespace SRBL.Protocolos
{
    /// <summary>
    /// Classe de Negócios de Comandos
    /// </summary>
    public class BLComando : SRODL.Interfaces.Protocolos.IBLComando
    {
        // Comando
        private IComando pComando;
        /// <summary>
        /// The setter also rebuilds the data layer object around the new instance.
        /// </summary>
        public IComando Comando
        {
            // *** GET
            get
            {
                return pComando;
            }
            // *** SET
            set
            {
                pComando = value;
                // Rebinding keeps the DAL object on the newly assigned instance; otherwise Insert,
                // Update and Delete would keep using the DAL object built around the previous one.
                dbObj = new DALComando(pComando);
            }
        }

        /// <summary>
        /// Holds only the last result computed by IsValid; nothing else reads it.
        /// </summary>
        private bool isValid;
        private IDALComando dbObj;
        private ISRLog log;
        /// <summary>
        /// Translates DBMessage error codes into descriptions; it is created in the parameterless
        /// constructor, which the other constructor runs first.
        /// </summary>
        private IDALMensagemErro ErrorHelper;

		/// <summary>
		/// Método construtor com parâmetros
		/// </summary>
		/// <param name="pCom">IComando</param>
        public BLComando(IComando pCom)
            : this()
		{
            // The chained this() has already created the logger and error helper, so log is usable
            // here. A null argument is only logged at Info level and construction continues, so a
            // later Validate call throws NullReferenceException at its first field read instead of
            // an ArgumentException.
            if (pCom == null)
            {
                log.Info("IComando null");
            }

			// *** POBLAR propriedades
			pComando = pCom;
			// Replaces the DAL object made by the parameterless constructor, which was bound to a
			// still-null field.
			dbObj = new DALComando(pComando);
            if (dbObj == null)
            {
                log.Error("DALComando null");
            }

		}

		/// <summary>
		/// Método construtor sem parâmetros
		/// </summary>
		public BLComando()
		{
            log = SRLogManager.GetCommonLogger();

            log.Debug("initializing BLComando");

			// pComando is still null at this point, so this DAL object is bound to null until the
			// other constructor or the Comando setter rebinds it.
			dbObj = new DALComando(pComando);
            if (dbObj == null)
            {
                log.Error("DALComando null");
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
                // Recomputed on every read. Because Validate throws on a failing field, reading
                // IsValid can throw ArgumentException or ArgumentNullException instead of
                // returning false.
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
            // The && chain stops at the first check that fails, and each check throws rather than
            // returning false. The caller therefore sees the exception for the earliest bad field,
            // in the order designation, command text, command type.
            return ValidaDesignacao() &&
                ValidaComando() &&
                ValidaTipoComando();
        }

        #region IO

        /// <summary>
        /// Insert do objecto Comando
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Comando");

                // A validation exception thrown inside this call lands in the general catch below,
                // where it is logged and rethrown, so the DAL insert is skipped.
                if (Validate())
                {
                    log.Debug("Comando valid");

                    dbObj.Insert();

                    log.Debug("Comando inserted");
                }
                else
                {
                    log.Debug("Comando invalid");
                }
            }
            catch (DBMessage mdb)
            {
                // Only the description looked up by error code and the connection's Nacionality
                // travels in the DBException; this catch must precede the general one.
                throw new DBException(ErrorHelper.ObterDescricaoErro(mdb.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                // Rethrowing with a bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Delete o objecto Comando
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Comando");

                // Delete skips validation, so it runs even when the bound instance would fail
                // Validate.
                dbObj.Delete();

                log.Debug("Comando deleted");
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
        /// Update do objecto Comando
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating Comando");

                // Same rule as Insert: a failed field check throws before the DAL update is
                // reached.
                if (Validate())
                {
                    log.Debug("Comando valid");

                    dbObj.Update();

                    log.Debug("Comando updated");
                }
                else
                {
                    log.Debug("Comando invalid");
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
        /// Obtém lista de todos os objectos Comando
        /// </summary>
        /// <returns></returns>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Comandos");

            // Stays null only if the DAL call throws, and in that case the method never reaches
            // the return.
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
        /// Método para validar o campo designação de Comando
        /// </summary>
        /// <returns></returns>
        protected bool ValidaDesignacao()
        {
            // An unset string raises ArgumentNullException and an empty one raises
            // ArgumentException. For example, null throws the first, an empty string throws the
            // second, and any text of length 1 or more passes.
            if (pComando.Designacao == null)
            {
                throw new ArgumentNullException("Designacao", "Não foi instanciada a property");
            }

            bool result = (pComando.Designacao.Length > 0);

            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Designacao");
            }

            return result;
        }

        /// <summary>
        /// Método para validar o campo comando de Comando
        /// </summary>
        /// <returns></returns>
        protected bool ValidaComando()
        {
            if (pComando.CommandSTR == null)
            {
                throw new ArgumentNullException("Comando", "Não foi instanciada a property");
            }

            bool result = (pComando.CommandSTR.Length > 0);

            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Comando");
            }

            return result;
        }

        /// <summary>
        /// Método para validar o campo tipo de comando de Comando
        /// </summary>
        /// <returns></returns>
        protected bool ValidaTipoComando()
        {
            // int.MinValue marks an unset type and raises ArgumentNullException. Any other value
            // must be above zero, so 0 or -5 raise ArgumentException while 3 passes.
            if (pComando.TipoComando == int.MinValue)
            {
                throw new ArgumentNullException("TipoComando", "Não foi instanciada a property");
            }

            bool result = (pComando.TipoComando > 0);

            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "TipoComando");
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Obtém lista dos objectos Comando de um protocolo
        /// </summary>
        /// <returns></returns>
        public ArrayList GetComandosByProtocolo(int protocoloID)
        {
            log.Debug("Listing Comandos by protocolo");

            ArrayList Todos = null;

            try
            {
                Todos = dbObj.GetComandosByProtocolo(protocoloID);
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

        /// <summary>
        /// Validates the bound Comando before handing it and the parameter list to the DAL in one
        /// call. The list itself is not checked here, so a null or empty list reaches the DAL as
        /// given.
        /// </summary>
        public void InsertWithParameters(List<IParametro> parametros)
        {
            try
            {
                log.Debug("Inserting Comando with parameters");

                if (Validate())
                {
                    log.Debug("Comando is valid");

                    dbObj.InsertWithParameters(parametros);

                    log.Debug("Comando inserted");
                }
                else
                {
                    log.Debug("Comando invalid");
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

        public ArrayList GetComandosByTipo(int protocoloID, TipoComandoEnum tipoComandoID)
        {
            log.Debug("Listing Comandos by tipo");

            ArrayList Todos = null;

            try
            {
                // Both filters go straight to the DAL; the enum value is passed through unchanged.
                Todos = dbObj.GetComandosByTipo(protocoloID, tipoComandoID);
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

        public IComando GetComandoByID(int ComandoID, int ProtocoloID)
        {
            log.Debug("Listing Comandos by tipo");

            IComando cmd = null;

            try
            {
                // Returns whatever the DAL produces for the pair of IDs; this class adds no
                // not-found check.
                cmd = dbObj.GetComandoByID(ComandoID, ProtocoloID);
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

            return cmd;
        }

    }
}
