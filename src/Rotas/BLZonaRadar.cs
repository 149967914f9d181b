/*
 * Keeps one radar zone and a data object built around it, and forwards single-zone changes, a bulk
 * insert and queries by ProvaID and EtapaID to that object. Validate accepts any zone, so Insert
 * and Update always reach the data layer, while Delete never validates. Every forwarding method
 * catches DBMessage and rethrows a DBException whose description is picked by error code and the
 * connection manager's Nacionality; other exceptions are logged and rethrown with their stack.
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
   /// <summary>
   /// Descrição Resumida de BLZonaRadar.
   /// </summary>
   public class BLZonaRadar : IBLZonaRadar
   {
      /// <summary>
      /// Summary description for BLZonaRadar.
      /// </summary>
      #region Declarations
      private IZonaRadar pZonaRadar;
      private bool isValid; 
      /// <summary>
      /// Rebuilt from pZonaRadar by both constructors and the ZonaRadar setter.
      /// </summary>
      private IDALZonaRadar dbObj;
      private ISRLog log;
      /// <summary>
      /// Error description lookup shared by all forwarding methods; set in the default constructor
      /// only.
      /// </summary>
      private IDALMensagemErro ErrorHelper;
      #endregion
      #region Constructors
      /// <summary>
      /// this() runs first, so log is ready for the null check below and ErrorHelper is already
      /// set.
      /// </summary>
      public BLZonaRadar(IZonaRadar pZona): this()
      {
         if(pZona == null)
         {
            log.Info("IBLZonaRadar null");
         }
         this.pZonaRadar = pZona;
         // Needed because the default constructor built the data object while pZonaRadar was still null.
         this.dbObj = new DALZonaRadar(pZonaRadar);
         if(this.dbObj == null)
         {
            log.Error("DALZonaRadar null");
         }
      }

      public BLZonaRadar()
      {
         log = SRLogManager.GetCommonLogger();
         log.Debug("Initializing BLZonaRadar");
         // Objects made with this constructor keep a data object tied to a null zone until
         // ZonaRadar is set.
         this.dbObj = new DALZonaRadar(pZonaRadar);
         if(this.dbObj == null)
         {
            log.Error("DALZonaRadar null");
         }
         ErrorHelper = new MensagemErro(log);
      }
      #endregion

      #region Properties
      public IZonaRadar ZonaRadar
      {
         get
         {
            return pZonaRadar;
         }
         set
         {
            pZonaRadar = value;
            // Reassigning the zone drops the previous data object; later calls work on the new
            // zone.
            this.dbObj = new DALZonaRadar(pZonaRadar);
         }
      }
      /// <summary>
      /// Each read calls Validate again and stores the result in isValid.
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
      /// No checks: every zone, null included, is reported valid.
      /// </summary>
      public bool Validate()
      {
         return true;
      }

      public void Insert()
      {
         try
         {
            log.Debug("Inserting ZonaRadar");
            if(Validate())
            {
               log.Debug("ZonaRadar valid");
               dbObj.Insert();
               log.Debug("ZonaRadar inserted");
            }
            else
            {
               log.Debug("ZonaRadar invalid");
            }
         }
         catch(DBMessage ex)
         {
            // Translated, not logged: only the looked-up description reaches the caller.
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
            log.Debug("Deleting ZonaRadar");
            // Deletes through the data object without validating first.
            dbObj.Delete();
            log.Debug("ZonaRadar deleted");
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
            log.Debug("Updating ZonaRadar");
            if(Validate())
            {
               log.Debug("ZonaRadar valid");
               dbObj.Update();
               log.Debug("ZonaRadar updated");
            }
            else
            {
               log.Debug("ZonaRadar invalid");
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
         log.Debug("Listing ZonaRadar");
         ArrayList objs = null;
         try
         {
            // Listing errors follow the same path; objs is returned only after a successful call.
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
      #region Methods IBLZonaRadar
      public ArrayList GetZonasRadar(int ProvaID, int EtapaID)
      {
         log.Debug("Listing ZonaRadar");
         ArrayList objs = null;
         try
         {
            // ProvaID and EtapaID are passed to the data object unchanged; no range check happens
            // in this layer.
            objs = dbObj.GetZonasRadar(ProvaID, EtapaID);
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

      /// <summary>
      /// Sends the whole list with its ProvaID and EtapaID to the data object in one call; the list
      /// is not checked here, so null or empty input is left to the data layer.
      /// </summary>
      public void BulkInsert(int ProvaID, int EtapaID, ArrayList objs)
      {
         log.Debug("BulkInsert ZonaRadar");
         try
         {
            dbObj.BulkInsert(ProvaID,EtapaID, objs);
         }
         catch(DBMessage ex)
         {
            throw new SRODL.Exceptions.DAL.DBException(ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
         }
         catch(Exception ex)
         {
            log.Error(ex.Message, ex);
            // A bare throw keeps the original stack trace after logging.
            throw;
         }
      }


      /// <summary>
      /// Fetches a single zone by ProvaID, EtapaID and Posicao; no debug entry is written first,
      /// and obj is returned as the data object gave it.
      /// </summary>
      public IZonaRadar GetZonaRadarByPosicaoID(int ProvaID, int EtapaID, int Posicao)
      {
         IZonaRadar obj = null;
         try
         {
            obj = dbObj.GetZonaRadarByPosicaoID(ProvaID,EtapaID, Posicao);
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
         return obj;
      }

      #endregion

   }
}
