/*
 * Forwards business-layer calls for Rota records to a DALRota object bound to the current Rota,
 * and turns data-layer errors into descriptive exceptions. Assigning the Rota property, or passing
 * a Rota to the constructor, replaces that DAL object, so Insert, Update and Delete act on
 * whichever Rota was set last. Each DAL call sits in the same guard: a DBMessage becomes a
 * DBException carrying a description looked up by error code and the connection manager's
 * Nacionality, and any other exception is logged and rethrown unchanged. Insert and Update consult
 * Validate first; Delete, the queries and BulkInsert call the DAL directly.
 */
using System;
using System.Collections;
using SRODL;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;
using SRDAL.ConnectionHelper;
using SRODL.Exceptions.BL;
using SRODL.Exceptions.DAL;
using log4net;
using SafetyRally.Logger;
using SRDAL.Utils;
using SRODL.Interfaces;

namespace SRBL.Rotas
{
	public class BLRota : IBLRota, IBLStructure
	{
		/// <summary>
		/// Current Rota; dbObj is built from it, so the two are changed together, as the setter
		/// below does.
		/// </summary>
		private IRota pRota;
		private bool isValid;
		public SRODL.ClassDefinition.Rotas.IRota Rota
		{
			get
			{
				return this.pRota;
			}
			set
			{
				this.pRota = value;
				this.dbObj = new SRDAL.Rotas.DALRota(this.pRota);
			}
		}

		/// <summary>
		/// Each read reruns Validate and stores the result in isValid before returning it.
		/// </summary>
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
		/// DAL object every operation goes through; it is replaced whenever the Rota changes.
		/// </summary>
		private IDALRota dbObj;
		ISRLog log;
		private IDALMensagemErro ErrorHelper;
		/// <summary>
		/// The chained this() runs first and creates log and ErrorHelper, which this body and every
		/// method need before they run.
		/// </summary>
		public BLRota(SRODL.ClassDefinition.Rotas.IRota pRot):this()
		{
            // A null Rota is only logged at Info level and is still accepted, so the DAL object is
            // then built from null.
            if (pRot == null) log.Info("IRota null");
			this.pRota = pRot;
			// This replaces the DAL object built by this() with one bound to pRot. The Rota setter
			// rebuilds it in the same way.
			this.dbObj = new SRDAL.Rotas.DALRota(this.pRota);
            if (dbObj == null) log.Error("DALRota null");            
		}

		public BLRota()
		{
            log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLROta");

            // pRota is still null here, so this DAL object is bound to no route until a
            // constructor that takes one, or the Rota setter, rebuilds it.
            this.dbObj = new SRDAL.Rotas.DALRota(this.pRota);
            if (dbObj == null) log.Error("DALRota null");

            // ErrorHelper shares the class logger and turns DAL error codes into descriptions for
            // the catch blocks below.
            ErrorHelper = new MensagemErro(log);
		}

		public void Insert()
		{
            try
            {
                log.Debug("Inserting Rota");
                // Only a passing Validate leads to the DAL write; otherwise the call logs at Debug
                // level and returns without an exception.
                if (this.Validate())
                {
                    log.Debug("Rota valid");
                    this.dbObj.Insert();
                    log.Debug("Rota inserted");
                }
                else
                {
                    log.Debug("Rota invalid");
                }                                
            }
            catch (DBMessage ex)
            {
                // The DBException thrown here escapes this try, because a sibling catch clause
                // never handles an exception thrown from another catch, so DAL error codes are not
                // logged by this class.
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
			catch(Exception ex)			
			{
                log.Error(ex.Message, ex);
                // The bare throw keeps the original stack trace after logging.
                throw;
			}            
		}

		/// <summary>
		/// Delete skips Validate and acts on whatever Rota dbObj is bound to, so the Rota has to be
		/// set first.
		/// </summary>
		public void Delete()
		{
            try
            {
                log.Debug("Deleting Rota");
                this.dbObj.Delete();
                log.Debug("Rota deleted");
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
		}

		public void Update()
		{
            try
            {
                log.Debug("Updating Rota");
                if (this.Validate())
                {
                    log.Debug("Rota valid");
                    this.dbObj.Update();
                    log.Debug("Rota updated");
                }
                else
                {
                    log.Debug("Rota invalid");
                }                               
            }
            catch (DBMessage ex)
            {
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch(Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }            
		}

		/// <summary>
		/// objs starts null but is only returned after the DAL call succeeds, so the caller gets
		/// exactly what the DAL returned.
		/// </summary>
		public ArrayList GetAllObjects()
		{
            log.Debug("Listing Rota");
			ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetAllObjects();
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
			return objs;
		}

		public ArrayList GetRotaMainByProvaID(Int32 ProvaID, Int32 EtapaID)
		{
            log.Debug("Listing Rota");
			ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetRotaMainByProvaID(ProvaID, EtapaID);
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
			return objs;
		}

        /// <summary>
        /// posIni and posFim go to the DAL as given, with no range check here; posIni greater than
        /// posFim is passed through unchanged.
        /// </summary>
        public ArrayList GetRotaMainByPosicoesZona(Int32 ProvaID, Int32 EtapaID, Int32 posIni, Int32 posFim)
		{
            log.Debug("Listing Rota");
			ArrayList objs = null;
            try
            {
                objs = this.dbObj.GetRotaMainByPosicoesZona(ProvaID, EtapaID, posIni, posFim);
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
			return objs;
		}

        /// <summary>
        /// Records come from objs rather than from the Rota property, and no Validate call is made.
        /// </summary>
        public void BulkInsert(int ProvaID, int EtapaID, ArrayList objs)
        {
            log.Debug("BulkInsert Rota");
            try
            {
                this.dbObj.BulkInsert(ProvaID, EtapaID, objs);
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
        }
	}
}
