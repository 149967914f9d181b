using System;
using System.Collections;
using SRODL.Interfaces.Provas;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces;
using SRODL.Exceptions.DAL;
using SRODL.Exceptions.BL;
using SRDAL;
using SRDAL.Provas;
using SRDAL.Utils;
using SRODL;
using SRDAL.ConnectionHelper;
using SafetyRally.Logger;

namespace SRBL.Provas
{
	/// <summary>
	/// Class BLConfigModem
	/// </summary>
	public class BLConfigModem : IBLConfigModem
	{
		#region Property
		// Usada para ser vinculada aos valores da classe de persistencia.
		private IConfigModem pConfigModem;
		/// <summary>
		/// The setter rebinds dbObj to the new entity.
		/// </summary>
		public IConfigModem ConfigModem
		{
			get {
				return this.pConfigModem;
			}
			set {
				this.pConfigModem = value;
				this.dbObj = new DALConfigModem(this.pConfigModem);
			}
		}
		#endregion

		#region Atributos

		// Determina se o ConfigModem é válido ou não
		private bool isValid;

		// Camada de persistência responsável pelo BLConfigModem
		private IDALConfigModem dbObj;

		// Classe de log de erros
		private ISRLog log;
		
		// Classe da camada responsável pelas mensagens de erro do banco
		IDALMensagemErro ErrorHelper;
		#endregion

		#region Construtor
		// Usado para ser vinculada aos valores da classe de persistencia.
		public BLConfigModem(IConfigModem pCon) : this()
		{
			if (pCon == null) log.Info("IConfigModem null");

			this.pConfigModem = pCon;
			// Rebinds the data layer to the given entity. A null entity is only logged, never
			// rejected.
			this.dbObj = new DALConfigModem(this.pConfigModem);

			if (this.dbObj == null) log.Error("DALConfigModem null");
		}
		/// <summary>
		/// Builds the logger and error helper first. The data-layer object made here has a null
		/// entity until the other constructor or the setter replaces it.
		/// </summary>
		public BLConfigModem()
		{
			// Implementação da interface de log
            this.log = SRLogManager.GetCommonLogger();

			this.log.Debug("Initializing BLConfigModem");

			// Verificando se a camada DAL foi instanciada corretamente
			this.dbObj = new DALConfigModem(this.pConfigModem);
			if (this.dbObj == null) log.Error("DALConfigModem null");

			ErrorHelper = new MensagemErro(log);
		}
		#endregion

		#region Métodos
		/// <summary>
		/// Determina se a classe há contem valores válidos ou não
		/// ao ser executado.
		/// </summary>
		public bool IsValid
		{
			get {
				// Atualiza a propriedade validar
				this.isValid = this.Validate();
				// Retorna validado
				return this.isValid;
			}
		}

		public bool Validate()
		{
			// Nenhuma validação a ser feita
			return true;
		}
		#endregion

		#region Métodos da Interface IDBStructure
		// Método responsável por persistir o objeto IConfigModem no banco de dados
		public void Insert()
		{
			try {
				this.log.Debug("Inserting ConfigModem");
                if (this.Validate())
                {
                    this.log.Debug("ConfigModem valid");
                    this.dbObj.Insert();
                    this.log.Debug("ConfigModem inserted");
                }
                else
                {
                    this.log.Debug("ConfigModem invalid");
                }
			}
			catch(SRODL.Exceptions.DAL.DBMessage e) {
				throw new SRODL.Exceptions.DAL.DBException(this.ErrorHelper.ObterDescricaoErro(e.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch(Exception e) {
				this.log.Error(e.Message, e);
                throw;
			}
		}

		// Método responsável por excluir o objeto do banco de dados
		public void Delete()
		{
			try {
				this.log.Debug("Deleting ConfigModem");
				this.dbObj.Delete();
				this.log.Debug("ConfigModem deleted");
			}
			catch(SRODL.Exceptions.DAL.DBMessage e) {
				throw new SRODL.Exceptions.DAL.DBException(this.ErrorHelper.ObterDescricaoErro(e.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch(Exception e) {
				this.log.Error(e.Message, e);
                throw;
			}
		}

		// Método responsável por atualizar os dados do objeto no banco de dados
		public void Update()
		{
			// Delegates with null so the data layer updates its bound entity in place. Both update
			// paths share one piece of error handling.
			Update(null);
		}

		// Método responsável por retornar todos os objetos do banco de dados
		public ArrayList GetAllObjects()
		{
			this.log.Debug("Listing ConfigModem");

			ArrayList lista = null;
			try {
				lista = this.dbObj.GetAllObjects();
			}
			catch(SRODL.Exceptions.DAL.DBMessage e) {
				throw new SRODL.Exceptions.DAL.DBException(this.ErrorHelper.ObterDescricaoErro(e.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch(Exception e) {
				this.log.Error(e.Message, e);
                throw;
			}
			return lista;
		}
		#endregion

		#region Métodos Adicionais

		// Método responsável por retornar os objetos de uma prova
		public ArrayList GetConfigModemByProvaID(int provaID)
		{
			this.log.Debug("Listing GetConfigModemByProvaID");

			ArrayList lista = null;
			try
			{
				lista = this.dbObj.GetConfigModemByProvaID(provaID);
			}
			catch (SRODL.Exceptions.DAL.DBMessage e)
			{
				throw new SRODL.Exceptions.DAL.DBException(this.ErrorHelper.ObterDescricaoErro(e.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception e)
			{
				this.log.Error(e.Message, e);
				throw;
			}
			return lista;
		}

		// Método responsável por atualizar os dados do objeto no banco de dados
		public void Update(IConfigModem novo)
		{
			try
			{
				this.log.Debug("Updating ConfigModem");
				if (this.Validate())
				{
					this.log.Debug("ConfigModem valid");
					// Null means update the bound entity. Otherwise the data layer gets the
					// replacement values, and Validate here checks nothing about them.
					if (novo == null)
					{
						this.dbObj.Update();
					}
					else
					{
						//A própria DAL deve checar se é vilido o novo.
						this.dbObj.Update(novo);
					}
					this.log.Debug("ConfigModem updated");
				}
				else
				{
					this.log.Debug("ConfigModem invalid");
				}
			}
			catch (SRODL.Exceptions.DAL.DBMessage e)
			{
				throw new SRODL.Exceptions.DAL.DBException(this.ErrorHelper.ObterDescricaoErro(e.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception e)
			{
				this.log.Error(e.Message, e);
				throw;
			}
		}

		// Método responsável por retornar o objeto de um modem de uma prova
		public IConfigModem GetConfigModemByModemID(int provaID, int modemID)
		{
			this.log.Debug("Listing GetConfigModemByModemID");

			IConfigModem confmodem = null;
			try
			{
				confmodem = this.dbObj.GetConfigModemByModemID(provaID,modemID);
			}
			catch (SRODL.Exceptions.DAL.DBMessage e)
			{
				throw new SRODL.Exceptions.DAL.DBException(this.ErrorHelper.ObterDescricaoErro(e.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception e)
			{
				this.log.Error(e.Message, e);
				throw;
			}
			return confmodem;
		}
		#endregion
	}
}
