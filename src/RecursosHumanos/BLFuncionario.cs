/*
 * Business-layer wrapper around an employee entity that validates it through the person rules and
 * forwards inserts, updates, deletes and queries to a data-access object built from the same
 * entity. The constructor and the Funcionario setter replace the entity and its data-access object
 * together, so data calls act on the entity most recently set. Validation is handed to a new
 * BLPessoa on each call, which checks the person's Nome. Data-layer DBMessage errors become a
 * DBException with a localized description, and other exceptions are logged and rethrown.
 */
using System;
using System.Collections;
using SRODL.Interfaces.RecursosHumanos;
using SRODL.ClassDefinition.RecursosHumanos;
using SRODL.Exceptions.DAL;
using SRODL.Exceptions;
using SRDAL.RecursosHumanos;
using SafetyRally.Logger;
using SRDAL.ConnectionHelper;
using SRODL.Interfaces;

namespace SRBL.RecursosHumanos
{
    /// <summary>
    /// Class for Structure entity Funcionario
    /// </summary>
    public class BLFuncionario : IBLFuncionario, IBLStructure
    {
        #region Private Members
        /// <summary>
        /// Funcionario field.
        /// </summary>
        private IFuncionario pFuncionario;

        /// <summary>
        /// isValid boolean field.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Funcionario data access field.
        /// </summary>
        private IDALFuncionario dbObj;

        private ISRLog log;

        private IDALMensagemErro ErrorHelper;
        #endregion Private Members
        #region Public properties
        /// <summary>
        /// Gets or Sets Funcionario
        /// </summary>
        public IFuncionario Funcionario
        {
            get
            {
                return pFuncionario;
            }

            set
            {
                pFuncionario = value;
                // Rebuilding dbObj keeps it bound to the new entity; without this, Insert, Update
                // and Delete would still act on the previous one.
                dbObj = new DALFuncionario(pFuncionario);
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pFunc">Funcionario object</param>
        public BLFuncionario(IFuncionario pFunc)
            : this()
        {

            // log is already set because this constructor runs the default one first; a null
            // entity is logged and kept, not rejected.
            if (pFunc == null)
            {
                log.Info("IFuncionario null");
            }
            pFuncionario = pFunc;
            // Replaces the data-access object from the default constructor, which was built while
            // pFuncionario was still null.
            dbObj = new DALFuncionario(pFuncionario);
            if (dbObj == null)
            {
                log.Error("DALFuncionario null");

            }


        }


        /// <summary>
        /// Default Constructor
        /// </summary>
        public BLFuncionario()
        {
            this.log = SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLFuncionario");
            // pFuncionario is null here, so this object has no entity until the other constructor
            // or the setter replaces it.
            dbObj = new DALFuncionario(pFuncionario);
            if (dbObj == null)
            {
                log.Error("DALFuncionario null");
            }
            this.ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }
        #endregion Constructor

        #region Public interface methods

        public bool IsValid
        {
            get
            {
                // Validate runs again on every read, so each read can throw and creates a new
                // BLPessoa.
                isValid = Validate();
                return isValid;
            }
        }

        /// <summary>
        /// Validate all business logic
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            bool result=true;
            // The employee is passed as an IPessoa, so BLPessoa.ValidaNome applies. A null Nome
            // throws ArgumentNullException, an empty one throws ArgumentException, and a non-empty
            // one yields true.
            IBLPessoa blpessoa=new BLPessoa(pFuncionario);
            // Because result starts at true, the outcome is exactly the person check.
            result = result && blpessoa.IsValid;
            return result;
        }



        /// <summary>
        /// Insert the Funcionario record
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Funcionario");
                // A failed Nome check throws out of Validate and is logged and rethrown by the
                // generic catch, so no insert is attempted.
                if (Validate())
                {
                    log.Debug("Funcionario valid");
                    dbObj.Insert();
                    log.Debug("Funcionario inserted");
                }
                else
                {
                    log.Debug("Funcionario invalid");
                }
            }
            catch (DBMessage Err)
            {
                // Kept before the generic catch so that data-layer codes are translated, using the
                // error code and the shared connection manager's Nacionality; the generic catch
                // does not log this new DBException.
                throw new DBException(ErrorHelper.ObterDescricaoErro(Err.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                //Trace === debug
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Delete the Funcionario record
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Funcionario");
                // Deletes without validation, through whatever entity dbObj was built with.
                dbObj.Delete();
                log.Debug("Funcionario deleted");
            }
            catch (DBMessage Err)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(Err.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                //Trace === debug
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Update the Funcionario record
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating Funcionario");
                // Same validation as Insert; dbObj.Update runs only when the Nome check passes.
                if (Validate())
                {
                    log.Debug("Funcionario valid");
                    dbObj.Update();
                    log.Debug("Funcionario updated");
                }
                else
                {
                    log.Debug("Funcionario invalid");

                }
            }
            catch (DBMessage Err)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(Err.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                //Trace === debug
                log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Retrives all Funcionarios
        /// </summary>
        /// <returns>ArrayList containing Funcionario objects</returns>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Funcionarios");
            ArrayList lista = null;

            try
            {
                // The data layer's list is returned unchanged; a failure throws instead of
                // returning the initial null.
                lista = dbObj.GetAllObjects();
            }
            catch (DBMessage Err)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(Err.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                //Trace === debug
                log.Error(ex.Message, ex);
                throw;
            }
            return lista;
        }

        /// <summary>
        /// Gets Funcionario by id
        /// </summary>
        /// <param name="FuncionarioID"></param>
        /// <returns></returns>
        public IFuncionario GetFuncionarioByID(int FuncionarioID)
        {
            log.Debug("Listing GetFuncionarioByID");
            IFuncionario result = null;

            try
            {
                // Whatever the data layer returns for this id is passed back as it is.
                result = dbObj.GetFuncionarioByID(FuncionarioID);
            }
            catch (DBMessage Err)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(Err.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                //Trace === debug
                log.Error(ex.Message, ex);
                throw;
            }
            return result;
        }
        #endregion
    }
}
