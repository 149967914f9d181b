/*
 * Wraps a safety box entity for the business layer. Validation combines the shared
 * communication-device check with non-empty Password and UnitID rules. Persistence and queries go
 * to a DALSafetyBox bound to the same entity. Insert, Update, InsertWithCards and UpdateWithCards
 * validate before writing and skip the write when the base check fails, while Delete and the
 * lookups call the DAL directly. Each DAL-facing method turns a DBMessage into a DBException with
 * a description localized by the connection's Nacionality, and logs and rethrows every other
 * exception, including the ones the Password and UnitID checks throw.
 */
namespace SRBL.Dispositivos
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using SRODL.ClassDefinition.Cartoes;
    using SRODL.ClassDefinition.Dispositivos;
    using SRODL.Exceptions.DAL;
    using SRODL.Exceptions.DAL.Definition;
    using SRODL.Interfaces;
    using SRODL.Interfaces.Dispositivos;
    using SRDAL.Dispositivos;
    using SafetyRally.Logger;
    using SRDAL.ConnectionHelper;
    using SRDAL.Utils;



    public class BLSafetyBox : IBLSafetyBox
    {
        /// <summary>
        /// The safety box that Validate checks and dbObj persists. The constructors and the
        /// SafetyBox setter rebind dbObj whenever it changes.
        /// </summary>
        private ISafetyBox psafety;

        /// <summary>
        /// Updated on every IsValid read.
        /// </summary>
        private bool isValid;

        // Database Object
        private IDALSafetyBox dbObj;

        // Logging Object
        private ISRLog log;

        /// <summary>
        /// Translates DBMessage error codes into descriptions; created with the logger in the
        /// parameterless constructor.
        /// </summary>
        private IDALMensagemErro ErrorHelper;

        // Properties
        public ISafetyBox SafetyBox
        {
            get { return this.psafety; }
            // Rebuilding dbObj keeps the DAL on the entity just assigned; no validation happens
            // here.
            set { this.psafety = value; dbObj = new DALSafetyBox(this.psafety); }
        }

        #region Constructors
        /// <summary>
        /// this() runs first, so log and ErrorHelper are ready. A null argument is logged and then
        /// stored anyway, so a later Validate fails when it dereferences psafety.
        /// </summary>
        public BLSafetyBox(ISafetyBox psft)
            : this()
        {
            if (psft == null)
            {
                log.Info("ISafetyBox null");
            }

            this.psafety = psft;

            // Replaces the dbObj that this() built against the then-null field.
            dbObj = new DALSafetyBox(this.psafety);


            if (dbObj == null)
            {
                log.Error("DALSafetyBox null");
            }
        }

        /// <summary>
        /// This constructor leaves psafety and dbObj's target null. Assigning SafetyBox later
        /// rebinds dbObj.
        /// </summary>
        public BLSafetyBox()
        {
            // Must precede the other steps, which all log through it.
            this.log = SRLogManager.GetCommonLogger();
            this.log.Debug("Initializing BLSafetyBox");

            this.dbObj = new DALSafetyBox(this.psafety);

            if (dbObj == null)
            {
                log.Error("DALSafetyBox null");
            }

            // Built after the logger because MensagemErro is given that logger.
            this.ErrorHelper = new MensagemErro(log);
        }
        #endregion

        #region IBLStructure Members

        public bool IsValid
        {
            get
            {
                // Validate runs on every read, so exceptions from the Password and UnitID checks
                // surface from this getter.
                this.isValid = Validate();

                return this.isValid;
            }
        }

        public bool Validate()
        {
            // A new base validator is built on each call around the current entity.
            IBLDispositivoComunicacao blm = new BLDispositivoComunicacao(psafety);

            // Short-circuit order matters: Password and UnitID are checked only if the base check
            // passes, and UnitID only if Password passes. Both checks return true or throw, so a
            // false result always comes from blm.IsValid.
            return blm.IsValid && ValidaPassword() && ValidaUnitID();
        }

        public void Insert()
        {
            try
            {
                this.log.Debug("InsertingSafetyBox");

                // A false result just logs and returns; thrown validation errors land in the
                // general catch, which logs and rethrows them.
                if (this.Validate())
                {
                    this.log.Debug("SafetyBox valid");

                    dbObj.Insert();

                    this.log.Debug("SafetyBox inserted");
                }
                else
                {
                    this.log.Debug("SafetyBox invalid");
                }
            }
            catch (DBMessage ex)
            {
                // The DBMessage is not logged here, and the new DBException receives only the
                // translated description.
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                // The bare throw keeps the original stack trace.
                throw;
            }
        }

        public void Delete()
        {
            try
            {
                this.log.Debug("DeletingSafetyBox");

                // No validation is done before deleting.
                dbObj.Delete();

                this.log.Debug("SafetyBox deleted");
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                throw;
            }
        }

        public void Update()
        {
            try
            {
                this.log.Debug("Updating SafetyBox");

                if (this.Validate())
                {
                    this.log.Debug("SafetyBox valid");

                    // Reached only when Validate returned true; otherwise nothing is written and
                    // nothing is thrown.
                    dbObj.Update();

                    this.log.Debug("SafetyBox updated");
                }
                else
                {
                    this.log.Debug("SafetyBox invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                throw;
            }
        }

        public ArrayList GetAllObjects()
        {
            this.log.Debug("Listing SafetyBox");

            ArrayList safetyBoxes = null;

            try
            {
                // The DAL's list is returned unchanged.
                safetyBoxes = dbObj.GetAllObjects();
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                throw;
            }

            return safetyBoxes;
        }
        #endregion

        #region Valida *

        /// <summary>
        /// Valida o Password da safetyBox
        /// </summary>
        protected bool ValidaPassword()
        {
            if (psafety.Password == null)
            {
                // Null and empty values raise different exceptions, so callers can tell an unset
                // property from a blank one.
                throw new ArgumentNullException("Password", "Não foi instanciada a property");
            }

            // Only emptiness is checked; for example, a one-character Password passes.
            bool retorno = psafety.Password.Length > 0;

            if (retorno == false)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Password");
            }

            // Reached only when the Password is non-empty, so this always returns true.
            return retorno;
        }

        /// <summary>
        /// Valida o UnitID da SafetyBox
        /// </summary>
        protected bool ValidaUnitID()
        {
            if (psafety.UnitID == null)
            {
                throw new ArgumentNullException("UnitID", "Não foi instanciada a property");
            }

            // Same rule as Password: any non-empty UnitID passes, with no format or length check.
            bool retorno = psafety.UnitID.Length > 0;

            if (retorno == false)
            {
                throw new ArgumentException("Preenchimento Necessário!", "UnitID");
            }

            return retorno;
        }


        #endregion


        #region IBLSafetyBox Members


        public ISafetyBox GetSafetyBoxByID(int safetyBoxID)
        {
            this.log.Debug("Listing GetSafetyBoxByID");

            ISafetyBox safetyBox = null;

            try
            {
                // The ID goes to the DAL unchecked, and its result is returned as is.
                safetyBox = dbObj.GetSafetyBoxByID(safetyBoxID);
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                throw;
            }

            return safetyBox;
        }


        public void InsertWithCards(List<ICartaoGrupo> cartoes)
        {
            try
            {
                this.log.Debug("Inserting SafetyBox with cards");

                if (this.Validate())
                {
                    this.log.Debug("SafetyBox is valid");

                    // Only the safety box is validated; the card list reaches the DAL unchanged.
                    dbObj.InsertWithCards(cartoes);

                    this.log.Debug("SafetyBox inserted");
                }
                else
                {
                    this.log.Debug("SafetyBox invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                throw;
            }
        }

        public ArrayList GetSafetyBoxNotInProva(int provaID)
        {
            // Int32.MinValue means "no safety box ID" and makes the overload below use the
            // one-argument DAL query.
            return GetSafetyBoxNotInProva(provaID, Int32.MinValue);
        }

        public ArrayList GetSafetyBoxNotInProva(int provaID, int safetyBoxID)
        {
            this.log.Debug("Listing GetSafetyBoxNotInProva");

            ArrayList safetyBoxes = null;

            try
            {
                // For example, GetSafetyBoxNotInProva(2) arrives with Int32.MinValue and calls the
                // one-argument DAL query, while GetSafetyBoxNotInProva(2, 5) calls the
                // two-argument query with ID 5. An actual ID of Int32.MinValue would be treated as
                // no ID.
                if (safetyBoxID == Int32.MinValue)
                {
                    safetyBoxes = dbObj.GetSafetyBoxNotInProva(provaID);
                }
                else
                {
                    safetyBoxes = dbObj.GetSafetyBoxNotInProva(provaID, safetyBoxID);
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                throw;
            }

            return safetyBoxes;
        }

        public void UpdateWithCards(List<ICartaoGrupo> cartoes)
        {
            try
            {
                this.log.Debug("Updating SafetyBox with cards");

                if (this.Validate())
                {
                    this.log.Debug("SafetyBox is valid");

                    // UpdateWithCards shares the Insert rules: it writes only after a passing
                    // Validate, and the cards themselves are not checked here.
                    dbObj.UpdateWithCards(cartoes);

                    this.log.Debug("SafetyBox updated");
                }
                else
                {
                    this.log.Debug("SafetyBox invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);

                throw;
            }
        }
        #endregion
    }
}
