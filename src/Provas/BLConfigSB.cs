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
	/// Class BLConfigSB
	/// </summary>
	public class BLConfigSB : IBLConfigSB
	{
		#region Property
		// Usada para ser vinculada aos valores da classe de persistencia.
		private IConfigSB pConfigSB;
		/// <summary>
		/// Changing this reference rebinds dbObj to the new entity.
		/// </summary>
		public IConfigSB ConfigSB
		{
			get {
				return this.pConfigSB;
			}
			set {
				this.pConfigSB = value;
				this.dbObj = new DALConfigSB(this.pConfigSB);
			}
		}
		#endregion

		#region Atributos

		// Determina se o ConfigSB é válido ou não
		private bool isValid;

		// Camada de persistência responsável pelo BLConfigSB
		private IDALConfigSB dbObj;

		// Classe de log de erros
		private ISRLog log;
		
		// Classe da camada responsável pelas mensagens de erro do banco
		IDALMensagemErro ErrorHelper;
		#endregion

		#region Construtor
		// Usado para ser vinculada aos valores da classe de persistencia.
		public BLConfigSB(IConfigSB pCon) : this()
		{
			if (pCon == null) log.Info("IConfigSB null");

			this.pConfigSB = pCon;
			// This replaces the unbound data-layer instance from the chained constructor. A null
			// entity is only logged.
			this.dbObj = new DALConfigSB(this.pConfigSB);

			if (this.dbObj == null) log.Error("DALConfigSB null");
		}
		/// <summary>
		/// The logger is created first so that both constructors can log. The data-layer object is
		/// bound to the still-null entity here.
		/// </summary>
		public BLConfigSB()
		{
			// Implementação da interface de log
			this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();

			this.log.Debug("Initializing BLConfigSB");

			// Verificando se a camada DAL foi instanciada corretamente
			this.dbObj = new DALConfigSB(this.pConfigSB);
			if (this.dbObj == null) log.Error("DALConfigSB null");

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
		// Método responsável por persistir o objeto IConfigSB no banco de dados
		public void Insert()
		{
			try {
				this.log.Debug("Inserting ConfigSB");
                if (this.Validate())
                {
                    this.log.Debug("ConfigSB valid");
                    this.dbObj.Insert();
                    this.log.Debug("ConfigSB inserted");
                }
                else
                {
                    this.log.Debug("ConfigSB invalid");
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
				this.log.Debug("Deleting ConfigSB");
				this.dbObj.Delete();
				this.log.Debug("ConfigSB deleted");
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
			// Unlike Insert, this skips Validate. Since Validate always returns true, the
			// behaviour is the same.
			try {
				this.log.Debug("Updating ConfigSB");
				this.dbObj.Update();
				this.log.Debug("ConfigSB updated");
			}
			catch(SRODL.Exceptions.DAL.DBMessage e) {
				throw new SRODL.Exceptions.DAL.DBException(this.ErrorHelper.ObterDescricaoErro(e.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch(Exception e) {
				this.log.Error(e.Message, e);
                throw;
			}
		}

		// Método responsável por retornar todos os objetos do banco de dados
		public ArrayList GetAllObjects()
		{
			this.log.Debug("Listing ConfigSB");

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
	}
}
