/*
 * Wraps a modem entity for the business layer. It adds modem-specific IMEI, baudrate and handler
 * checks on top of the shared communication-device validation and forwards persistence and queries
 * to a DALModem bound to the same entity. The modem checks throw on bad data rather than returning
 * false. Insert, Update and InsertWithCards validate first. Delete and the lookup methods call the
 * DAL directly. Each DAL-facing method converts DBMessage into a localized DBException, and logs
 * and rethrows any other exception, so validation exceptions reach the caller after being logged.
 */
namespace SRBL.Dispositivos
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using SRODL.ClassDefinition.Cartoes;
    using SRODL.ClassDefinition.Dispositivos;
    using SRODL.ClassDefinition.Provas;
    using SRODL.Exceptions.DAL;
    using SRODL.Exceptions.DAL.Definition;
    using SRODL.Interfaces;
    using SRODL.Interfaces.Dispositivos;
    using SRDAL.Dispositivos;
    using SafetyRally.Logger;
    using SRDAL.Utils;
    using SRDAL.ConnectionHelper;

    public class BLModem : IBLModem
    {
        /// <summary>
        /// This is the modem that Validate inspects and dbObj persists. The constructors and the
        /// Modem setter keep dbObj bound to it.
        /// </summary>
        private IModem pModem;

        /// <summary>
        /// Written by each IsValid read and overwritten on every read.
        /// </summary>
        private bool isValid;

        // Database Object
        private IDALModem dbObj;

        // Logging Object
        private ISRLog log;

        /// <summary>
        /// Builds the localized text for DBMessage error codes; it is created with the shared
        /// logger in the parameterless constructor.
        /// </summary>
        private IDALMensagemErro ErrorHelper;

        // Properties
        public IModem Modem
        {
            get { return this.pModem; }
            // Assigning Modem also rebuilds dbObj so the DAL targets the new modem; it does not
            // run validation.
            set { this.pModem = value; dbObj = new DALModem(this.pModem); }
        }

        #region Constructors
        /// <summary>
        /// The chained this() creates the logger and ErrorHelper first, which is why the null check
        /// can log. A null modem is kept, and Validate will then fail when it reads pModem.IMEI.
        /// </summary>
        public BLModem(IModem pmodem)
            : this()
        {
            if (pmodem == null)
            {
                log.Info("IModem null");
            }

            this.pModem = pmodem;

            // Replaces the dbObj built by this(), which was bound to the still-null field.
            dbObj = new DALModem(this.pModem);

            if (dbObj == null)
            {
                log.Error("DALModem null");
            }
        }

        /// <summary>
        /// With this constructor pModem stays null and dbObj is bound to null. Setting Modem later
        /// rebuilds dbObj.
        /// </summary>
        public BLModem()
        {
            // Set before anything else because each following step logs through it.
            this.log = SRLogManager.GetCommonLogger();
            this.log.Debug("Initializing BLModem");

            this.dbObj = new DALModem(this.pModem);

            if (dbObj == null)
            {
                log.Error("DALModem null");
            }

            // Created after the logger because MensagemErro is given that logger.
            this.ErrorHelper = new MensagemErro(log);
        }
        #endregion

        #region IBLStructure Members

        public bool IsValid
        {
            get
            {
                // Validate runs again on every read, so a modem changed after construction is
                // rechecked and any validation exception propagates from this getter.
                this.isValid = Validate();

                return this.isValid;
            }
        }

        public bool Validate()
        {
            // A new base validator is built on each call, and only its result can make Validate
            // return false.
            IBLDispositivoComunicacao blm = new BLDispositivoComunicacao(pModem);


            // The && chain short-circuits, so the modem checks run only when the base check
            // passes, and in this order. Each modem check either returns true or throws, so
            // Validate returns false only when blm.IsValid is false. For example, a modem that
            // passes the base check but has a 10-character IMEI throws from ValidaIMEI, and
            // ValidaBaudrate never runs.
            return blm.IsValid && ValidaIMEI() && ValidaBaudrate() && ValidaHandler();
        }

        public void Insert()
        {
            try
            {
                this.log.Debug("Inserting Modem");

                // Validation exceptions are thrown inside this try, so the general catch logs them
                // before rethrowing.
                if (this.Validate())
                {
                    this.log.Debug("Modem valid");

                    // Reached only when Validate returned true.
                    dbObj.Insert();

                    this.log.Debug("Modem inserted");
                }
                else
                {
                    this.log.Debug("Modem invalid");
                }
            }
            catch (DBMessage ex)
            {
                // Database errors are not logged here; the caller gets a DBException carrying only
                // the translated description.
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
                this.log.Debug("DeletingModem");

                // Delete skips validation and removes whatever modem dbObj is bound to.
                dbObj.Delete();

                this.log.Debug("Modem deleted");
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
                this.log.Debug("Updating Modem");

                if (this.Validate())
                {
                    this.log.Debug("Modem valid");

                    // Update follows the same rules as Insert: it writes nothing and raises
                    // nothing when the base check is false, and throws when a modem check fails.
                    dbObj.Update();

                    this.log.Debug("Modem updated");
                }
                else
                {
                    this.log.Debug("Modem invalid");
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
            this.log.Debug("Listing Modems");

            ArrayList modems = null;

            try
            {
                modems = dbObj.GetAllObjects();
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

            return modems;
        }
        #endregion

        #region Valida *



        /// <summary>
        /// Valida o IMEI do modem 
        /// </summary>
        protected bool ValidaIMEI()
        {
            // Null and empty IMEI raise separate exceptions, so the message tells which case
            // occurred.
            if (pModem.IMEI == null)
            {
                throw new ArgumentNullException("IMEI", "Não foi instanciada a property");
            }

            bool retorno = pModem.IMEI.Length > 0;

            if (retorno == false)
            {
                throw new ArgumentException("Preenchimento necessário!", "IMEI");
            }

            // Only the length is checked, so any 15 characters pass, digits or not. For example,
            // "12345" is non-empty, reaches this line, fails with length 5 and throws.
            retorno = pModem.IMEI.Length == 15;

            if (retorno == false)
            {
                throw new ArgumentException("Necessários 15 dígitos!", "IMEI");
            }

            // Reached only when the length is exactly 15, so this returns true.
            return retorno;
        }

        /// <summary>
        /// Valida o Baudrate do modem 
        /// </summary>
        protected bool ValidaBaudrate()
        {
            if (pModem.Baudrate == null)
            {
                throw new ArgumentNullException("Baudrate", "Não foi instanciada a property");
            }

            // Baudrate is a string here and is checked only for being non-empty; its value is not
            // parsed or range-checked.
            bool retorno = pModem.Baudrate.Length > 0;

            if (retorno == false)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Baudrate");
            }

            return retorno;
        }

        /// <summary>
        /// Valida o Handler do modem 
        /// </summary>
        protected bool ValidaHandler()
        {
            bool retorno = true;

            // Int32.MinValue marks an unset Handler and is reported as ArgumentNullException even
            // though Handler is an integer. Any other value passes, including zero and negative
            // numbers.
            if (pModem.Handler.Equals(Int32.MinValue))
            {
                throw new ArgumentNullException("Handler", "Não foi instanciada a property");
            }

            return retorno;
        }


        #endregion


        #region IBLModem Members


        public IModem GetModemByIMEI(string imei)
        {
            IModem modem = null;

            try
            {
                // The IMEI is passed to the DAL as given; the ValidaIMEI length rule is not
                // applied to lookups.
                modem = this.dbObj.GetModemByIMEI(imei);
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);

                throw;
            }

            return modem;
        }

        public Dictionary<int, int> GetDistinctBaudrates()
        {
            Dictionary<int, int> dic = null;

            try
            {
                // The DAL method's dictionary is returned unchanged; this layer does not interpret
                // its keys or values.
                dic = dbObj.GetArrayDistinctBaudrates();
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);

                throw;
            }

            return dic;
        }

        public Dictionary<string, IModem> GetActiveModems()
        {
            Dictionary<string, IModem> dic = null;

            try
            {
                // The result is keyed by string, as produced by the DAL, and returned unchanged.
                dic = this.dbObj.GetActiveModems();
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

            return dic;
        }

        public IModem GetModemByID(int ModemID)
        {
            IModem modem = null;

            try
            {
                modem = this.dbObj.GetModemByID(ModemID);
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

            return modem;
        }

        public ArrayList GetFreeModems(int ProvaID)
        {
            this.log.Debug("Listing Free Modems");

            ArrayList modems = null;

            try
            {
                // ProvaID goes to the DAL unchanged, and no validation of pModem is involved.
                modems = this.dbObj.GetFreeModems(ProvaID);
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

            return modems;
        }

        public void InsertWithCards(List<ICartaoGrupo> cartoes)
        {
            try
            {
                this.log.Debug("Inserting Modem with cards");

                if (this.Validate())
                {
                    this.log.Debug("Modem is valid");

                    // The cards go to the DAL unchanged; only the modem itself is validated.
                    dbObj.InsertWithCards(cartoes);

                    this.log.Debug("Modem inserted");
                }
                else
                {
                    this.log.Debug("Modem invalid");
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

        public Dictionary<int, IConfigModem> GetProvaModems(int provaID)
        {
            this.log.Debug("Listing Prova Modems");

            Dictionary<int, IConfigModem> listResults = new Dictionary<int, IConfigModem>();

            try
            {
                // The DAL's result is returned as it comes back.
                listResults = dbObj.GetProvaModems(provaID);
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);

                throw;
            }

            return listResults;
        }

        public ArrayList GetModemsNotInProva(int provaID)
        {
            // Int32.MinValue stands for "no modem ID" and selects the one-argument DAL query in
            // the overload below.
            return GetModemsNotInProva(provaID, Int32.MinValue);
        }

        public ArrayList GetModemsNotInProva(int provaID, int modemID)
        {
            this.log.Debug("Listing Modems NotInProva");

            ArrayList modems = null;

            try
            {
                // For example, GetModemsNotInProva(4) arrives with Int32.MinValue and calls the
                // one-argument DAL query, while GetModemsNotInProva(4, 9) calls the two-argument
                // query with modem ID 9.
                if (modemID == Int32.MinValue)
                {
                    modems = this.dbObj.GetModemsNotInProva(provaID);
                }
                else
                {
                    modems = this.dbObj.GetModemsNotInProva(provaID, modemID);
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

            return modems;
        }
        #endregion
    }
}
