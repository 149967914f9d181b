/*
 * Forwards create, update, delete, full listing and lookup by ID for infringement types to a data
 * object built around the held type. The constructors and the TipoInfraccao setter each build a
 * fresh data object so it matches the current type. Validate accepts any value, so Insert and
 * Update always call the data layer. DBMessage errors become DBExceptions with a description
 * picked by error code and connection Nacionality, and other exceptions are logged and rethrown.
 */
using System;
using System.Collections;

using SafetyRally.Logger;

using SRODL.Interfaces;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;
using SRODL.Exceptions.DAL;
using SRDAL;
using SRDAL.ConnectionHelper;
using SRDAL.Utils;
using SRDAL.Rotas;

namespace SRBL.Rotas
{
   public class BLTipoInfraccao : IBLTipoInfraccao
   {
      /// <summary>
      /// Summary description for BLTipoInfraccao.
      /// </summary>
      #region Declarations
      private ITipoInfraccao pTipoInfraccao;
      private bool isValid;
      /// <summary>
      /// Always built from the current value of pTipoInfraccao and replaced whenever that value
      /// changes.
      /// </summary>
      private IDALTipoInfraccao dbObj;
      private ISRLog log;
      /// <summary>
      /// Maps database error codes to descriptions; created in the default constructor, which the
      /// other constructor runs first through this().
      /// </summary>
      private IDALMensagemErro ErrorHelper;
      #endregion

      #region Constructors
      /// <summary>
      /// The chained default constructor first builds a data object around a null type; this body
      /// replaces it with one for pTInf, which may itself be null and is then only logged.
      /// </summary>
      public BLTipoInfraccao(ITipoInfraccao pTInf): this()
      {
         if(pTInf == null)
         {
            log.Info("IRotaSMS null");
         }
         this.pTipoInfraccao = pTInf;
         this.dbObj = new DALTipoInfraccao(pTipoInfraccao);
         if(this.dbObj == null)
         {
            log.Error("DALTipoInfraccao null");
         }
      }

      public BLTipoInfraccao()
      {
         log = SRLogManager.GetCommonLogger();
         log.Debug("Initializing BLTipoInfraccao");
         this.dbObj = new DALTipoInfraccao(pTipoInfraccao);
         if(this.dbObj == null)
         {
            log.Error("DALTipoInfraccao null");
         }
         ErrorHelper = new MensagemErro(log);
      }
      #endregion

      #region Properties
      public ITipoInfraccao TipoInfraccao
      {
         get
         {
            return pTipoInfraccao;
         }
         set
         {
            pTipoInfraccao = value;
            // Setting a new type discards the old data object, so operations after the assignment
            // target the new type.
            this.dbObj = new DALTipoInfraccao(pTipoInfraccao);
         }
      }
      /// <summary>
      /// Calls Validate each time it is read; the result is also kept in isValid.
      /// </summary>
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
      /// Accepts every type, including null, so Insert and Update take their valid branch.
      /// </summary>
      public bool Validate()
      {
         return true;
      }

      public void Insert()
      {
         try
         {
            log.Debug("Inserting TipoInfraccao");
            if(Validate())
            {
               log.Debug("TipoInfraccao valid");
               dbObj.Insert();
               log.Debug("TipoInfraccao inserted");
            }
            else
            {
               log.Debug("TipoInfraccao invalid");
            }
         }
         catch(DBMessage ex)
         {
            // The DBMessage is replaced by a DBException built only from the looked-up
            // description.
            throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
         }
         catch(Exception ex)
         {
            log.Error(ex.Message, ex);
            throw;
         }
      }

      public void Delete()
      {
         try
         {
            log.Debug("Deleting TipoInfraccao");
            // No validation runs before deleting.
            dbObj.Delete();
            log.Debug("TipoInfraccao deleted");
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
            log.Debug("Updating TipoInfraccao");
            if(Validate())
            {
               log.Debug("TipoInfraccao valid");
               dbObj.Update();
               log.Debug("TipoInfraccao updated");
            }
            else
            {
               log.Debug("TipoInfraccao invalid");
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
         log.Debug("Listing TipoInfraccao");
         ArrayList objs = null;
         try
         {
            // Returns the data object's list as is; objs is returned only after a successful call.
            objs = dbObj.GetAllObjects();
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
         return objs;
      }
      #endregion
      #region Methods IBLTipoInfraccao
      /// <summary>
      /// Looks up a type by TipoInfraccaoID through the data object; the held type is not read
      /// here.
      /// </summary>
      public ITipoInfraccao GetTipoInfraccaoByID(int TipoInfraccaoID)
      {
         log.Debug("Listing TipoInfraccao");
         ITipoInfraccao pObj = null;
         try
         {
            pObj = dbObj.GetTipoInfraccaoByID(TipoInfraccaoID);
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
         return pObj;
      }
      #endregion
   }
}
