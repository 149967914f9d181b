/*
 * Validates a brand entity and forwards create, update, delete and lookup calls to a data object
 * built around that same entity. Both constructors and the Marca setter rebuild the data object
 * from the current brand, so the two stay in step. Each data call turns a DBMessage into a
 * DBException with a localized description, while any other exception is logged and rethrown
 * unchanged. Insert and Update check the designation first; Delete and the queries do not.
 */
using System;
using System.Collections;

using SRODL.Interfaces;
using SafetyRally.Logger;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.Interfaces.Dispositivos;
using SRODL.Exceptions.DAL;
using SRDAL;
using SRDAL.ConnectionHelper;
using SRDAL.Utils;
using SRDAL.Dispositivos;

namespace SRBL.Dispositivos
{
	/// <summary>
	/// Summary description for BLMarca.
	/// </summary>
	public class BLMarca:IBLMarca
	{
      #region Declarations
      /// <summary>
      /// The current brand; Validate dereferences it, so it must be set before Insert, Update or
      /// IsValid is used.
      /// </summary>
      private IMarca pMarca;
      private bool isValid;
      private IDALMarca dbObj;
      private ISRLog log;
      /// <summary>
      /// Turns database error codes into descriptions; created only in the default constructor,
      /// which the other constructor reaches through this().
      /// </summary>
      private IDALMensagemErro ErrorHelper;
      #endregion

      #region Constructors
      public IMarca Marca
      {
         get
         {
            return pMarca;
         }
         set
         {
            pMarca = value;
            // Replacing the brand also replaces the data object, so later calls act on the new
            // brand rather than the one given at construction.
            this.dbObj = new DALMarca(pMarca);
         }
      }
      /// <summary>
      /// The default constructor runs first, so log and ErrorHelper exist before the null check
      /// below writes to log.
      /// </summary>
      public BLMarca(IMarca pmarca): this()
      {
         if(pmarca == null)
         {
            log.Info("IMarca null");
         }
         this.pMarca = pmarca;
         this.dbObj = new DALMarca(pMarca);
         if(this.dbObj == null)
         {
            log.Error("DALMarca null");
         }
      }

      public BLMarca()
      {
         log = SRLogManager.GetCommonLogger();
         log.Debug("Initializing BLMarca");
         // Bound to a null brand here; the parameterized constructor or the Marca setter gives the
         // data object a real brand.
         this.dbObj = new DALMarca(pMarca);
         if(this.dbObj == null)
         {
            log.Error("DALMarca null");
         }
         ErrorHelper = new MensagemErro(log);
      }
      #endregion
      #region Properties

      public bool IsValid
      {
         get
         {
            isValid = Validate();
            return isValid;
         }
      }
      #endregion

      #region Members of IBLStructure
      /// <summary>
      /// Returns true or throws: ValidaDesignacao signals a bad designation with an exception,
      /// which Insert and Update then log and rethrow.
      /// </summary>
      public bool Validate()
      {
         return ValidaDesignacao();
      }

      public void Insert()
      {
         try
         {
            log.Debug("Inserting Marca");
            if(Validate())
            {
               log.Debug("Marca valid");
               dbObj.Insert();
               log.Debug("Marca inserted");
            }
            else
            {
               log.Debug("Marca invalid");
            }
         }
         catch(DBMessage ex)
         {
            // The DBMessage becomes a DBException whose text comes from its error code and the
            // connection's Nacionality; it is not logged, unlike the general case below.
            throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
         }
         catch(Exception ex)
         {
            log.Error(ex.Message, ex);
            // A bare throw keeps the original stack trace after logging.
            throw;
         }
      }

      public void Delete()
      {
         try
         {
            log.Debug("Deleting Marca");
            // No validation runs before the delete.
            dbObj.Delete();
            log.Debug("Marca deleted");
         }
         catch(DBMessage ex)
         {
            throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
         }
         catch(Exception ex)
         {
            log.Error(ex.Message,ex);
            throw;
         }
      }

      public void Update()
      {
         try
         {
            log.Debug("Updating Marca");
            if(Validate())
            {
               log.Debug("Marca valid");
               dbObj.Update();
               log.Debug("Marca updated");
            }
            else
            {
               log.Debug("Marca invalid");
            }
         }
         catch(DBMessage ex)
         {
            throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
         }
         catch(Exception ex)
         {
            log.Error(ex.Message, ex);
            throw;
         }
      }

      public ArrayList GetAllObjects()
      {
         log.Debug("Listing Marcas");
         ArrayList marcas = null;
         try
         {
            // Returns the data object's list as is; marcas is returned only after a successful
            // call.
            marcas = dbObj.GetAllObjects();
         }
         catch(DBMessage ex)
         {
            throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
         }
         catch(Exception ex)
         {
            log.Error(ex.Message,ex);
            throw;
         }
         return marcas;
      }
		#endregion

      #region Methods IBLMarca
      public IMarca GetMarcaByID(int ID)
      {
         log.DebugFormat("Listing Marca by ID={0}", ID);
         IMarca Marca = null;
         try
         {
            // Delegates by ID alone; this method does not read pMarca.
            Marca = dbObj.GetMarcaByID(ID);
         }
         catch(DBMessage ex)
         {
            throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
         }
         catch(Exception ex)
         {
            log.Error(ex.Message,ex);
            throw;
         }
         return Marca;
      }
      #endregion
      #region Marca aux methods
      /// <summary>
      /// Metodo auxiliar que verifica se num não é nulo e se tem mais que 0 caracteres
      /// </summary>
      /// <returns></returns>
      protected bool ValidaDesignacao()
      {
         // For example, a null MarcaValue throws ArgumentNullException, "" throws
         // ArgumentException, and "ABC" returns true.
         if (pMarca.MarcaValue == null)
            throw new ArgumentNullException("Designacao", "Não foi instanciada a property");

         bool isOK = pMarca.MarcaValue.Length > 0;

         if (!isOK)
            throw new ArgumentException("Preenchimento Necessário!", "Numero");

         return isOK;
      }
      #endregion
	}
}
