/*
 * Business-layer wrapper around one contact entity that checks its Valor and passes inserts,
 * updates, deletes and list queries to a data-access object built from that same entity. The
 * constructor and the Contacto setter set the entity and its data-access object together, so each
 * later data call acts on the entity held at that moment. Insert and Update run Validate first,
 * while Delete and the list queries go straight to the data layer. Each data call turns a
 * DBMessage into a DBException with a localized description, and logs and rethrows any other
 * exception.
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
    /// Class for Structure entity Contacto
    /// </summary>
    public class BLContacto : IBLContacto ,IBLStructure
    {
        #region Private Members
        /// <summary>
        /// Contacto field.
        /// </summary>
        private IContacto pContacto;

        /// <summary>
        /// isValid boolean field.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Contacto data access field.
        /// </summary>
        private IDALContacto dbObj;

        private ISRLog log;

        /// <summary>
        /// Looks up the text for a data-layer error code; it is built once, in the default
        /// constructor, with the same logger.
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        #endregion Private Members
        #region Public properties
        /// <summary>
        /// Gets or Sets Contacto
        /// </summary>
        public IContacto Contacto
        {
            get
            {
                return pContacto;
            }

            set
            {
                // The entity and the data-access object are replaced together; assigning pContacto
                // alone would leave dbObj working on the previous entity.
                pContacto = value;
                dbObj = new DALContacto(pContacto);
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pCont">Contacto object</param>
        public BLContacto(IContacto pCont)
            : this()
        {

            // The chained default constructor has already run, so log is set here; a null entity
            // is only logged and is still stored below.
            if (pCont == null)
            {
                log.Info("IContacto null");
            }
            pContacto = pCont;
            // Replaces the data-access object that the default constructor built while pContacto
            // was still null.
            dbObj = new DALContacto(pContacto);
            if (dbObj == null)
            {
                log.Error("DALContacto null");

            }


        }


        /// <summary>
        /// Default Constructor
        /// </summary>
        public BLContacto()
        {
            this.log = SRLogManager.GetCommonLogger();
            log.Debug("initializing BLContacto");
            // pContacto is still null here, so this object has no entity until the other
            // constructor or the Contacto setter replaces it.
            dbObj = new DALContacto(pContacto);
            if (dbObj == null)
            {
                log.Error("DALContacto null");

            }
            this.ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }
        #endregion Constructor
        #region Public interface methods
        public bool IsValid
        {
            get
            {
                // Recomputed on every read, so the read throws whenever Validate throws; the field
                // only keeps the last result.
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
            return ValidaContacto();
        }



        /// <summary>
        /// Insert the Contacto record
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Contacto");
                // Validate either returns true or throws, so a null or empty Valor reaches the
                // generic catch below as an argument exception and nothing is written.
                if (Validate())
                {
                    log.Debug("Contacto valid");
                    dbObj.Insert();
                    log.Debug("Contacto inserted");
                }
                else
                {
                    log.Debug("Contacto invalid");
                }
            }
            catch (DBMessage Err)
            {
                // Must stay ahead of the generic catch so that data-layer codes are translated.
                // The text is chosen by error code and by the shared connection manager's
                // Nacionality, and the generic catch below does not log this new DBException.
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
        /// Delete the Contacto record
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Contacto");
                // No validation runs before deleting; dbObj acts on whatever entity it was built
                // with.
                dbObj.Delete();
                log.Debug("Contacto deleted");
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
        /// Update the Contacto record
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating Contacto");
                // Same rule as Insert: a null or empty Valor throws before dbObj.Update is
                // reached.
                if (Validate())
                {
                    log.Debug("Contacto valid");
                    dbObj.Update();
                    log.Debug("Contacto updated");
                }
                else
                {
                    log.Debug("Contacto invalid");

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
        /// Retrives all Contactos
        /// </summary>
        /// <returns>ArrayList containing Contacto objects</returns>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing TiposContacto");
            ArrayList lista = null;

            try
            {
                // If this call fails, the method throws and the initial null is never returned;
                // otherwise the data layer's list is passed back unchanged.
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
        #endregion

        #region Auxiliar methods for validation
        /// <summary>
        /// Performs validation on property Valor
        /// </summary>
        /// <returns></returns>
        protected bool ValidaContacto()
        {
            // Example: a null Valor throws ArgumentNullException, "" has Length 0 and throws
            // ArgumentException, and "abc" has Length 3 and returns true, so this method either
            // returns true or throws.
            if (pContacto.Valor == null)
            {
                throw new ArgumentNullException("Contacto", "Não foi instanciada a property");
            }
            bool result = pContacto.Valor.Length > 0;
            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Contacto");
            }
            return result;
        }
        #endregion
        public ArrayList GetContactosByPessoaID(int pessoaID)
        {
            log.Debug("Listing Contactos by pessoaID");
            ArrayList lista = null;

            try
            {
                // pessoaID goes to the data layer unchanged, and the same error translation as the
                // other queries applies.
                lista = dbObj.GetContactosByPessoaID(pessoaID);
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
    }
}
