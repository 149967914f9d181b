/*
 * Wraps one IProva entity and a DALProva constructed from it, rebuilt whenever the constructor or
 * the Prova setter supplies a new entity. Insert and Update validate that Nome and Localizacao are
 * both non-null and non-empty, by throwing otherwise, before delegating to the DAL. Delete,
 * GetAllObjects, GetProvaByID and GetProvaByEstado delegate without validation. ValidarProva is
 * separate from that path and checks only the SafetyBoxID of the participation passed in. DAL
 * errors follow one pattern: a DBMessage becomes a localized DBException, and anything else is
 * logged and rethrown.
 */
using System;

using System.Collections;
using SRODL.Interfaces.Provas;

using SafetyRally.Logger;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.ClassDefinition.Pessoas;
using SRODL.Interfaces;

namespace SRBL.Provas
{
	/// <summary>
	/// Summary description for Levantar Prova.
	/// </summary>
	public class BLProva: IBLProva
	{
		#region Declaration Section

		#region Private Variables
		
		private IProva				pProva;
		private bool				isValid;
		/// <summary>
		/// Persistence object, replaced together with the entity so that it is constructed with the
		/// current Prova.
		/// </summary>
		private IDALProva			dbObj;
		private ISRLog				log;
		private IDALMensagemErro	ErrorHelper;

		#endregion

		#endregion

		#region Get Set Property Section

		/// <summary>
		/// Property Prova
		/// </summary>
		public SRODL.ClassDefinition.Provas.IProva Prova
		{
			get 
			{
				return pProva;
			}
			set 
			{
				pProva = value;
				// Without this rebuild, Insert, Update and Delete would keep working through a DAL
				// constructed with the previous Prova.
				dbObj=new SRDAL.Provas.DALProva(pProva);
			}
		}


		#endregion

		#region Constructors

		/// <summary>
		/// this() runs first and creates log and ErrorHelper; a null pPro is only logged and still
		/// stored.
		/// </summary>
		public BLProva(IProva pPro):this()
		{

			if (pPro == null)
				log.Info("IProva null");
			pProva=pPro;
			dbObj=new SRDAL.Provas.DALProva(pProva);
			if (dbObj == null)
				log.Error("DALProva null");
		}
		public BLProva():base()
		{
			//Initialization logger
			log = SRLogManager.GetCommonLogger();
			log.Debug("Initializing BLProva");

			// pProva is still null here, so the DAL has no entity until it is replaced.
			dbObj=new SRDAL.Provas.DALProva(pProva);
			if (dbObj == null)
				log.Error("DALProva null");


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
			// Because && short-circuits and each check returns true or throws, Nome is checked
			// first: with Nome "" and Localizacao null, an ArgumentException for Nome is thrown
			// and Localizacao is never examined.
			return( ValidaNome() && ValidaLocalizacao());
		}

		public void Insert()
		{
			try
			{
				log.Debug("Inserting Prova");
  				// A validation exception thrown from here goes to the general catch below, where
  				// it is logged and rethrown, and dbObj.Insert is not called.
  				if(Validate())
				{
					log.Debug("Prova valid");
					dbObj.Insert();
					log.Debug("Prova inserted");
				}
			else
					log.Debug("Prova invalid");
			}
		catch (SRODL.Exceptions.DAL.DBMessage ex)
		{
			// Thrown from within a catch clause, so this DBException is not logged by the catch
			// (Exception) beside it.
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
				log.Debug("Deleting Prova");
				dbObj.Delete();
				log.Debug("Prova deleted");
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
				log.Debug("Updating Prova");
				if(Validate())
				{
					log.Debug("Prova valid");
					dbObj.Update();
					log.Debug("Prova updated");
				}
			else
					log.Debug("Prova invalid");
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
			log.Debug("Listing Prova");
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
		/// Requires pProva to be set. Nome null gives ArgumentNullException and "" gives
		/// ArgumentException; a non-empty name returns true, so false is never returned.
		/// </summary>
		protected bool ValidaNome()
		{
			if ( pProva.Nome == null )
			{
				throw new ArgumentNullException( 
					"Nome", 
					"Não foi instanciada a property");
			}
				bool valida;			
				valida =  (  pProva.Nome.Length > 0   );
			if ( !valida )
			{
				throw new ArgumentException( 
					"Preenchimento Necessário!", 
					"Nome" );
			}
			return valida;
		}

		/// <summary>
		/// Same rule as ValidaNome applied to Localizacao, and it runs only after Nome has passed.
		/// </summary>
		protected bool ValidaLocalizacao()
		{
			if ( pProva.Localizacao == null )
			{
				throw new ArgumentNullException( 
					"Localizacao", 
					"Não foi instanciada a property");
			}
			bool valida;			
			valida =  (  pProva.Localizacao.Length > 0   );
			if ( !valida )
			{
				throw new ArgumentException( 
					"Preenchimento Necessário!", 
					"Localizacao" );
			}
			return valida;
		}

		public SRODL.ClassDefinition.Provas.IProva GetProvaByID(int ProvaID)
		{
			log.Debug("Listing GetProvaByID");
			SRODL.ClassDefinition.Provas.IProva provaObj = null;
			try
			{
				provaObj = dbObj.GetProvaByID(ProvaID);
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
			return provaObj;

		}

        /// <summary>
        /// Touches neither pProva nor the DAL: SafetyBoxID 5 returns true, while 0 or -1 returns
        /// false.
        /// </summary>
        public bool ValidarProva(SRODL.ClassDefinition.Provas.IParticipacaoProva toValidate)
        {
            return toValidate.SafetyBoxID > 0;
        }

        /// <summary>
        /// The filter is an EstadoEtapaProvaEnum, the same state type that BLEstadoEtapaProva looks
        /// up, passed to the DAL unchanged.
        /// </summary>
        public ArrayList GetProvaByEstado(EstadoEtapaProvaEnum estado)
        {
            log.Debug("Listing GetProvaByEstado");
            ArrayList lstProva = null;
            try
            {
                lstProva = dbObj.GetProvaByEstado(estado);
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
            return lstProva;
        }

	}
}
