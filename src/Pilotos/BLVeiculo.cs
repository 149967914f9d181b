/*
 * Wraps one IVeiculo entity in business-layer operations that hand insert, delete, update, listing
 * and lookups to a DALVeiculo built around that entity. Insert and Update first run Validate,
 * which needs Categoria and Marca both set and positive, treating int.MinValue as unset. It throws
 * rather than returning false, and that exception is logged and rethrown. GetVeiculosNotInProva
 * also reads int.MinValue as no vehicle ID and chooses the DAL overload from it. A DBMessage from
 * the DAL becomes a DBException with a description found by error code.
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
    public class BLVeiculo : IBLVeiculo, IBLStructure
    {
        /// <summary>
        /// The entity whose Categoria and Marca are checked. It is null until the other constructor
        /// or the Veiculo setter assigns it, and validation would then throw a
        /// NullReferenceException.
        /// </summary>
        private IVeiculo pVeiculo;
        private bool isValid;
        private IDALVeiculo dbObj;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

        public IVeiculo Veiculo
        {
            get { return pVeiculo; }
            // Building a new dbObj here moves later Insert, Update and Delete onto the newly
            // assigned vehicle.
            set { pVeiculo = value; dbObj = new DALVeiculo(pVeiculo); }
        }

        /// <summary>
        /// this() runs first and sets log, so the null check can log; dbObj is then built again
        /// around pVei.
        /// </summary>
        public BLVeiculo(IVeiculo pVei) : this()
        {
            if (pVei == null)
                log.Info("IVeiculo null");
            pVeiculo = pVei;

            dbObj = new DALVeiculo(pVeiculo);
            if (dbObj == null)
                log.Error("DALVeiculo null");
        } 

        /// <summary>
        /// At this point pVeiculo is still null, so dbObj is bound to no vehicle. Only the lookup
        /// and listing methods fit this instance unless the other constructor is used or Veiculo is set.
        /// </summary>
        public BLVeiculo()
        {
            log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLVeiculo");

            dbObj = new DALVeiculo(pVeiculo);
            if (dbObj == null)
                log.Error("DALVeiculo null");

            // Created after dbObj from the same logger. Every DBMessage catch below needs it to
            // build the DBException text.
            ErrorHelper = new MensagemErro(log);
        }
        #region Validation and Database Procedures

        //This Proc. Validates the particular object and sets the isValid property
        //flag accordingly
        public bool IsValid
        {
            get
            {
                // Because Validate throws on an unset or non-positive field, reading IsValid can
                // throw instead of returning false.
                isValid = this.Validate();
                return isValid;
            }
        }

        //This procedure validates the object
        public bool Validate()
        {
            // The && runs ValidaMarca only once ValidaCategoria has returned true. Each check
            // returns true or throws, so a vehicle missing both fields reports Categoria.
            return ValidaCategoria() && ValidaMarca();
        }

        //This procedure inserts a object to Database
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Veiculo");
                // An argument exception from Validate is caught by the catch (Exception) below,
                // logged and rethrown, and nothing is inserted.
                if (this.Validate())
                {
                    log.Debug("Veiculo valid");
                    dbObj.Insert();
                    log.Debug("Veiculo inserted");
                }
                else
                {
                    log.Debug("Veiculo invalid");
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
                //GENERATED FROM DALVeiculo

                log.Debug("Deleting Veiculo");

                // Delete runs without Validate, so an unset Categoria or Marca does not block it.
                dbObj.Delete();

                log.Debug("Veiculo deleted");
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
                //GENERATED FROM DALVeiculo
                log.Debug("Updating Veiculo");

                if (this.Validate())
                {
                    log.Debug("Veiculo valid");

                    dbObj.Update();

                    log.Debug("Veiculo updated");
                }
                else
                {
                    log.Debug("Veiculo invalid");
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
            log.Debug("Listing Veiculos");
            ArrayList arrayDADOS = null;
            try
            {
                //IF WE RUN INTO ANY PROBLEM, EXCEPTION WILL BE 
                //GENERATED FROM THE DALVeiculo component.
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

        protected bool ValidaCategoria()
        {
            // int.MinValue counts as unset and raises an ArgumentNullException. Any other value of
            // 0 or below raises an ArgumentException. Example: 0 is not int.MinValue but fails 0 >
            // 0, so it throws for Categoria, while 3 passes.
            if (pVeiculo.Categoria == int.MinValue)
                throw new ArgumentNullException("Categoria", "Não foi instanciada a property");

            bool IsValid = (pVeiculo.Categoria > 0);

            if (!IsValid)
                throw new ArgumentException("Preenchimento necessário!", "Categoria");

            return IsValid;
        }

        protected bool ValidaMarca()
        {
            // Same rule as Categoria. Example: -1 is not int.MinValue but fails -1 > 0, so it
            // throws an ArgumentException for Marca.
            if (pVeiculo.Marca == int.MinValue)
                throw new ArgumentNullException("Marca", "Não foi instanciada a property");

            bool IsValid = (pVeiculo.Marca > 0);

            if (!IsValid)
                throw new ArgumentException("Preenchimento Necessário!", "Marca");

            return IsValid;

        }

        #endregion


        #region Specific methods for structure

        //This function returns Veiculo data as an object identified by veiculoID
        public IVeiculo GetVeiculoByID(int veiculoID)
        {
            log.Debug("Listing GetVeiculoByID");
            IVeiculo veiculo = null;

            try
            {
                // veiculoID is passed to the DAL as received, with no range check here.
                veiculo = dbObj.GetVeiculoByID(veiculoID);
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

            return veiculo;
        }

        public ArrayList GetVeiculosNotInProva(int provaID)
        {
            // int.MinValue is the value the overload below reads as no vehicle ID, so this call
            // reaches the one-argument DAL method.
            return this.GetVeiculosNotInProva(provaID, int.MinValue);
        }

        public ArrayList GetVeiculosNotInProva(int provaID, int veiculoID)
        {
            log.Debug("Listing GetVeiculosNotInProva");
            ArrayList arrayResults = null;
            try
            {
                // Example: (7, int.MinValue) calls dbObj.GetVeiculosNotInProva(7), and (7, 12)
                // calls dbObj.GetVeiculosNotInProva(7, 12). int.MinValue itself can never reach
                // the DAL as a vehicle ID.
                if (veiculoID == int.MinValue)
                {
                    arrayResults = dbObj.GetVeiculosNotInProva(provaID);
                }
                else
                {
                    arrayResults = dbObj.GetVeiculosNotInProva(provaID, veiculoID);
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

            return arrayResults;
        }


        #endregion
    }
}
