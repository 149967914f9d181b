/*
 * Wraps one IParticipacaoProva entity and a DALParticipacoesProva constructed from it, rebuilt by
 * the one-argument constructor and by the ParticipacaoProva setter. Validate accepts everything,
 * so Insert and Update always reach the DAL. Update has two forms: the parameterless one passes
 * null to Update(nova), which picks the DAL's parameterless Update for null and the DAL's
 * Update(nova) otherwise. The remaining methods are queries that forward ProvaID, veiculoID,
 * EtapaID, ZonaRadarID or an EstadoParticipacaoEnum to the DAL. Each DAL call turns a DBMessage
 * into a localized DBException and logs and rethrows any other exception.
 */
using System;

using System.Collections;
using SRODL.Interfaces.Provas;	

using SafetyRally.Logger;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces;


namespace SRBL.Provas
{
	/// <summary>
	/// Summary description for Levantar ParticipacaoProva.
	/// </summary>
	public class BLParticipacaoProva: IBLParticipacaoProva
	{
		#region Declaration Section

		#region Private Variables
		
		private IParticipacaoProva	pParticipacao;
		private bool				isValid;
		/// <summary>
		/// Persistence and query object, recreated whenever the entity changes so that it is
		/// constructed with the current entity.
		/// </summary>
		private IDALParticipacaoProva dbObj;
		private ISRLog				log;
		private IDALMensagemErro	ErrorHelper;

		#endregion

		#endregion

		#region Get Set Property Section

		/// <summary>
		/// Property Participacao Prova
		/// </summary>
		public SRODL.ClassDefinition.Provas.IParticipacaoProva ParticipacaoProva
		{
			get 
			{
				return pParticipacao;
			}
			set 
			{
				pParticipacao  = value;
				// Rebuilding here makes later Insert, Update and Delete calls receive the new
				// entity instead of the one the previous DAL was built with.
				dbObj=new SRDAL.Provas.DALParticipacoesProva(pParticipacao);
			}
		}


		#endregion

		#region Constructors

		/// <summary>
		/// Chaining to this() creates log and ErrorHelper before they are used; a null argument is
		/// logged at Info level and stored anyway.
		/// </summary>
		public BLParticipacaoProva(IParticipacaoProva pPart):this()
		{

			if (pPart == null)
				log.Info("IParticipacaoProva null");
			pParticipacao=pPart;
			dbObj=new SRDAL.Provas.DALParticipacoesProva(pParticipacao);
			if (dbObj == null)
				log.Error("DALParticipacoesProva null");
		}
		public BLParticipacaoProva():base() 
		{
			//Initialization logger
			log = SRLogManager.GetCommonLogger();
			log.Debug("Initializing BLParticipacaoProva");

			// pParticipacao is still null at this point, so this DAL has no entity until the
			// setter or the other constructor replaces it.
			dbObj=new SRDAL.Provas.DALParticipacoesProva(pParticipacao);
			if (dbObj == null)
				log.Error("DALParticipacoesProva null");

			ErrorHelper = new SRDAL.Utils.MensagemErro(log);
		}
		#endregion

		#region Interface Implementation
		public bool IsValid 
		{ 
			get	
			{
				isValid = Validate();
				return isValid;
			}
		}

		public bool Validate()
		{
			// Accepts every entity, including a null one, so IsValid yields true and Insert and
			// Update call the DAL unless logging or the DAL itself throws.
			return true;
		}

		public void Insert()
		{
			try
			{
				log.Debug("Inserting ParticipacaoProva");
				if(Validate())
				{
					log.Debug("ParticipacaoProva valid");
					dbObj.Insert();
					log.Debug("ParticipacaoProva inserted");
				}
			else
					log.Debug("Prova invalid");
			}
		catch (SRODL.Exceptions.DAL.DBMessage ex)
		{
			// The DBException is thrown from a catch clause, so the catch (Exception) beside it
			// does not log it.
			throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
		}
		catch (Exception ex)
		{
			log.Error( ex.Message, ex );
			throw;
		}	
	
		}

		public void Delete()
		{
			try
			{
				log.Debug("Deleting ParticipacaoProva");
				// No validation step, consistent with Validate accepting everything.
				dbObj.Delete();
				log.Debug("ParticipacaoProva deleted");
			}
			catch (SRODL.Exceptions.DAL.DBMessage ex)
			{
				throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				log.Error( ex.Message, ex );
				throw;
			}	
	
		}

		public void Update()
		{
            // Passing null selects the branch of Update(nova) that calls the DAL's parameterless
            // Update, so both overloads share one path for logging and error translation.
            this.Update(null);
		}

		public ArrayList GetAllObjects()
		{
			log.Debug("Listing ParticipacaoProva");
			ArrayList	mList = null;
			try
			{
				mList = dbObj.GetAllObjects();
			}
			catch (SRODL.Exceptions.DAL.DBMessage ex)
			{
				throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				log.Error( ex.Message, ex );
				throw;
			}
			return mList;
		}

		#endregion

		#region Stored Procedures
		public ArrayList GetParticipacaoProvaByProvaID(int provaID)
		{
			log.Debug("Listing ParticipacaoProvaByProvaID");
			ArrayList	mList = null;
			try
			{
				// The list comes straight from the DAL; this layer neither filters nor copies it.
				mList = dbObj.GetParticipacaoProvaByProvaID(provaID);
			}
			catch (SRODL.Exceptions.DAL.DBMessage ex)
			{
				throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				log.Error( ex.Message, ex );
				throw;
			}
			return mList;
		}

		/// <summary>
		/// Both the prova key and the state enum go to the DAL unchanged; the result is returned as
		/// the DAL built it.
		/// </summary>
		public ArrayList GetParticipacaoProvaByEstadoParticipacao(int provaID, EstadoParticipacaoEnum estadoID)
		{
			log.Debug("Listing ParticipacaoProvaByProvaID");
			ArrayList	mList = null;
			try
			{
				mList = dbObj.GetParticipacaoProvaByEstadoParticipacao(provaID, estadoID);
			}
			catch (SRODL.Exceptions.DAL.DBMessage ex)
			{
				throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				log.Error( ex.Message, ex );
				throw;
			}
			return mList;
		}

		/// <summary>
		/// Unlike the list queries, this returns a single IParticipacaoProva for the given prova
		/// and vehicle pair.
		/// </summary>
		public SRODL.ClassDefinition.Provas.IParticipacaoProva GetParticipacaoProvaByVeiculoID(int provaID, int veiculoID)
		{
			log.Debug("Listing GetParticipacaoProvaByVeiculoID");
			SRODL.ClassDefinition.Provas.IParticipacaoProva participacaoObj = null;
			try
			{
				participacaoObj = dbObj.GetParticipacaoProvaByVeiculoID(provaID, veiculoID);
			}
			catch (SRODL.Exceptions.DAL.DBMessage ex)
			{
				throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				log.Error( ex.Message, ex );
				throw;
			}
			return participacaoObj;

		}
        public void Update(SRODL.ClassDefinition.Provas.IParticipacaoProva nova)
        {
            try
            {
                log.Debug("Updating ParticipacaoProva");
                if (Validate())
                {
                    log.Debug("ParticipacaoProva valid");
                    // A null nova calls the DAL's parameterless Update; any other value is passed
                    // to the DAL's Update(nova) overload, regardless of which entity this instance
                    // holds.
                    if (nova == null)
                        dbObj.Update();
                    else
                        dbObj.Update(nova);
                    log.Debug("ParticipacaoProva updated");
                }
                else
                    log.Debug("ParticipacaoProva invalid");
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
        }

		public ArrayList GetParticipacaoProvaWithoutCaucao(int ProvaID)
		{
			log.Debug("Listing GetParticipacaoProvaWithoutCaucao");
			ArrayList	mList = null;
			try
			{
				mList = dbObj.GetParticipacaoProvaWithoutCaucao(ProvaID);
			}
			catch (SRODL.Exceptions.DAL.DBMessage ex)
			{
				throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				log.Error( ex.Message, ex );
				throw;
			}
			return mList;
		}

		/// <summary>
		/// Same as the one-argument overload, but veiculoID is also handed to the DAL.
		/// </summary>
		public ArrayList GetParticipacaoProvaWithoutCaucao(int ProvaID, int veiculoID)
		{
			log.Debug("Listing GetParticipacaoProvaWithoutCaucao");
			ArrayList	mList = null;
			try
			{
				mList = dbObj.GetParticipacaoProvaWithoutCaucao(ProvaID, veiculoID);
			}
			catch (SRODL.Exceptions.DAL.DBMessage ex)
			{
				throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				log.Error( ex.Message, ex );
				throw;
			}
			return mList;
		}

        /// <summary>
        /// All three ids are forwarded unchanged; no check is made here that they are positive or
        /// related.
        /// </summary>
        public ArrayList GetParticipacaoProvaWithInfraccoes(int ProvaID, int EtapaID, int ZonaRadarID)
        {
            log.Debug("Listing GetParticipacaoProvaWithInfraccoes");
            ArrayList lstParticipacoesProva = null;
            try
            {
                lstParticipacoesProva = dbObj.GetParticipacaoProvaWithInfraccoes(ProvaID, EtapaID, ZonaRadarID);
            }
            catch (SRODL.Exceptions.DAL.DBMessage ex)
            {
                throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }
            return lstParticipacoesProva;
        }

		#endregion
	}
}
