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
	/// Class BLModoFuncionamento
	/// </summary>
	public class BLModoFuncionamento : IBLModoFuncionamento
	{
		#region Property
		// Usada para ser vinculada aos valores da classe de persistencia.
		private IModoFuncionamento pModoFuncionamento;
		/// <summary>
		/// The setter rebinds dbObj to the new entity.
		/// </summary>
		public IModoFuncionamento ModoFuncionamento
		{
			get {
				return this.pModoFuncionamento;
			}
			set {
				this.pModoFuncionamento = value;
				this.dbObj = new DALModoFuncionamento(this.pModoFuncionamento);
			}
		}
		#endregion

		#region Atributos

		// Determina se o ModoFuncionamento é válido ou não
		private bool isValid;

		// Camada de persistência responsável pelo BLModoFuncionamento
		private IDALModoFuncionamento dbObj;

		// Classe de log de erros
		private ISRLog log;
		
		// Classe da camada responsável pelas mensagens de erro do banco
		IDALMensagemErro ErrorHelper;
		#endregion

		#region Construtor
		// Usado para ser vinculada aos valores da classe de persistencia.
		public BLModoFuncionamento(IModoFuncionamento pModo) : this()
		{
			// A null entity is only logged. Insert, Update and IsValid later fail inside
			// ValidaModo when they read Modo through it.
			if (pModo == null) log.Info("IModoFuncionamento null");

			this.pModoFuncionamento = pModo;
			// Rebinds the data layer to the entity given here. This replaces the unbound instance
			// created by the chained constructor.
			this.dbObj = new DALModoFuncionamento(this.pModoFuncionamento);

			if (this.dbObj == null) log.Error("DALModoFuncionamento null");
		}
		/// <summary>
		/// Builds the logger, the data-layer object and the error helper. The other constructor
		/// chains here first, so its own null check on pModo can already use the log.
		/// </summary>
		public BLModoFuncionamento()
		{
			// Implementação da interface de log
			this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();

			this.log.Debug("Initializing BLModoFuncionamento");

			// Verificando se a camada DAL foi instanciada corretamente
			this.dbObj = new DALModoFuncionamento(this.pModoFuncionamento);
			if (this.dbObj == null) log.Error("DALModoFuncionamento null");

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
			// Validation runs again on every read, so the result always reflects the current Modo
			// and may throw instead of returning false.
			get {
				// Atualiza a propriedade validar
				this.isValid = this.Validate();
				// Retorna validado
				return this.isValid;
			}
		}
		
		public bool Validate()
		{
			return ValidaModo();
		}
		#endregion

		#region Métodos da Interface IDBStructure
		// Método responsável por persistir o objeto IModoFuncionamento no banco de dados
		public void Insert()
		{
			try {
				this.log.Debug("Inserting ModoFuncionamento");
                if (this.Validate())
                {
                    this.log.Debug("ModoFuncionamento valid");
                    this.dbObj.Insert();
                    this.log.Debug("ModoFuncionamento inserted");
                }
                else
                {
                    this.log.Debug("Indicativo invalid");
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
				this.log.Debug("Deleting ModoFuncionamento");
                this.dbObj.Delete();
                this.log.Debug("ModoFuncionamento deleted");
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
			try {
				this.log.Debug("Updating ModoFuncionamento");
                if (this.Validate())
                {
                    this.log.Debug("ModoFuncionamento valid");
                    this.dbObj.Update();
                    this.log.Debug("ModoFuncionamento updated");
                }
                else
                {
                    this.log.Debug("Indicativo invalid");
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

		// Método responsável por retornar todos os objetos do banco de dados
		public ArrayList GetAllObjects()
		{
			this.log.Debug("Listing ModoFuncionamentos");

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

		#region Método de Validação
		/// <summary>
		/// Validate returns true or throws, so it never returns false. The "invalid" branches in
		/// Insert and Update are therefore never reached from here.
		/// </summary>
		protected bool ValidaModo()
		{
			// A null Modo throws ArgumentNullException, and an empty Modo throws
			// ArgumentException. For example, Modo "" fails with "Preenchimento necessário!".
			if (this.pModoFuncionamento.Modo == null)
			{
				throw new ArgumentNullException("Modo","Não foi instanciada a property");
			}
			bool bRet = (this.pModoFuncionamento.Modo.Length > 0);
			if (!bRet)
			{
				throw new ArgumentException("Preenchimento necessário!", "Modo");
			}
			return bRet;
		}
		#endregion

		/// <summary>
		/// This overload takes the enum, and the next one takes the raw int identifier. Both go to
		/// the same-named lookup in the data layer.
		/// </summary>
		public IModoFuncionamento GetModoFuncionamentoByID(ModoFuncionamentoEnum modoID)
		{
			this.log.Debug("Listing GetModoFuncionamentoByID");

			IModoFuncionamento modo = null;
			try
			{
				modo = this.dbObj.GetModoFuncionamentoByID(modoID);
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
			return modo;
		}

		public IModoFuncionamento GetModoFuncionamentoByID(int modoID)
		{
			this.log.Debug("Listing GetModoFuncionamentoByID");

			IModoFuncionamento modo = null;
			try
			{
				modo = this.dbObj.GetModoFuncionamentoByID(modoID);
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
			return modo;
		}
	}
}
