/*
 * Wraps one IEstadoEtapaProva entity together with a DALEstadoEtapaProva built from it; the
 * one-argument constructor and the EstadoEtapaProva setter each rebuild the DAL for the entity
 * they receive. Insert and Update run ValidaEstado first, which throws when Estado is null or
 * empty, and only then delegate to the DAL. Delete, GetAllObjects and both lookups delegate with
 * no validation. Around every DAL call, a DBMessage is turned into a DBException whose text comes
 * from the error helper for the connection's Nacionality, and any other exception is logged and
 * rethrown.
 */
using System;

using System.Collections;
using SRODL.Interfaces.Provas;

using SafetyRally.Logger;
using SRODL.Enums;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces;
using SRODL.ClassDefinition.Pessoas;

namespace SRBL.Provas
{
	/// <summary>
	/// Summary description for Levantar EstadoEtapaProva.
	/// </summary>
	public class BLEstadoEtapaProva:IBLEstadoEtapaProva
	{
		#region Declaration Section

		#region Private Variables
		
		private IEstadoEtapaProva	pEstadoEtapaProva;
		private bool				isValid;
		/// <summary>
		/// Data-access object that does the real persistence and queries; it is recreated whenever
		/// the entity changes, so it is always constructed with the current entity.
		/// </summary>
		IDALEstadoEtapaProva dbObj;
		private ISRLog				log;
	    private IDALMensagemErro	ErrorHelper;

		#endregion

		#endregion

		#region Get Set Property Section

		/// <summary>
		/// Property Estado Etapa Prova
		/// </summary>
		public SRODL.ClassDefinition.Provas.IEstadoEtapaProva EstadoEtapaProva
		{
			get 
			{
				return pEstadoEtapaProva;
			}
			set 
			{
				pEstadoEtapaProva = value;
				// Rebuilding the DAL here is what makes later Insert, Update and Delete calls
				// receive the new entity; setting only the field would leave a DAL constructed
				// with the previous one.
				dbObj=new SRDAL.Provas.DALEstadoEtapaProva(pEstadoEtapaProva);
			}
		}


		#endregion

		#region Constructors

		/// <summary>
		/// Chains to the parameterless constructor first, so log and ErrorHelper exist before the
		/// null check below uses log; a null argument is only logged and then stored, and
		/// validation fails later when Estado is read through it.
		/// </summary>
		public BLEstadoEtapaProva(IEstadoEtapaProva pEst):this()
		{

			if (pEst == null)
				log.Info("IEstadoEtapaProva null");
			pEstadoEtapaProva=pEst;
			dbObj=new SRDAL.Provas.DALEstadoEtapaProva(pEstadoEtapaProva);
			if (dbObj == null)
				log.Error("DALEstadoEtapaProva null");
		}
		public BLEstadoEtapaProva():base()
		{
			//Initialization logger
			log = SRLogManager.GetCommonLogger();
			log.Debug("Initializing BLEstadoEtapaProva");

			// The entity field is still null at this point, so this DAL object is built with no
			// entity until the setter or the other constructor replaces it.
			dbObj=new SRDAL.Provas.DALEstadoEtapaProva(pEstadoEtapaProva);
			if (dbObj == null)
				log.Error("DALEstadoEtapaProva null");

			ErrorHelper = new SRDAL.Utils.MensagemErro(log);
		}
		#endregion

		#region Interface Implementation
		public bool IsValid 
		{ 
			get	
			{
				// Validation is re-run on every read, and because ValidaEstado throws on a bad
				// Estado, this getter throws instead of yielding false.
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
				log.Debug("Inserting EstadoEtapaProva");
				// Validate returns true or throws, so an ArgumentException or
				// ArgumentNullException from it leaves through the general catch below, logged and
				// rethrown, and the DAL is not called for that entity.
				if(Validate())
				{
					log.Debug("EstadoEtapaProva valid");
					dbObj.Insert();
					log.Debug("EstadoEtapaProva inserted");
				}
			else
					log.Debug("EstadoEtapaProva invalid");
			}
		catch (SRODL.Exceptions.DAL.DBMessage ex)
		{
			// The DBException is raised inside a catch clause, so the sibling catch (Exception)
			// does not handle it and it propagates without being logged.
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
				log.Debug("Deleting EstadoEtapaProva");
				// No validation before deleting, so an entity with an empty Estado can still be
				// deleted.
				dbObj.Delete();
				log.Debug("EstadoEtapaProva deleted");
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
				log.Debug("Updating EstadoEtapaProva");
				if(Validate())
				{
					log.Debug("EstadoEtapaProva valid");
					dbObj.Update();
					log.Debug("EstadoEtapaProva updated");
				}
			else
					log.Debug("EstadoEtapaProva invalid");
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
			log.Debug("Listing EstadoEtapaProva");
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
		/// Requires the entity to be set. A null Estado gives ArgumentNullException and "" gives
		/// ArgumentException; a value such as "A" (Length 1 &gt; 0) returns true, so false is never
		/// returned.
		/// </summary>
		protected bool ValidaEstado()
		{
			if ( pEstadoEtapaProva.Estado == null )
			{
				throw new ArgumentNullException( 
					"Estado", 
					"Não foi instanciada a property");
			}
			else
			{
                bool valida = (pEstadoEtapaProva.Estado.Length > 0);
				if ( !valida )
				{
					throw new ArgumentException( 
						"Preenchimento necessário!", 
						"Estado" );
				}
				return valida;

			}
		}

        public SRODL.ClassDefinition.Provas.IEstadoEtapaProva GetEstadoEtapaProvaByID(EstadoEtapaProvaEnum estadoEtapaProvaID)
        {
            log.Debug("Listing GetEstadoEtapaProvaByID");
            SRODL.ClassDefinition.Provas.IEstadoEtapaProva estadoEtapaProvaObj = null;
            try
            {
                estadoEtapaProvaObj = dbObj.GetEstadoEtapaProvaByID(estadoEtapaProvaID);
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
            return estadoEtapaProvaObj;
        }

        public SRODL.ClassDefinition.Provas.IEstadoEtapaProva GetEstadoEtapaProvaByID(int estadoEtapaProvaID)
        {
            log.Debug("Listing GetEstadoEtapaProvaByID");
            SRODL.ClassDefinition.Provas.IEstadoEtapaProva estadoEtapaProvaObj = null;
            try
            {
                estadoEtapaProvaObj = dbObj.GetEstadoEtapaProvaByID(estadoEtapaProvaID);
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
            return estadoEtapaProvaObj;
        }
	}
}
