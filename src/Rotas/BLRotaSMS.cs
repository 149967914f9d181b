/*
 * Wraps four kinds of rally records (routes, their simulated variant, markers and image groups) in
 * business-layer classes that pass each operation to a matching data-layer object. Each class
 * holds the entity it works on and builds its data-layer object from that entity in the
 * constructors and again in the entity property's setter. Insert and Update call Validate before
 * writing, while Delete, the list methods and bulk insert go straight to the data layer. DBMessage
 * errors from the data layer are rethrown as DBException, using a description looked up by error
 * code and the connection's nationality. Any other exception is logged and rethrown unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using SRODL.Exceptions.DAL;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces;
using SRODL.Interfaces.Rotas;

using SRDAL.Rotas;
using SRDAL.Users;
using SRDAL.Utils;

using SafetyRally.Logger;
using SRODL.Enums;

namespace SRBL.Rotas
{
    /// <summary>
    /// Business-layer front for route records. The same constructor, property and error-translation
    /// pattern is repeated in BLMarco, BLGrupoImagem and BLRotaSMSSimul below.
    /// </summary>
    public class BLRotaSMS : IBLRotaSMS
    {
        /// <summary>
        /// The route that Insert, Update and Delete act on. It stays null until it is passed to the
        /// constructor or set through Rota.
        /// </summary>
        private IRotaSMS pRota;
        private bool isValid;

        /// <summary>
        /// Data-layer object bound to pRota. It is rebuilt whenever pRota changes, so it always
        /// matches the route this instance holds.
        /// </summary>
        private IDALRotaSMS dbObj;

        /// <summary>
        /// Shared logger obtained from SRLogManager. It must be assigned before any other member
        /// that logs.
        /// </summary>
        private ISRLog log;
        /// <summary>
        /// Turns data-layer error codes into readable descriptions for the DBException messages
        /// thrown below.
        /// </summary>
        private IDALMensagemErro ErrorHelper;

        /// <summary>
        /// Chains to the parameterless constructor first, so log and ErrorHelper already exist when
        /// the null check below logs.
        /// </summary>
        public BLRotaSMS(IRotaSMS pRot)
            : this()
        {
            // A null route is only logged at Info level and is still stored, so construction goes
            // ahead either way.
            if (pRot == null)
            {
                log.Info("IRotaSMS null");
            }

            this.pRota = pRot;
            // Replaces the data-layer object built with a null route in the chained constructor,
            // binding it to the route just stored.
            dbObj = new DALRotaSMS(pRota);

            if (dbObj == null)
            {
                log.Error("DALRotaSMS null");
            }
        }
        public BLRotaSMS()
        {
            // The logger is assigned first because the next lines and every other member call it.
            log = SRLogManager.GetCommonLogger();

            log.Debug("Initializing BLROtaSMS");
            // pRota is still null here. When the other constructor is used, this dbObj is replaced
            // straight away; otherwise the data layer works with no route object until Rota is set.
            dbObj = new DALRotaSMS(pRota);
            if (dbObj == null)
            {
                log.Error("DALRotaSMS null");
            }
            // Created last, but before any operation can run, so every catch block below can call
            // it.
            ErrorHelper = new MensagemErro(log);
        }
        
        public IRotaSMS Rota
        {
            get { return pRota; }
            // Assigning a route also builds a new data-layer object for it, so later calls act on
            // this route rather than the previous one.
            set { pRota = value; dbObj = new DALRotaSMS(pRota); }
        }
        public bool IsValid
        {
            get
            {
                // Runs Validate on every read and also stores the result in isValid.
                isValid = this.Validate();
                return isValid;
            }
        }

        /// <summary>
        /// Returns true, so Insert and Update always reach the data layer.
        /// </summary>
        public bool Validate()
        {
            return true;
        }
        /// <summary>
        /// Writes the held route through the data layer after Validate passes.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting RotaSMS");
                if (Validate())
                {
                    log.Debug("RotaSMS valid");
                    dbObj.Insert();
                    log.Debug("RotaSMS inserted");
                }
                else
                {
                    log.Debug("RotaSMS invalid");
                }
            }
            catch (DBMessage ex)
            {
                // DBMessage has to be caught before the general Exception clause, or C# rejects
                // the clause as unreachable. The new DBException carries only the looked-up
                // description, and this path writes nothing to the log.
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {

                // Errors other than DBMessage are logged with their message and exception, then
                // rethrown with a bare throw so the original stack trace is kept.
                log.Error(ex.Message, ex);
                throw;
            }
        }
        /// <summary>
        /// Unlike Insert and Update, Delete does not call Validate first.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting RotaSMS");
                dbObj.Delete();
                log.Debug("RotaSMS deleted");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        public void Update()
        {
            try
            {
                log.Debug("Updating RotaSMS");
                if (Validate())
                {
                    log.Debug("RotaSMS valid");
                    dbObj.Update();
                    log.Debug("RotaSMS updated");
                }
                else
                {
                    log.Debug("RotaSMS invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        /// <summary>
        /// Returns whatever list the data layer produces. The null it starts with is only a
        /// placeholder, because the call either assigns a result or throws.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing RotaSMS");
            ArrayList objs = null;
            try
            {

                objs = dbObj.GetAllObjects();
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return objs;
        }


        /// <summary>
        /// Takes a race, a stage and a participation state and returns the data layer's dictionary
        /// of routes keyed by Int32.
        /// </summary>
        public Dictionary<Int32, IRotaSMS> ObterUltimasPosicoes(int provaID, int etapaID, EstadoParticipacaoEnum estado)
        {
            log.Debug("Listing UltimasPosicoes");
            // This empty dictionary is overwritten by the data layer's result, null included, and
            // is never returned on the error paths because they throw.
            Dictionary<Int32, IRotaSMS> objs = new Dictionary<Int32, IRotaSMS>();
            try
            {

                objs = dbObj.ObterUltimasPosicoes(provaID, etapaID, estado);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return objs;
        }
        /// <summary>
        /// Lists routes filtered by race and stage, passing both IDs through unchanged.
        /// </summary>
        public ArrayList GetByProvaEtapaID(Int32 provaID, Int32 etapaID)
        {
            log.Debug("Listing GetByProvaEtapaID");
            ArrayList objs = null;
            try
            {

                objs = dbObj.GetByProvaEtapaID(provaID, etapaID);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return objs;
        }
    }

    /// <summary>
    /// Business-layer front for marker records, with the same constructor, property and error
    /// handling as BLRotaSMS plus lookup and bulk-insert calls.
    /// </summary>
    public class BLMarco : IBLMarco
    {
        private IMarco pMarco;
        private bool isValid;

        private IDALMarco dbObj;

        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

        /// <summary>
        /// Chains to the parameterless constructor for the logger and error helper, then rebinds
        /// the data layer to the marker passed in. The Info text logged on null is the same one the
        /// route class uses.
        /// </summary>
        public BLMarco(IMarco pMar)
            : this()
        {
            if (pMar == null)
            {
                log.Info("IRotaSMS null");
            }

            this.pMarco = pMar;
            dbObj = new DALMarco(pMarco);

            if (dbObj == null)
            {
                log.Error("DALMarco null");
            }
        }
        public BLMarco()
        {
            log = SRLogManager.GetCommonLogger();

            log.Debug("Initializing BLMarco");
            // pMarco is still null at this point, so this data-layer object has no marker until
            // the other constructor or the Marco setter replaces it.
            dbObj = new DALMarco(pMarco);
            if (dbObj == null)
            {
                log.Error("DALMarco null");
            }
            ErrorHelper = new MensagemErro(log);
        }

        public IMarco Marco
        {
            get { return pMarco; }
            // Setting a marker rebuilds the data-layer object around it, just as the Rota setter
            // does.
            set { pMarco = value; dbObj = new DALMarco(pMarco); }
        }
        public bool IsValid
        {
            get
            {
                isValid = this.Validate();
                return isValid;
            }
        }

        public bool Validate()
        {
            return true;
        }
        /// <summary>
        /// Validate returns true, so every call reaches dbObj.Insert. A DBMessage becomes a
        /// DBException and other errors are logged and rethrown.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting Marco");
                if (Validate())
                {
                    log.Debug("Marco valid");
                    dbObj.Insert();
                    log.Debug("Marco inserted");
                }
                else
                {
                    log.Debug("Marco invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        /// <summary>
        /// Calls the data layer's Delete without validating first.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting Marco");
                dbObj.Delete();
                log.Debug("Marco deleted");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode,SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        public void Update()
        {
            try
            {
                log.Debug("Updating Marco");
                if (Validate())
                {
                    log.Debug("Marco valid");
                    dbObj.Update();
                    log.Debug("Marco updated");
                }
                else
                {
                    log.Debug("Marco invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing Marco");
            ArrayList objs = null;
            try
            {

                objs = dbObj.GetAllObjects();
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return objs;
        }

        /// <summary>
        /// Despite its name, this passes both the race ID and the stage ID to the data layer, which
        /// returns a list.
        /// </summary>
        public ArrayList GetMarcosByProvaID(Int32 ProvaID, Int32 EtapaID)
        {
            log.Debug("Listing GetMarcosByProvaID");
            ArrayList objs = null;
            try
            {

                objs = dbObj.GetMarcosByProvaID(ProvaID, EtapaID);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return objs;
        }

        /// <summary>
        /// Returns the single marker the data layer finds for this race, stage and marker ID. The
        /// null initial value only stands until the call assigns or throws. It logs the same debug
        /// text as GetMarcosByProvaID.
        /// </summary>
        public IMarco GetMarcosByProvaIDAndMarcoID(Int32 ProvaID, Int32 EtapaID, Int32 marcoID)
        {
            log.Debug("Listing GetMarcosByProvaID");
            IMarco obj = null;
            try
            {

                obj = dbObj.GetMarcosByProvaIDAndMarcoID(ProvaID, EtapaID,marcoID);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return obj;
        }


        /// <summary>
        /// Hands the whole list, with the race and stage IDs, to the data layer in one call. It
        /// does not use the held marker or Validate, and the list is passed on as given.
        /// </summary>
        public void BulkInsert(Int32 ProvaID, Int32 EtapaID, ArrayList objs)
        {
            log.Debug("BulkInsert Marco");
            try
            {

                dbObj.BulkInsert(ProvaID, EtapaID,objs);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
    }

    /// <summary>
    /// Business-layer front for image-group records, following the same pattern with a lookup by
    /// group ID added.
    /// </summary>
    public class BLGrupoImagem : IBLGrupoImagem
    {
        private IGrupoImagem pGrupoImagem;
        private bool isValid;

        private IDALGrupoImagem dbObj;

        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

        /// <summary>
        /// Stores the group and rebinds the data layer to it after the chained constructor has set
        /// up logging. A null group is logged with the route class's message text and still stored.
        /// </summary>
        public BLGrupoImagem(IGrupoImagem pGrupoIm)
            : this()
        {
            if (pGrupoIm == null)
            {
                log.Info("IRotaSMS null");
            }

            this.pGrupoImagem = pGrupoIm;
            dbObj = new DALGrupoImagem(pGrupoImagem);

            if (dbObj == null)
            {
                log.Error("DALGrupoImagem null");
            }
        }
        public BLGrupoImagem()
        {
            log = SRLogManager.GetCommonLogger();

            log.Debug("Initializing BLGrupoImagem");
            // Built with a null group here. The other constructor and the GrupoImagem setter
            // replace it with one bound to a real group.
            dbObj = new DALGrupoImagem(pGrupoImagem);
            if (dbObj == null)
            {
                log.Error("DALGrupoImagem null");
            }
            ErrorHelper = new MensagemErro(log);
        }

        public IGrupoImagem GrupoImagem
        {
            get { return pGrupoImagem; }
            // Each assignment builds a fresh data-layer object for the new group.
            set { pGrupoImagem = value; dbObj = new DALGrupoImagem(pGrupoImagem); }
        }
        public bool IsValid
        {
            get
            {
                isValid = this.Validate();
                return isValid;
            }
        }

        public bool Validate()
        {
            return true;
        }
        /// <summary>
        /// Goes through Validate before writing, then applies the same DBMessage-to-DBException
        /// translation as the other classes.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting GrupoImagem");
                if (Validate())
                {
                    log.Debug("GrupoImagem valid");
                    dbObj.Insert();
                    log.Debug("GrupoImagem inserted");
                }
                else
                {
                    log.Debug("GrupoImagem invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        /// <summary>
        /// Deletes through the data layer without a Validate check.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting GrupoImagem");
                dbObj.Delete();
                log.Debug("GrupoImagem deleted");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        public void Update()
        {
            try
            {
                log.Debug("Updating GrupoImagem");
                if (Validate())
                {
                    log.Debug("GrupoImagem valid");
                    dbObj.Update();
                    log.Debug("GrupoImagem updated");
                }
                else
                {
                    log.Debug("GrupoImagem invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing GrupoImagem");
            ArrayList objs = null;
            try
            {

                objs = dbObj.GetAllObjects();
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return objs;
        }

        /// <summary>
        /// Fetches one group by its ID from the data layer. It logs the same debug text as
        /// GetAllObjects.
        /// </summary>
        public IGrupoImagem GetGrupoImagemByID(int grupoImagemID)
        {
            log.Debug("Listing GrupoImagem");
            IGrupoImagem obj = null;
            try
            {

                obj = dbObj.GetGrupoImagemByID(grupoImagemID);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return obj;
        }
    }

    /// <summary>
    /// Same route entity type as BLRotaSMS, but it goes through a separate data layer,
    /// DALRotaSMSSimul.
    /// </summary>
    public class BLRotaSMSSimul : IBLRotaSMSSimul
    {
        private IRotaSMS pRota;
        private bool isValid;

        /// <summary>
        /// Bound to pRota like the route class's data-layer object, but of the simulated route
        /// data-layer type.
        /// </summary>
        private IDALRotaSMSSimul dbObj;

        private ISRLog log;
        private IDALMensagemErro ErrorHelper;

        /// <summary>
        /// Chains to the parameterless constructor, then swaps in a simulated-route data layer
        /// bound to the given route. A null route is only logged.
        /// </summary>
        public BLRotaSMSSimul(IRotaSMS pRot)
            : this()
        {
            if (pRot == null)
            {
                log.Info("IRotaSMS null");
            }

            this.pRota = pRot;
            dbObj = new DALRotaSMSSimul(pRota);

            if (dbObj == null)
            {
                log.Error("DALRotaSMSSimul null");
            }
        }
        public BLRotaSMSSimul()
        {
            log = SRLogManager.GetCommonLogger();

            log.Debug("Initializing BLROtaSMSSimul");
            // pRota is still null here. The other constructor or the Rota setter rebinds the data
            // layer to an actual route.
            dbObj = new DALRotaSMSSimul(pRota);
            if (dbObj == null)
            {
                log.Error("DALRotaSMSSimul null");
            }
            ErrorHelper = new MensagemErro(log);
        }

        public IRotaSMS Rota
        {
            get { return pRota; }
            // Assigning a route rebuilds the simulated data-layer object around it.
            set { pRota = value; dbObj = new DALRotaSMSSimul(pRota); }
        }
        public bool IsValid
        {
            get
            {
                isValid = this.Validate();
                return isValid;
            }
        }

        public bool Validate()
        {
            return true;
        }
        /// <summary>
        /// Validate returns true, so the simulated data layer's Insert is always called.
        /// </summary>
        public void Insert()
        {
            try
            {
                log.Debug("Inserting RotaSMSSimul");
                if (Validate())
                {
                    log.Debug("RotaSMSSimul valid");
                    dbObj.Insert();
                    log.Debug("RotaSMSSimul inserted");
                }
                else
                {
                    log.Debug("RotaSMSSimul invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        /// <summary>
        /// No Validate call before the data layer's Delete.
        /// </summary>
        public void Delete()
        {
            try
            {
                log.Debug("Deleting RotaSMSSimul");
                dbObj.Delete();
                log.Debug("RotaSMSSimul deleted");
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        /// <summary>
        /// Same validate-then-write order as Insert, and the same error translation.
        /// </summary>
        public void Update()
        {
            try
            {
                log.Debug("Updating RotaSMSSimul");
                if (Validate())
                {
                    log.Debug("RotaSMSSimul valid");
                    dbObj.Update();
                    log.Debug("RotaSMSSimul updated");
                }
                else
                {
                    log.Debug("RotaSMSSimul invalid");
                }
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the simulated data layer's list. The null initial value is replaced or the call
        /// throws.
        /// </summary>
        public ArrayList GetAllObjects()
        {
            log.Debug("Listing RotaSMSSimul");
            ArrayList objs = null;
            try
            {

                objs = dbObj.GetAllObjects();
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return objs;
        }


        /// <summary>
        /// Unlike BLRotaSMS.ObterUltimasPosicoes, this takes only a row count, which is passed to
        /// the simulated data layer unchanged.
        /// </summary>
        public Dictionary<Int32, IRotaSMS> ObterUltimasPosicoes(int numRows)
        {
            log.Debug("Listing UltimasPosicoes");
            // Overwritten by the data layer's result, so this empty dictionary is never what the
            // caller gets.
            Dictionary<Int32, IRotaSMS> objs = new Dictionary<Int32, IRotaSMS>();
            try
            {

                objs = dbObj.ObterUltimasPosicoes(numRows);
            }
            catch (DBMessage ex)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return objs;
        }
    }
}
