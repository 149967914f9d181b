/*
 * Wraps one IMarcaVeiculo entity in business-layer operations that hand insert, delete, update,
 * listing and lookup by ID to a DALMarcaVeiculo built around that entity. Insert and Update first
 * run Validate, which needs a non-empty MarcaValue and throws rather than returning false. The
 * thrown argument exception is logged and rethrown. The constructors and the MarcaVeiculo setter
 * each build a new DAL object, so calls act on the entity last assigned. A DBMessage from the DAL
 * becomes a DBException with a description found from its error code.
 */
using System;
using System.Collections;

using SRODL.ClassDefinition;
using SRODL.ClassDefinition.Pilotos;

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
    public class BLMarcaVeiculo : IBLMarcaVeiculo, IBLStructure
    {
        /// <summary>
        /// The entity whose MarcaValue is checked. It is null after the parameterless constructor
        /// until MarcaVeiculo is set, and Insert or Update would then throw when MarcaValue is
        /// read.
        /// </summary>
        private IMarcaVeiculo pMarcaVeiculo;
        private bool isValid;
        private IDALMarcaVeiculo dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;
        public IMarcaVeiculo MarcaVeiculo
        {
            get { return pMarcaVeiculo; }
            // A new dbObj is built so that later database calls use the newly assigned entity
            // rather than the earlier one.
            set { pMarcaVeiculo = value; dbObj = new DALMarcaVeiculo(pMarcaVeiculo); }
        }

        /// <summary>
        /// this() runs before this body, so log exists for the null check. The DAL object it made
        /// with a null entity is replaced two lines below.
        /// </summary>
        public BLMarcaVeiculo(IMarcaVeiculo pmarcaVeiculo)
            : this()
        {

            if (pmarcaVeiculo == null)
                log.Info("IMarcaVeiculo null");

            pMarcaVeiculo = pmarcaVeiculo;
            dbObj = new DALMarcaVeiculo(pMarcaVeiculo);
            if (dbObj == null)
                log.Error("DALMarcaVeiculo null");
        }

        /// <summary>
        /// Sets up the logger first because every later step logs. It builds dbObj with no entity
        /// yet and creates ErrorHelper from the same logger.
        /// </summary>
        public BLMarcaVeiculo()
        {
            log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLMarcaVeiculo");

            dbObj = new DALMarcaVeiculo(pMarcaVeiculo);
            if (dbObj == null)
                log.Error("DALMarcaVeiculo null");

            ErrorHelper = new MensagemErro(log);
        }

        #region Validation and Database Procedures

        //This Proc. Validates the particular object and sets the isValid property
        //flag accordingly
        public bool IsValid
        {
            get
            {
                // Validate throws on a missing or empty MarcaValue, so this getter can throw
                // instead of returning false.
                isValid = this.Validate();
                return isValid;
            }
        }

        //This procedure validates the object
        public bool Validate()
        {
            // Returns true or throws; ValidaDesignacao has no path that returns false.
            return ValidaDesignacao();

        }

        //This procedure inserts a object to Database
        public void Insert()
        {
            try
            {
                log.Debug("Inserting MarcaVeiculo");
                // A validation exception goes to the catch (Exception) below, is logged and
                // rethrown, and no insert reaches the DAL.
                if (this.Validate())
                {
                    log.Debug("MarcaVeiculo valid");

                    dbObj.Insert();
                    log.Debug("MarcaVeiculo inserted");
                }
                else
                {
                    log.Debug("MarcaVeiculo invalid");
                }
            }
            catch (DBMessage de)
            {
                // Raised inside a catch clause, so the catch (Exception) of this try does not log
                // it. The description depends on ErroCode and the connection manager's
                // Nacionality.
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
                //GENERATED FROM DALMarcaVeiculo

                log.Debug("Deleting MarcaVeiculo");

                // Delete runs without validation against whatever entity dbObj was built with.
                dbObj.Delete();

                log.Debug("MarcaVeiculo deleted");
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
                //GENERATED FROM DALMarcaVeiculo
                log.Debug("Updating MarcaVeiculo");

                if (this.Validate())
                {
                    log.Debug("MarcaVeiculo valid");

                    dbObj.Update();

                    log.Debug("MarcaVeiculo updated");
                }
                else
                {
                    log.Debug("MarcaVeiculo invalid");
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
            log.Debug("Listing MarcaVeiculos");
            ArrayList arrayDADOS = null;
            try
            {
                //IF WE RUN INTO ANY PROBLEM, EXCEPTION WILL BE 
                //GENERATED FROM THE DALMarcaVeiculo component.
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


        #region Specific methods for structure

        //This function returns MarcaVeiculo data as an object identified by ID
        public IMarcaVeiculo GetMarcaVeiculoByID(int ID)
        {
            // The requested ID is written into the debug line, which helps match a failure to its
            // lookup.
            log.DebugFormat("Listing MarcaVeiculo by ID={0}", ID);
            IMarcaVeiculo marcaveiculo = null;

            try
            {
                // ID is passed to the DAL as received; this layer does no range check.
                marcaveiculo = dbObj.GetMarcaVeiculoByID(ID);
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

            return marcaveiculo;
        }


        #endregion

        #region Validation Procedures

        protected bool ValidaDesignacao()
        {
            // The two exceptions carry different parameter names: the null case names Designacao
            // and the empty case names MarcaVeiculo, though both concern MarcaValue. Code reading
            // ParamName sees these strings.
            if (pMarcaVeiculo.MarcaValue == null)
                throw new ArgumentNullException("Designacao", "Não foi instanciada a property");

            // Example: "" has length 0 and throws below, while "A" has length 1 and returns true.
            bool IsValid = (pMarcaVeiculo.MarcaValue.Length > 0);

            if (!IsValid)
                throw new ArgumentException("Preenchimento Necessário!", "MarcaVeiculo");

            return IsValid;
        }

        #endregion
    }
}
