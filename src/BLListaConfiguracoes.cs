/*
 * Wraps one IListaConfiguracoes entity in business-layer operations that hand insert, delete,
 * update, listing and two lookups to a DALListaConfiguracoes built around that entity. The
 * constructors and the ListaConfiguracoes setter each rebuild that DAL object, so database calls
 * act on the entity most recently assigned. Each DAL call sits in the same try/catch. A DBMessage
 * becomes a DBException whose text is looked up from its error code, and any other exception is
 * logged and rethrown unchanged. Validation accepts every entity, so Insert and Update always
 * reach the DAL.
 */
using System;
using System.Collections;

using SRODL.ClassDefinition;
using SRODL.Exceptions.DAL;

using log4net;

using SRODL.Interfaces;
using SRODL.Interfaces.Gestao;

using SRDAL;
using SRDAL.ConnectionHelper;
using SRDAL.Utils;
using SafetyRally.Logger;

namespace SRBL
{
    public class BLListaConfiguracoes : IBLListaConfiguracoes, IBLStructure
    {
        /// <summary>
        /// Stays null after the parameterless constructor until ListaConfiguracoes is set. A null
        /// passed to the other constructor is logged at Info and stored anyway.
        /// </summary>
        private IListaConfiguracoes listaConf;
        private bool isValid;
        /// <summary>
        /// Built around listaConf, so any code that reassigns listaConf must also build a new one,
        /// as both constructors and the setter do.
        /// </summary>
        private IDALListaConfiguracoes dbObj;
        private ISRLog log;
        /// <summary>
        /// Turns DAL error codes into descriptions. It is created in the parameterless constructor,
        /// which the other constructor also runs.
        /// </summary>
        private IDALMensagemErro ErrorHelper;
        public IListaConfiguracoes ListaConfiguracoes
        {
            get { return listaConf; }
            // Building a new dbObj here is what moves database calls onto the new entity. Setting
            // only listaConf would leave dbObj built around the previous one.
            set { listaConf = value; dbObj = new DALListaConfiguracoes(listaConf); }
        }

        /// <summary>
        /// The ": this()" call runs first, so log and ErrorHelper already exist when the null check
        /// logs. The DAL object made there with a null entity is replaced below.
        /// </summary>
        public BLListaConfiguracoes(IListaConfiguracoes lst)
            : this()
        {

            if (lst == null)
                log.Info("IListaConfiguracoes Object null");
            listaConf = lst;

            dbObj = new DALListaConfiguracoes(listaConf);
            if (dbObj == null)
                log.Error("DALListaConfiguracoes object null");
        } 

        /// <summary>
        /// Gets the shared common logger before anything else logs. It then builds dbObj while
        /// listaConf is still null, and creates ErrorHelper last from that logger.
        /// </summary>
        public BLListaConfiguracoes()
        {
            log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLListaConfiguracoes object");

            dbObj = new DALListaConfiguracoes(listaConf);
            if (dbObj == null)
                log.Error("DALListaConfiguracoes object null");

            ErrorHelper = new MensagemErro(log);
        }
        #region Validation and Database Procedures

        //This Proc. Validates the particular object and sets the isValid property
        //flag accordingly
        public bool IsValid
        {
            get
            {
                // Runs Validate again on every read and stores the result in isValid; nothing
                // carries over between reads.
                isValid = this.Validate();
                return isValid;
            }
        }

        //This procedure validates the object
        public bool Validate()
        {
            // Accepts every entity, including a null one, so the invalid branches of Insert and
            // Update are not taken here.
            return true;
        }

        //This procedure inserts a object to Database
        public void Insert()
        {
            try
            {
                log.Debug("inserting ListaConfiguracoes");
                if (this.Validate())
                {
                    log.Debug("ListaConfiguracoes valid");
                    dbObj.Insert();
                    log.Debug("ListaConfiguracoes inserted");
                }
                else
                {
                    log.Error("ListaConfiguracoes object invalid");
                }
            }
            catch (DBMessage de)
            {
                // This DBException is thrown from a catch clause, so the catch (Exception) of the
                // same try does not see it and it is not logged here. Its text comes from
                // ErrorHelper, using the DBMessage's ErroCode and the Nacionality of the
                // DALConnectionManager instance.
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);
                
                // A bare throw rethrows the same exception with its original stack trace once it
                // has been logged.
                throw;
            }
        }

        //This procedure deletes a object from the Database
        public void Delete()
        {
            try
            {
                //IF WE RUN INTO SOME DATABASE ERROR, EXCEPTION WILL BE 
                //GENERATED FROM DALListaConfiguracoes

                log.Debug("Deleting ListaConfiguracoes");

                // Delete does not call Validate; it runs against whatever entity dbObj was built
                // with.
                dbObj.Delete();

                log.Debug("ListaConfiguracoes deleted");
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);

                throw;
            }
        }

        //This procedure updates a object from the Database
        public void Update()
        {
            try
            {
                //IF WE RUN INTO SOME DATABASE ERROR, EXCEPTION WILL BE 
                //GENERATED FROM DALListaConfiguracoes
                log.Debug("Updating ListaConfiguracoes");

                if (this.Validate())
                {
                    log.Debug("ListaConfiguracoes object valid");

                    dbObj.Update();

                    log.Debug("ListaConfiguracoes updated");
                }
                else
                {
                    log.Debug("ListaConfiguracoes invalid");
                }
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);

                throw;
            }
        }

        //This function returns all objects as a list
        public System.Collections.ArrayList GetAllObjects()
        {
            log.Debug("Listing ListaConfiguracoes");
            // Only the DAL call assigns this. If that call throws, the method throws too, so the
            // value returned is always the DAL's own result.
            ArrayList arrayDADOS = null;
            try
            {
                //IF WE RUN INTO ANY PROBLEM, EXCEPTION WILL BE 
                //GENERATED FROM THE DALListaConfiguracoes component.
                arrayDADOS = dbObj.GetAllObjects();
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);

                throw;
            }
            return arrayDADOS;
        }

        #endregion

        #region Specific methods for structure

        /// <summary>
        /// Gets the lista de configurações identified by ListaID and ProtocoloID
        /// </summary>
        /// <param name="ListaID"></param>
        /// <param name="ProtocoloID"></param>
        /// <returns></returns>
        public IListaConfiguracoes GetListaConfiguracoesByID(int ListaID, int ProtocoloID)
        {
            log.Debug("Listing GetListaConfiguracoesByID");
            IListaConfiguracoes retListaConfiguracoes = null;

            try
            {
                retListaConfiguracoes = dbObj.GetListaConfiguracoesByID(ListaID, ProtocoloID);
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);
                throw;
            }

            return retListaConfiguracoes;
        }

        /// <summary>
        /// Returns Lista Configurações by role of a user (eg.: Admin, Operador Contabilidade..)
        /// </summary>
        /// <param name="ProtocoloID"></param>
        /// <param name="GrupoOperadorID"></param>
        /// <returns></returns>
        public ArrayList GetListaConfiguracoesByOperadorID(int ProtocoloID, int GrupoOperadorID)
        {
            log.Debug("Listing ListaConfiguracoes GetListaConfiguracoesByOperadorID");
            ArrayList retList = null;

            try
            {
                // ProtocoloID comes first here but second in GetListaConfiguracoesByID. Each
                // method passes its arguments to the DAL in the order received.
                retList = dbObj.GetListaConfiguracoesByOperadorID(ProtocoloID, GrupoOperadorID);
            }
            catch (DBMessage de)
            {
                throw new DBException(ErrorHelper.ObterDescricaoErro(de.ErroCode, DALConnectionManager.GetInstance().Nacionality));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message, exc);
                throw;
            }

            return retList;
        }


        #endregion
    }
}
