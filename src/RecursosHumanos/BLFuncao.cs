/*
 * Business-layer wrapper for one Funcao instance and the DALFuncao bound to it, rebuilt by the
 * constructor and the Funcao setter whenever a new instance is supplied. Insert and Update first
 * validate the description text and then the access level, throwing on the first failure. Delete,
 * GetAllObjects and GetFuncaoByID call the DAL without validation. Every DAL call shares one error
 * path: a DBMessage becomes a DBException with a description chosen by error code and the
 * connection's Nacionality, and other exceptions are logged and rethrown.
 */
using System;
using System.Collections;
using SRDAL.RecursosHumanos;
using SafetyRally.Logger;
using SRODL.Interfaces.RecursosHumanos;
using SRODL.ClassDefinition.RecursosHumanos;
using SRODL.Exceptions.BL;
using SRODL.Exceptions.DAL;
using SRODL.Interfaces;

namespace SRBL.RecursosHumanos
{
    /// <summary>
    /// Classe de Negócios de Funcoes
    /// </summary>
    public class BLFuncao : IBLFuncao
    {
        // Funcao
        private IFuncao pFuncao;
        /// <summary>
        /// The setter rebinds the DAL object to the new instance.
        /// </summary>
        public IFuncao Funcao
        {
            // *** GET
            get
            {
                return pFuncao;
            }
            // *** SET
            set
            {
                pFuncao = value;
                // Keeps the DAL object bound to the newly assigned Funcao, so later Insert, Update
                // and Delete act on it.
                dbObj = new DALFuncao(pFuncao);
            }
        }

        /// <summary>
        /// Last IsValid result; it is written and read only by IsValid.
        /// </summary>
        private bool isValid;
        private IDALFuncao dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

		/// <summary>
		/// Método construtor com parâmetros
		/// </summary>
		/// <param name="pFun">IFuncao</param>
        public BLFuncao(IFuncao pFun)
            : this()
		{
            // this() has already created the logger. A null Funcao is only logged and the DAL
            // object is still built around it, so a later Validate throws NullReferenceException
            // when it reads FuncaoDescr.
            if (pFun == null)
            {
                log.Info("IFuncao null");
            }

			// *** POBLAR propriedades
			pFuncao = pFun;
			dbObj = new DALFuncao(pFuncao);
            if (dbObj == null)
            {
                log.Error("DALFuncao null");
            }
		}

		/// <summary>
		/// Método construtor sem parâmetros
		/// </summary>
		public BLFuncao()
		{
            log = SRLogManager.GetCommonLogger();

            log.Debug("initializing BLFuncao");

			// pFuncao is still null here, so this DAL object is bound to null until the other
			// constructor or the setter rebinds it.
			dbObj = new DALFuncao(pFuncao);
            if (dbObj == null)
            {
                log.Error("DALFuncao null");
            }

            // The argument constructor chains here, so this is where the error helper for both
            // constructors is created.
            ErrorHelper = new SRDAL.Utils.MensagemErro(log);
		}

        /// <summary>
        /// Propriedade que indica se a classe é válida em termos de preenchimento dos campos necessários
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
        /// Método para validação dos campos necessários. Levanta uma ArgumentException
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // The access level is checked only once the description has passed, so an empty
            // description is reported even if the access level is also zero.
            return ValidaFuncao() && ValidaNVAccess();
        }

        #region IO

        /// <summary>
        /// Insert do objecto Funcao
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Funcao");

                // A validation exception skips the DAL insert and reaches the general catch, which
                // logs and rethrows it.
                if (Validate())
                {
                    log.Debug("Funcao valid");

                    dbObj.Insert();

                    log.Debug("Funcao inserted");
                }
                else
                {
                    log.Debug("Funcao invalid");
                }
            }
            catch (DBMessage mdb)
            {
                // Only the translated description travels on; this catch must stay ahead of the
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
        /// Delete o objecto Funcao
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Funcao");

                // Delete runs without validation, so an instance that would fail Validate can
                // still be deleted.
                dbObj.Delete();

                log.Debug("Funcao deleted");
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
        /// Update do objecto Funcao
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating Funcao");

                if (Validate())
                {
                    log.Debug("Funcao valid");

                    dbObj.Update();

                    log.Debug("Funcao updated");
                }
                else
                {
                    log.Debug("Funcao invalid");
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
        /// Obtém lista de todos os objectos Funcao
        /// </summary>
        /// <returns></returns>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Funcionarios");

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
        /// Método para validar o campo funcao de Funcao
        /// </summary>
        /// <returns></returns>
        protected bool ValidaFuncao()
        {
            // null gives ArgumentNullException and an empty description gives ArgumentException,
            // both naming the argument Funcao.
            if (pFuncao.FuncaoDescr == null)
            {
                throw new ArgumentNullException("Funcao", "Não foi instanciada a property");
            }

            bool result = (pFuncao.FuncaoDescr.Length > 0);

            if (!result)
            {
                throw new ArgumentException("Preenchimento necessário!", "Funcao");
            }

            return result;
        }

        /// <summary>
        /// Método para validar o campo nvaccess de Funcao
        /// </summary>
        /// <returns></returns>
        protected bool ValidaNVAccess()
        {
            // Unlike the other checks, there is no int.MinValue test, so every value of zero or
            // below, int.MinValue included, raises ArgumentException; for example 1 passes while 0
            // fails.
            bool result = (pFuncao.NivelAcesso > 0);

            if (!result)
            {
                throw new ArgumentException("Preenchimento necessário!", "NivelAcesso");
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Obtém o objecto Funcao pelo ID
        /// </summary>
        /// <returns></returns>
        public IFuncao GetFuncaoByID(int FuncaoID)
        {
            log.Debug("Listing Funcionarios");

            IFuncao funcao = null;

            try
            {
                // Returns the DAL's result for the ID unchanged.
                funcao = dbObj.GetFuncaoByID(FuncaoID);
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

            return funcao;
        }
	}
}
