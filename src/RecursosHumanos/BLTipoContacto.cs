/*
 * Business-layer wrapper around a contact-type entity that checks its Designacao and forwards
 * inserts, updates, deletes and lookups to a data-access object built from that entity. The
 * constructor and the TipoContacto setter replace the entity and its data-access object together,
 * so the entity must be set before any write. Insert and Update validate first, while Delete and
 * the lookups do not. Lookup by id has two overloads, one taking a TipoContactoEnum and one a
 * plain int, and each goes to the matching data-layer overload. Each data call turns a DBMessage
 * into a DBException with a localized description, and logs and rethrows other exceptions.
 */
using System;
using System.Collections;
using SRODL.Interfaces.RecursosHumanos;
using SRODL.ClassDefinition.RecursosHumanos;
using SRODL.Exceptions.DAL;
using SRODL.Exceptions;
using SRDAL.RecursosHumanos;
using SafetyRally.Logger;
using SRODL.Enums;
using SRDAL.ConnectionHelper;
using SRODL.Interfaces;


namespace SRBL.RecursosHumanos
{
    /// <summary>
    /// Class for Structure entity TipoContacto
    /// </summary>
    public class BLTipoContacto : IBLTipoContacto, IBLStructure
    {
        #region Private Members
        /// <summary>
        /// TipoContacto field.
        /// </summary>
        private ITipoContacto pTipoContacto;

        /// <summary>
        /// isValid boolean field.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// TipoContacto data access field.
        /// </summary>
        private IDALTipoContacto dbObj;

        /// <summary>
        /// Common logger, assigned first in the default constructor because the other members write
        /// to it.
        /// </summary>
        private ISRLog log;

        /// <summary>
        /// Maps data-layer error codes to description text; it is created once per instance, in the
        /// default constructor.
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        #endregion Private Members
        #region Public properties
        /// <summary>
        /// Gets or Sets TipoContacto
        /// </summary>
        public ITipoContacto TipoContacto
        {
            get
            {
                return pTipoContacto;
            }

            set
            {
                pTipoContacto = value;
                // Rebinding dbObj to the new value keeps writes on the entity just set; without
                // this, they would still target the earlier one.
                dbObj = new DALTipoContacto(pTipoContacto);
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pTpCont">TipoContacto object</param>
        public BLTipoContacto(ITipoContacto pTpCont)
            : this()
        {

            // The chained default constructor has already run, so log and ErrorHelper exist here;
            // a null entity is only logged and is stored anyway.
            if (pTpCont == null)
            {
                log.Info("ITipoContacto null");
            }
            pTipoContacto = pTpCont;
            // Replaces the data-access object that the default constructor built before
            // pTipoContacto had a value.
            dbObj = new DALTipoContacto(pTipoContacto);
            if (dbObj == null)
            {
                log.Error("DALTipoContacto null");

            }
            

        }


        /// <summary>
        /// Default Constructor
        /// </summary>
        public BLTipoContacto()
        {
            this.log = SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLTipoContacto");
            // pTipoContacto is still null here; this object stays until the other constructor or
            // the setter supplies an entity.
            dbObj = new DALTipoContacto(pTipoContacto);
            if (dbObj == null)
            {
                log.Error("DALTipoContacto null");

            }
            this.ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }
        #endregion Constructor

        #region Public interface methods
        public bool IsValid
        {
            get
            {
                // Validation runs again on every read and can throw; the field only holds the
                // latest result.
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
            return ValidaDesignacao();
        }



        /// <summary>
        /// Insert the TipoContacto record
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting TipoContacto");
                // Validate either returns true or throws, so a null or empty Designacao leaves
                // through the generic catch as an argument exception and nothing is inserted.
                if (Validate())
                {
                    log.Debug("TipoContacto valid");
                    dbObj.Insert();
                    log.Debug("TipoContacto inserted");
                }
                else
                {
                    log.Debug("TipoContacto invalid");
                }
            }
            catch (DBMessage Err)
            {
                // Placed before the generic catch so that data-layer codes become text, chosen by
                // code and by the shared connection manager's Nacionality; the catch that follows
                // does not log this DBException.
                throw new DBException(ErrorHelper.ObterDescricaoErro(Err.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                //Trace === debug
                log.Error(ex.Message, ex);
                // Logs with the exception attached, then rethrows and keeps the original stack
                // trace.
                throw;
            }
        }

        /// <summary>
        /// Delete the TipoContacto record
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting TipoContacto");
                // No validation runs before deleting.
                dbObj.Delete();
                log.Debug("TipoContacto deleted");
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
        /// Update the TipoContacto record
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating TipoContacto");
                // Same check as Insert: a Designacao failure throws before dbObj.Update is
                // reached.
                if (Validate())
                {
                    log.Debug("TipoContacto valid");
                    dbObj.Update();
                    log.Debug("TipoContacto updated");
                }
                else
                {
                    log.Debug("TipoContacto invalid");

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
        /// Retrives all TiposContacto
        /// </summary>
        /// <returns>ArrayList containing TipoContacto objects</returns>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing TiposContacto");
            ArrayList lista = null;

            try
            {
                // The data layer's list comes back unchanged; on failure the method throws rather
                // than returning the initial null.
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
        /// Performs validation on property Designacao
        /// </summary>
        /// <returns></returns>
        protected bool ValidaDesignacao()
        {
            // Example: a null Designacao throws ArgumentNullException, "" has Length 0 and throws
            // ArgumentException naming Designacao, and "abc" has Length 3 and returns true.
            if (pTipoContacto.Designacao == null)
            {
                throw new ArgumentNullException("Designacao", "Não foi instanciada a property");
            }
            bool result = pTipoContacto.Designacao.Length > 0;
            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Designacao");
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Lookup by enum value: the debug line formats tipoID as the enum's string form, and the
        /// value goes unchanged to the data layer's enum overload.
        /// </summary>
        public ITipoContacto GetTipoContactoByID(TipoContactoEnum tipoID)
        {
            log.DebugFormat("Listing TipoContacto VALUE[{0}]", tipoID);
            ITipoContacto result = null;

            try
            {
                result = dbObj.GetTipoContactoByID(tipoID);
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

        /// <summary>
        /// Same lookup for a raw integer id, sent to the data layer's int overload. An int
        /// argument, even 0, binds to this overload because the types match exactly.
        /// </summary>
        public ITipoContacto GetTipoContactoByID(int tipoID)
        {
            log.DebugFormat("Listing TipoContacto VALUE[{0}]", tipoID);
            ITipoContacto result = null;

            try
            {
                result = dbObj.GetTipoContactoByID(tipoID);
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
    }
}
