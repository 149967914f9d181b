/*
 * Business-layer wrapper for one IOrganizador record and its DALOrganizador access object, rebuilt
 * whenever a record arrives through the constructor or the Organizador property. Insert and Update
 * run Validate, whose only check is a non-empty Nome, before writing; Delete, GetAllObjects and
 * GetOrganizadorByID go straight to the DAL. DAL errors of type DBMessage are rethrown as
 * DBException carrying a description in the connection's nationality, and any other exception is
 * logged and rethrown.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SafetyRally.Logger;
using SRODL.Exceptions.DAL;
using SRODL.Exceptions.BL;
using SRODL.Interfaces;
using SRODL.Interfaces.Provas;
using SRDAL.Provas;
using SRDAL.Utils;
using SRODL.Interfaces.Anexos;
using SRODL.Interfaces.Pessoas;
using SRODL.Enums;

namespace SRBL.Provas
{
    public class BLOrganizador : IBLOrganizador, IBLStructure
    {

        #region Fields


        public IOrganizador Organizador
        {
            get { return pOrganizador; }
            // A new DALOrganizador is built per assignment so that later writes use the record
            // just set.
            set { pOrganizador = value; this.dbObj = new DALOrganizador(pOrganizador); }
        }
        /// <summary>
        /// Read by ValidaNome; it must be set before Validate, Insert or Update.
        /// </summary>
        private IOrganizador pOrganizador;
        private Boolean isValid;
        private IDALOrganizador dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

        #endregion

        #region Constructors

        ///<summary>
        ///Construct new object taking the Organizador.
        ///</summary>
        public BLOrganizador(IOrganizador pOrg)
            : this()
        {
            // this() has already set log; a null Organizador is logged, not rejected.
            if (pOrg == null)
            {
                log.Info("IOrganizador null");
            }
            this.pOrganizador = pOrg;
            // Supersedes the DAL object this() built around the unset field.
            this.dbObj = new DALOrganizador(pOrganizador);
            if (dbObj == null)
            {
                log.Error("DALOrganizador null");
            }
        }

        ///<summary>
        ///Construct new object in Memory space only
        ///</summary>
        public BLOrganizador()
        {
            // The logger is set first because the following steps and the overload log through it.
            this.log = SRLogManager.GetCommonLogger();
            this.log.Debug("Initializing BLOrganizador");
            this.dbObj = new DALOrganizador(pOrganizador);
            if (dbObj == null)
            {
                log.Error("DALOrganizador null");
            }
            ErrorHelper = new MensagemErro(log);

        }

        #endregion

        #region ICustomers Members

        /// <summary>
        /// Recomputed on every read; an invalid Nome throws rather than yielding false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                this.isValid = Validate();
                return this.isValid;
            }

        }



        /// <summary>
        /// Validation consists of the Nome check alone, so a record with any non-empty Nome is
        /// valid.
        /// </summary>
        public Boolean Validate()
        {
            /*
            * Valida Propiries
            */
           
             if (!ValidaNome())
                return false;
            /*
             * Se chegou aki tudo validado
             */
            return true;
        }

        /// <summary>
        /// Validation exceptions pass through the general catch, which logs and rethrows them.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Organizador");
                if (Validate())
                {
                    log.Debug("Organizador valid");
                    ((SRDAL.IDALStructure)this.dbObj).Insert();
                    log.Debug("Organizador inserted");
                }
                else
                    log.Debug("Organizador invalid");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }

        }

        /// <summary>
        /// Deletes through the DAL with no validation step.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Organizador");
                ((SRDAL.IDALStructure)this.dbObj).Delete();
                log.Debug("Organizador deleted");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
        }

        public void Update()
        {
            try
            {
                log.Debug("Updating Organizador");
                if (Validate())
                {
                    log.Debug("Organizador valid");
                    ((SRDAL.IDALStructure)this.dbObj).Update();
                    log.Debug("Organizador updated");
                }
                else
                    log.Debug("Organizador invalid");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
        }

        /// <summary>
        /// Lists every record the DAL returns; the held record is not consulted.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Organizadors");
            ArrayList ret = null;
            try
            {
                ret = ((SRDAL.IDALStructure)this.dbObj).GetAllObjects();
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;
        }
        #endregion
        #region Validations

        /// <summary>
        /// A null Nome gives ArgumentNullException and "" gives ArgumentException; "A" (Length 1)
        /// passes.
        /// </summary>
        protected Boolean ValidaNome()
        {
            if (pOrganizador.Nome == null)
                throw new ArgumentNullException("Nome", "Não foi instanciada a property");

            Boolean valido = (pOrganizador.Nome.Length > 0);
            if (!valido)
                throw new ArgumentException("Preenchimento Necessário!", "Nome");

            return valido;
        }
        #endregion


        #region BL Methods

        /// <summary>
        /// The id is logged and then passed unchanged to the DAL, whose result is returned.
        /// </summary>
        public IOrganizador GetOrganizadorByID(int organizadorID)
        {
            log.DebugFormat("Listing Organizador by id [{0}]", organizadorID);

            IOrganizador ret = null;
            try
            {
                ret = this.dbObj.GetOrganizadorByID(organizadorID);

            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;
        }

    

        #endregion
    }
}
