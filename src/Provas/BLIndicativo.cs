/*
 * Business-layer wrapper for one IIndicativo record and its DALIndicativo access object, rebuilt
 * whenever a record is supplied through the constructor or the Indicativo property. Insert and
 * Update first run Validate, which requires a non-empty Codigo and then a non-empty Pais, while
 * Delete, GetAllObjects and GetIndicativoByID call the DAL directly. A DBMessage from the DAL is
 * turned into a DBException with a description in the connection's nationality; any other
 * exception is logged and rethrown.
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
    public class BLIndicativo : IBLIndicativo, IBLStructure
    {

        #region Fields


        public IIndicativo Indicativo
        {
            get { return pIndicativo; }
            // A fresh DALIndicativo per assignment keeps CRUD calls bound to the current record.
            set { pIndicativo = value; this.dbObj = new DALIndicativo(pIndicativo); }
        }
        /// <summary>
        /// Read by ValidaCodigo and ValidaPais, so it must be non-null before Validate, Insert or
        /// Update.
        /// </summary>
        private IIndicativo pIndicativo;
        private Boolean isValid;
        private IDALIndicativo dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;
        
        #endregion

        #region Constructors
        
        ///<summary>
        ///Construct new object taking the Indicativo.
        ///</summary>
        public BLIndicativo(IIndicativo pInd)
            : this()
        {
            // log is already set because this() ran first; a null Indicativo is only logged.
            if (pInd == null)
            {
                log.Info("IIndicativo null");
            }
            this.pIndicativo = pInd;
            // Replaces the DAL object this() created around the unset field.
            this.dbObj = new DALIndicativo(pIndicativo);
            if (dbObj == null)
            {
                log.Error("DALIndicativo null");
            }
        }

        ///<summary>
        ///Construct new object in Memory space only
        ///</summary>
        public BLIndicativo()
        {
            // Assigned before the DAL object and the error helper, since their null checks and the
            // overload log through it.
            this.log = SRLogManager.GetCommonLogger();
            this.log.Debug("Initializing BLIndicativo");
            this.dbObj = new DALIndicativo(pIndicativo);
            if (dbObj == null)
            {
                log.Error("DALIndicativo null");
            }
            ErrorHelper = new MensagemErro(log);

        }

        #endregion

        #region ICustomers Members

        /// <summary>
        /// Validation runs on each read and throws on bad data instead of returning false.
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
        /// Codigo is checked first; if it fails, the exception stops validation before Pais is
        /// seen.
        /// </summary>
        public Boolean Validate()
        {
            /*
            * Valida Propiries
            */
           
             if (!ValidaCodigo())
                return false;

            
             if (!ValidaPais())
                 return false;
           

            /*
             * Se chegou aki tudo validado
             */
            return true;
        }

        /// <summary>
        /// ArgumentException from validation reaches the general catch, where it is logged and
        /// rethrown.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Indicativo");
                if (Validate())
                {
                    log.Debug("Indicativo valid");
                    ((SRDAL.IDALStructure)this.dbObj).Insert();
                    log.Debug("Indicativo inserted");
                }
                else
                    log.Debug("Indicativo invalid");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }

        }

        /// <summary>
        /// Deletes without validating the held record.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Indicativo");
                ((SRDAL.IDALStructure)this.dbObj).Delete();
                log.Debug("Indicativo deleted");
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
                log.Debug("Updating Indicativo");
                if (Validate())
                {
                    log.Debug("Indicativo valid");
                    ((SRDAL.IDALStructure)this.dbObj).Update();
                    log.Debug("Indicativo updated");
                }
                else
                    log.Debug("Indicativo invalid");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex) { log.Error(ex.Message, ex); throw; }
        }

        /// <summary>
        /// Lists all records through the DAL view of IDALStructure; no validation runs.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Indicativos");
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
        /// A null Codigo gives ArgumentNullException; "" has Length 0 and gives ArgumentException;
        /// "1" has Length 1 and passes.
        /// </summary>
        protected Boolean ValidaCodigo()
        {
            if (pIndicativo.Codigo == null)
                throw new ArgumentNullException("Codigo", "Não foi instanciada a property");

            Boolean valido = (pIndicativo.Codigo.Length > 0);
            if (!valido)
                throw new ArgumentException("Valor 0 não permitido!", "Codigo");

            return valido;
        }
        
        /// <summary>
        /// Same null-then-empty rule for Pais: null throws ArgumentNullException and "" throws
        /// ArgumentException.
        /// </summary>
        protected Boolean ValidaPais()
        {
            if (pIndicativo.Pais == null)
                throw new ArgumentNullException("Pais", "Não foi instanciada a property");

            Boolean valido = (pIndicativo.Pais.Length > 0);
            if (!valido)
                throw new ArgumentException("Preenchimento Necessário!", "Pais");

            return valido;
        }


        #endregion


        #region BL Methods

        /// <summary>
        /// The id goes unchanged to the DAL, which supplies the returned IIndicativo.
        /// </summary>
        public IIndicativo GetIndicativoByID(int indicativoID)
        {


            log.DebugFormat("Listing Indicativo by id [{0}]", indicativoID);

            IIndicativo ret = null;
            try
            {
                ret = this.dbObj.GetIndicativoByID(indicativoID);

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
