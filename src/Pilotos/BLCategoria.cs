/*
 * Wraps one ICategoria entity in business-layer operations that hand insert, delete, update,
 * listing and lookup by ID to a DALCategoria built around that entity. Insert and Update first run
 * Validate, which requires a non-empty Descricao and throws, rather than returning false, when it
 * is missing. That argument exception is logged and rethrown like any other failure. A DBMessage
 * from the DAL becomes a DBException with a description looked up by its error code. Delete and
 * the read methods skip validation.
 */
using System;
using System.Collections;

using SRODL.ClassDefinition;
using SRODL.ClassDefinition.Pilotos;
using SRBL;

using SRODL.Exceptions.DAL;
using SRODL.Interfaces.Piloto;

using SRDAL;
using SRDAL.Pilotos;

using log4net;

using SRDAL.ConnectionHelper;
using SRDAL.Utils;
using SRODL.Interfaces;
using SafetyRally.Logger;


namespace SRBL.Pilotos
{
    public class BLCategoria: IBLCategoria, IBLStructure
    {
        /// <summary>
        /// The entity whose Descricao is checked and around which dbObj is built. It stays null
        /// after the parameterless constructor until Categoria is set.
        /// </summary>
        private ICategoria pCategoria;
        private bool isValid;
        private IDALCategoria dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;
        public ICategoria Categoria
        {
            get { return pCategoria; }
            // Building a new dbObj moves later database calls onto the newly assigned entity
            // instead of the one dbObj was built with before.
            set { pCategoria = value; dbObj = new DALCategoria(pCategoria); }
        }

        /// <summary>
        /// this() runs first and sets log, so the null check below can log. The DAL object it built
        /// with a null entity is then replaced.
        /// </summary>
        public BLCategoria(ICategoria pCat) : this()
        {
            if (pCat == null)
                log.Info("ICategoria null");
            pCategoria = pCat;

            dbObj = new DALCategoria(pCategoria);
            if (dbObj == null)
                log.Error("DALCategoria null");
        }

        /// <summary>
        /// Leaves pCategoria null, so Insert and Update need Categoria set first: ValidaDescricao
        /// reads pCategoria.Descricao and would throw a NullReferenceException on a null entity.
        /// </summary>
        public BLCategoria()
        {
            
            log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLCategoria");

            dbObj = new DALCategoria(pCategoria);
            if (dbObj == null)
                log.Error("DALCategoria null");

            ErrorHelper = new MensagemErro(log);
        }


        #region Validation and Database Procedures

        //This Proc. Validates the particular object and sets the isValid property
        //flag accordingly
        public bool IsValid
        {
            get
            {
                // Validate throws on a missing or empty Descricao, so reading IsValid can throw
                // instead of returning false.
                isValid = this.Validate();
                return isValid;
            }
        }

        //This procedure validates the object
        public bool Validate()
        {
            // Either returns true or throws, because each failing case in ValidaDescricao raises
            // an exception.
            return ValidaDescricao();
        }

        //This procedure inserts a object to Database
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Categoria");
                // An exception from validation lands in the catch (Exception) below. It is logged
                // and rethrown, and dbObj.Insert is not called.
                if (this.Validate())
                {
                    log.Debug("Categoria valid");
                    dbObj.Insert();
                    log.Debug("Categoria inserted");
                }
                else
                {
                    log.Debug("Categoria invalid");
                }
            }
            catch (DBMessage de)
            {
                // Thrown from a catch clause, so the catch (Exception) of this try does not log
                // it.
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);

                throw;
            }
        }

        //This procedure deletes a object from the Database
        public void Delete()
        {
            try
            {
                //IF WE RUN INTO SOME DATABASE ERROR, EXCEPTION WILL BE 
                //GENERATED FROM DALCategoria

                log.Debug("Deleting Categoria");

                // No Validate call here, so an empty Descricao does not block a delete.
                dbObj.Delete();

                log.Debug("Categoria deleted");
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);

                throw;
            }
        }

        //This procedure updates a object from the Database
        public void Update()
        {
            try
            {
                //IF WE RUN INTO SOME DATABASE ERROR, EXCEPTION WILL BE 
                //GENERATED FROM DALCategoria
                log.Debug("Updating Categoria");

                if (this.Validate())
                {
                    log.Debug("Categoria valid");

                    dbObj.Update();

                    log.Debug("Categoria updated");
                }
                else
                {
                    log.Debug("Categoria invalid");
                }
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);

                throw;
            }
        }

        //This function returns all objects as a list
        public System.Collections.ArrayList GetAllObjects()
        {
            log.Debug("Listing Categorias");
            ArrayList arrayDADOS = null;
            try
            {
                //IF WE RUN INTO ANY PROBLEM, EXCEPTION WILL BE 
                //GENERATED FROM THE DALCategoria component.
                arrayDADOS = dbObj.GetAllObjects();
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);

                throw;
            }
            return arrayDADOS;
        }

        #endregion

        #region Validation Procedures

        //This is used to check the validity of descrição
        protected bool ValidaDescricao()
        {
            // A null Descricao throws an ArgumentNullException naming Descricao, before the length
            // is read.
            if (pCategoria.Descricao == null)
                throw new ArgumentNullException("Descricao", "Não foi instanciada a property");

            // Only the length is checked. "" has length 0 and fails below with an
            // ArgumentException for Descricao, while " " has length 1 and passes.
            bool IsValid = (pCategoria.Descricao.Length > 0);


            if (!IsValid)
                throw new ArgumentException("Preenchimento necessário!", "Descricao");


            return IsValid;
        }
        #endregion

        #region Specific methods for structure



        //This function returns Categoria data as an object identified by categoriaID
        public ICategoria GetCategoriaByID(int categoriaID)
        {
            log.Debug("Listing CategoriaById");
            ICategoria categoria = null;

            try
            {
                // categoriaID goes to the DAL unchanged, with no range check in this layer.
                categoria = dbObj.GetCategoriaByID(categoriaID);
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);

                throw;
            }

            return categoria;
        }

        #endregion

    }
}
