/*
 * Business-layer wrapper for one IEtapa record and its DALEtapa access object, which is created
 * around the record given to the constructor or the Etapa property. Insert and Update call
 * Validate, which requires a non-empty Nome and then a positive ProvaID, before the DAL write;
 * Delete and the query methods go straight to the DAL. No global flag gates the writes here. A
 * DBMessage from the DAL becomes a DBException with a description in the connection's nationality,
 * and other exceptions are logged and rethrown.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SafetyRally.Logger;
using SRODL.Exceptions.DAL;
using SRODL.Interfaces;
using SRODL.Interfaces.Provas;
using SRDAL.Provas;
using SRDAL.Utils;
using SRODL.Enums;
using SRODL.ClassDefinition.Anexos;

namespace SRBL.Provas
{
    public class BLEtapa : IBLEtapa, IBLStructure
    {

        #region Fields


        public IEtapa Etapa
        {
            get { return pEtapa; }
            // Each assignment builds a fresh DALEtapa so that CRUD calls act on the record just
            // set; changing pEtapa directly would not.
            set { pEtapa = value; this.dbObj = new DALEtapa(pEtapa); }
        }
        /// <summary>
        /// Read by both Valida checks, so it must be set before Validate, Insert or Update.
        /// </summary>
        private IEtapa pEtapa;
        private Boolean isValid;
        private IDALEtapa dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;
        
        #endregion

        #region Constructors
        
        ///<summary>
        ///Construct new object taking the ETAP.
        ///</summary>
        public BLEtapa(IEtapa pEtap)
            : this()
        {
            // The chained parameterless constructor has already set log, so this test can log; a
            // null Etapa is only recorded and the object is still built around it.
            if (pEtap == null)
            {
                log.Info("IEtapa null");
            }
            this.pEtapa = pEtap;
            // Replaces the DAL object that this() built around the unset field.
            this.dbObj = new DALEtapa(pEtapa);
            if (dbObj == null)
            {
                log.Error("DALEtapa null");
            }
        }

        ///<summary>
        ///Construct new object in Memory space only
        ///</summary>
        public BLEtapa()
        {
            // The logger comes first because the remaining steps, and the overload's checks, log
            // through it.
            this.log = SRLogManager.GetCommonLogger();
            this.log.Debug("Initializing BLEtapa");
            this.dbObj = new DALEtapa(pEtapa);
            if (dbObj == null)
            {
                log.Error("DALEtapa null");
            }
            // Used only in the DBMessage catches to look up the error description.
            ErrorHelper = new MensagemErro(log);

        }

        #endregion

        #region ICustomers Members

        /// <summary>
        /// Revalidates on every read; failures surface as ArgumentNullException or
        /// ArgumentException rather than false.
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
        /// Nome is checked before ProvaID and the first failure throws, so an empty Nome hides a
        /// bad ProvaID.
        /// </summary>
        public Boolean Validate()
        {
            /*
            * Valida Propiries
            */
             if (!ValidaNome())
                return false;

            
             if (!ValidaProva())
                 return false;
           

            /*
             * Se chegou aki tudo validado
             */
            return true;
        }

        /// <summary>
        /// Validation exceptions are not DBMessage, so the general catch logs and rethrows them
        /// unchanged.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Etapa");
                if (Validate())
                {
                    log.Debug("Etapa valid");
                    ((SRDAL.IDALStructure)this.dbObj).Insert();
                    log.Debug("Etapa inserted");
                }
                else
                    log.Debug("Etapa invalid");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode,
                  SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }

        }

        /// <summary>
        /// Deletes through the DAL without validating the record.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Etapa");
                ((SRDAL.IDALStructure)this.dbObj).Delete();
                log.Debug("Etapa deleted");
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
                log.Debug("Updating Etapa");
                if (Validate())
                {
                    log.Debug("Etapa valid");
                    ((SRDAL.IDALStructure)this.dbObj).Update();
                    log.Debug("Etapa updated");
                }
                else
                    log.Debug("Etapa invalid");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
        }

        /// <summary>
        /// Lists through the DAL without validation; the DAL result is returned as is.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Etapas");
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
        /// A null Nome gives ArgumentNullException and "" (Length 0) gives ArgumentException; a
        /// name of " " has Length 1 and passes.
        /// </summary>
        protected Boolean ValidaNome()
        {
            if (pEtapa.Nome == null)
                throw new ArgumentNullException("Nome", "Não foi instanciada a property");

            Boolean valido = (pEtapa.Nome.Length > 0);
            if (!valido)
                throw new ArgumentException("Preenchimento Necessário!", "Nome");

            return valido;
        }

        /// <summary>
        /// int.MinValue means unset; any other value must be at least 1. Both exceptions name the
        /// parameter "Prova".
        /// </summary>
        protected Boolean ValidaProva()
        {
            if (pEtapa.ProvaID == int.MinValue)
                throw new ArgumentNullException("Prova", "Não foi instanciada a property");

            Boolean valido = (pEtapa.ProvaID  > 0);
            if (!valido)
                throw new ArgumentException("Preenchimento Necessário!", "Prova");

            return valido;
        }


        #endregion


        #region BL Methods

        /// <summary>
        /// The ProvaID argument goes to the DAL unchanged, independent of the held record.
        /// </summary>
        public ArrayList GetEtapasByProvaID(int ProvaID)
        {
            log.Debug("Listing GetEtapasByProvaID");

            ArrayList ret = null;
            try
            {
                ret = this.dbObj.GetEtapasByProvaID(ProvaID);

            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;

        }

        /// <summary>
        /// Filters by ProvaID and by the given estado value, both passed straight to the DAL.
        /// </summary>
        public ArrayList GetEtapasByProvaIDAndEstado(int ProvaID, EstadoEtapaProvaEnum estado)
        {
            log.Debug("Listing GetEtapasByProvaIDAndEstado");

            ArrayList ret = null;
            try
            {
                ret = this.dbObj.GetEtapasByProvaIDAndEstado(ProvaID, estado);

            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;

        }
        /// <summary>
        /// Returns whatever IEtapa the DAL yields for this ProvaID, null included.
        /// </summary>
        public IEtapa GetEtapaVirtual(int ProvaID)
        {
            log.Debug("Listing GetEtapaVirtual");

            IEtapa ret = null;
            try
            {
                ret = this.dbObj.GetEtapaVirtual(ProvaID);

            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
            return ret;

        }

        /// <summary>
        /// Looks up by both keys; the held record plays no part.
        /// </summary>
        public IEtapa GetEtapaByID(int provaID, int etapaID)
        {
            log.Debug("Listing GetEtapaByID");

            IEtapa ret = null;
            try
            {
                ret = this.dbObj.GetEtapaByID(provaID, etapaID);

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
