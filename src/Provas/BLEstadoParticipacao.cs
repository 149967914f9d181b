/*
 * Wraps one IEstadoParticipacao entity and a DALEstadoParticipacao constructed from it; both the
 * one-argument constructor and the EstadoParticipacao setter rebuild that DAL for the new entity.
 * Insert and Update validate through ValidaEstado, which throws on a null or empty Estado, before
 * delegating. Delete, GetAllObjects and the two GetEstadoParticipacaoByID overloads go straight to
 * the DAL. Every DAL call shares one error pattern: a DBMessage's code is turned into a localized
 * DBException through the error helper, and anything else is logged and rethrown.
 */
using System;

using System.Collections;

using SafetyRally.Logger;
using SRODL.Enums;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces;
using SRODL.ClassDefinition.Pessoas;
using SRODL.Interfaces.Provas;

namespace SRBL.Provas
{
	/// <summary>
	/// Summary description for Levantar EstadoParticipacao.
	/// </summary>
	public class BLEstadoParticipacao: IBLEstadoParticipacao
	{
		#region Declaration Section

		#region Private Variables
		
		private IEstadoParticipacao	pEstadoParticipacao;
		private bool				isValid;
        /// <summary>
        /// Persistence and lookup object; replaced whenever the entity is replaced, so it is built
        /// with the entity currently held.
        /// </summary>
        IDALEstadoParticipacao dbObj;
		private ISRLog				log;
	    private IDALMensagemErro	ErrorHelper;

		#endregion

		#endregion

		#region Get Set Property Section

		/// <summary>
		/// Property Estado Participacao
		/// </summary>
        public IEstadoParticipacao EstadoParticipacao
        {
			get 
			{
				return pEstadoParticipacao;
			}
			set 
			{
				pEstadoParticipacao = value;
				// Without this rebuild, the DAL would keep the entity it was constructed with, and
				// Insert, Update and Delete would not receive the newly assigned one.
				dbObj=new SRDAL.Provas.DALEstadoParticipacao(pEstadoParticipacao);
			}
		}


		#endregion

		#region Constructors

		/// <summary>
		/// this() runs first and creates log and ErrorHelper; a null argument is only reported at
		/// Info level and still stored.
		/// </summary>
		public BLEstadoParticipacao(IEstadoParticipacao pEst):this()
		{

			if (pEst == null)
				log.Info("IEstadoParticipacao null");
			pEstadoParticipacao=pEst;
			dbObj=new SRDAL.Provas.DALEstadoParticipacao(pEstadoParticipacao);
			if (dbObj == null)
				log.Error("DALEstadoParticipacao null");
		}
		public BLEstadoParticipacao():base()
		{
			//Initialization logger
			log = SRLogManager.GetCommonLogger();
			log.Debug("Initializing BLEstadoParticipacao");

			// pEstadoParticipacao is still null here, so the DAL starts with no entity until the
			// setter or the other constructor supplies one.
			dbObj=new SRDAL.Provas.DALEstadoParticipacao(pEstadoParticipacao);
			if (dbObj == null)
				log.Error("DALEstadoParticipacao null");


			ErrorHelper = new SRDAL.Utils.MensagemErro(log);

		}
		#endregion

		#region Interface Implementation
		public bool IsValid 
		{ 
			get	
			{
				// Recomputed on every read; a missing or empty Estado makes this getter throw
				// rather than return false.
				isValid = Validate();
				return isValid;
			}
		}

		public bool Validate()
		{
			return( ValidaEstado() );
		}

		public void Insert()
		{
			try
			{
				log.Debug("Inserting EstadoParticipacao");
				// A validation exception thrown here is caught by the general handler, logged and
				// rethrown, and dbObj.Insert is skipped.
				if(Validate())
				{
					log.Debug("EstadoParticipacao valid");
					dbObj.Insert();
					log.Debug("EstadoParticipacao inserted");
				}
			else
					log.Debug("EstadoParticipacao invalid");
			}
		catch (SRODL.Exceptions.DAL.DBMessage ex)
		{
			// The nationality from the connection manager selects the message text for the DAL
			// error code; this DBException is not logged here.
			throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, SRDAL.ConnectionHelper.DALConnectionManager.GetInstance().Nacionality));
		}
		catch (Exception ex)
		{
			log.Error( ex.Message, ex );
			// A bare throw keeps the original stack trace.
			throw;
		}	
	
		}

		public void Delete()
		{
			try
			{
				log.Debug("Deleting EstadoParticipacao");
				// Delete does not validate, so an entity whose Estado is empty can still be
				// removed.
				dbObj.Delete();
				log.Debug("EstadoParticipacao deleted");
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
			try
			{
				log.Debug("Updating EstadoParticipacao");
				if(Validate())
				{
					log.Debug("EstadoParticipacao valid");
					dbObj.Update();
					log.Debug("EstadoParticipacao updated");
				}
			else
					log.Debug("EstadoParticipacao invalid");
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

		public ArrayList GetAllObjects()
		{
			log.Debug("Listing EstadoParticipacao");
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


		/// <summary>
		/// Requires pEstadoParticipacao to be set. Example: Estado null throws
		/// ArgumentNullException, "" throws ArgumentException, and "X" (Length 1) returns true; the
		/// method never returns false.
		/// </summary>
		protected bool ValidaEstado()
		{
			if ( pEstadoParticipacao.Estado == null )
			{
				throw new ArgumentNullException( 
					"Estado", 
					"Não foi instanciada a property");
			}
			else
			{
                bool valida = (pEstadoParticipacao.Estado.Length > 0);
				if ( !valida )
				{
					throw new ArgumentException( 
						"Preenchimento necessário!", 
						"Estado" );
				}
				return valida;

			}
		}

        /// <summary>
        /// The enum overload and the int overload below differ only in the key type handed to the
        /// DAL; both translate DAL errors the same way as the persistence methods.
        /// </summary>
        public IEstadoParticipacao GetEstadoParticipacaoByID(EstadoParticipacaoEnum EstadoParticipacaoID)
        {
            log.Debug("Listing GetEstadoParticipacaoID");
            IEstadoParticipacao estadoParticipacaoObj = null;
            try
            {
				estadoParticipacaoObj = dbObj.GetEstadoParticipacaoByID(EstadoParticipacaoID);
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
            return estadoParticipacaoObj;
        }

        public IEstadoParticipacao GetEstadoParticipacaoByID(int EstadoParticipacaoID)
        {
            log.Debug("Listing GetEstadoParticipacaoID");
            IEstadoParticipacao estadoParticipacaoObj = null;
            try
            {
				estadoParticipacaoObj = dbObj.GetEstadoParticipacaoByID(EstadoParticipacaoID);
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
            return estadoParticipacaoObj;
        }
    
	}
}
