/*
 * Holds one infringement and a data object built around it, and forwards single-record changes, a
 * bulk insert and several filtered listings to that data object. Validate accepts everything, so
 * Insert and Update always reach the data layer. Every forwarding method shares one error policy:
 * a DBMessage becomes a DBException with a description chosen by error code and the connection
 * manager's Nacionality, and any other exception is logged and rethrown with its stack intact.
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
   /// Summary description for BLInfraccao.
   /// </summary>
   public class BLInfraccao : IBLInfraccao
   {
      #region Declarations
      /// <summary>
      /// The infringement that Insert, Update and Delete act on, through the data object built from
      /// it.
      /// </summary>
      private IInfraccao pInfraccao;
      private bool isValid;
      /// <summary>
      /// Rebuilt by each constructor and by the Infraccao setter, so it always wraps the current
      /// value of pInfraccao.
      /// </summary>
      private IDALInfraccao dbObj;
      private ISRLog log;
      /// <summary>
      /// Looks up error descriptions for DBMessage codes; set only in the default constructor.
      /// </summary>
      private IDALMensagemErro ErrorHelper;
      #endregion

      #region Constructors
      /// <summary>
      /// Chained to the default constructor, which creates log, ErrorHelper and a data object for a
      /// null infringement; this body then replaces that data object with one for pInfr.
      /// </summary>
      public BLInfraccao(IInfraccao pInfr): this()
      {
         if(pInfr == null)
         {
            log.Info("IBLInfraccao null");
         }
         this.pInfraccao = pInfr;
         this.dbObj = new DALInfraccao(pInfraccao);
         if(this.dbObj == null)
         {
            log.Error("DALInfraccao null");
         }
      }

      /// <summary>
      /// When this runs alone, the data object is built while the infringement field is still null,
      /// until assigning Infraccao rebuilds it.
      /// </summary>
      public BLInfraccao()
      {
         log = SRLogManager.GetCommonLogger();
         log.Debug("Initializing BLInfraccao");
         this.dbObj = new DALInfraccao(pInfraccao);
         if(this.dbObj == null)
         {
            log.Error("DALInfraccao null");
         }
         ErrorHelper = new MensagemErro(log);
      }
      #endregion

      #region Properties
      public IInfraccao Infraccao
      {
         get
         {
            return pInfraccao;
         }
         set
         {
            pInfraccao = value;
            // Reassigning the infringement drops the previous data object and builds a new one
            // around the new value.
            this.dbObj = new DALInfraccao(pInfraccao);
         }
      }
      /// <summary>
      /// Reruns Validate on every read and stores the outcome in isValid.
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
      /// No rules are checked here; any infringement, including a null one, is reported valid.
      /// </summary>
      public bool Validate()
      {
         return true;
      }

      public void Insert()
      {
         try
         {
            log.Debug("Inserting Infraccao");
            if(Validate())
            {
               log.Debug("Infraccao valid");
               dbObj.Insert();
               log.Debug("Infraccao inserted");
            }else
            {
               log.Debug("Marco invalid");
            }
         }
         catch(DBMessage ex)
         {
            // A database error is converted rather than logged; only the description text travels
            // on in the new DBException.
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
            log.Debug("Deleting Infraccao");
            // Delete skips validation and goes straight to the data object.
            dbObj.Delete();
            log.Debug("Infraccao deleted");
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
            log.Debug("Updating Infraccao");
            if(Validate())
            {
               log.Debug("Infraccao valid");
               dbObj.Update();
               log.Debug("Infraccao updated");
            }
            else
            {
               log.Debug("Infraccao invalid");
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
         log.Debug("Listing Infraccao");
         ArrayList objs = null;
         try
         {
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

      #region Methods IBLInfraccao

      /// <summary>
      /// Both ProvaID and EtapaID are passed to the data object unchanged; no range check happens
      /// in this layer.
      /// </summary>
      public ArrayList GetInfraccaoByProvaID(int ProvaID,int EtapaID)
      {
         log.Debug("Listing Infraccao");
         ArrayList objs = null;
         try
         {
            objs = dbObj.GetInfraccaoByProvaID(ProvaID,EtapaID);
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
      /// Hands the list, together with ProvaID, EtapaID, VeiculoID and TipoInfraccaoID, to the data
      /// object's BulkInsert in one call; the list is passed unchecked, so null or empty input is
      /// left to the data layer, and no debug entry is written first.
      /// </summary>
      public void BulkInsert(int ProvaID, int EtapaID, int VeiculoID, int TipoInfraccaoID, ArrayList ListaInfraccoes)
      {
         try
         {
            dbObj.BulkInsert(ProvaID, EtapaID, VeiculoID, TipoInfraccaoID, ListaInfraccoes);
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


      /// <summary>
      /// All five filters, including the infringement type, are forwarded as given; the result is
      /// whatever list the data object returns.
      /// </summary>
      public ArrayList GetInfraccoesByZonaParticipante(int ProvaID, int EtapaID, int ZonaID, int VeiculoID, int tipoInfraccao)
      {
         log.Debug("Listing Infraccao");
         ArrayList objs = null;
         try
         {
            objs = dbObj.GetInfraccoesByZonaParticipante(ProvaID, EtapaID, ZonaID, VeiculoID, tipoInfraccao);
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
      /// Lists participations for a ProvaID, EtapaID and ZonaID by delegating to the data object
      /// with the same error handling.
      /// </summary>
      public ArrayList GetParticipacaoProvaComInfraccoes(int ProvaID, int EtapaID, int ZonaID)
      {
         log.Debug("Listing Infraccao");
         ArrayList objs = null;
         try
         {
            objs = dbObj.GetParticipacaoProvaComInfraccoes(ProvaID, EtapaID, ZonaID);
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
      /// No debug entry is written before this lookup; errors follow the same translate-or-log path
      /// as the other methods.
      /// </summary>
      public ArrayList GetInfraccaoByProvaIDAndTipoInfraccaoID(int ProvaID, int EtapaID, int TipoInfraccaoID)
      {
         ArrayList objs = null;
         try
         {
            objs = dbObj.GetInfraccaoByProvaIDAndTipoInfraccaoID(ProvaID, EtapaID, TipoInfraccaoID);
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
   }
}
