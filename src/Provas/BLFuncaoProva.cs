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
	/// Class BLFuncaoProva
	/// </summary>
	public class BLFuncaoProva : IBLFuncaoProva
	{
		#region Property
		// Usada para ser vinculada aos valores da classe de persistencia.
		private IFuncaoProva pFuncaoProva;
		/// <summary>
		/// Assigning here rebinds dbObj to the new entity.
		/// </summary>
		public IFuncaoProva FuncaoProva
		{
			get {
				return this.pFuncaoProva;
			}
			set {
				this.pFuncaoProva = value;
				this.dbObj = new DALFuncaoProva(this.pFuncaoProva);
			}
		}
		#endregion

		#region Atributos

		// Determina se a FuncaoProva é válida ou não
		private bool isValid;

		// Camada de persistência responsável pelo BLFuncaoProva
		private IDALFuncaoProva dbObj;

		// Classe de log de erros
		private ISRLog log;
		
		// Classe da camada responsável pelas mensagens de erro do banco
		IDALMensagemErro ErrorHelper;
		#endregion

		#region Construtor
		// Usado para ser vinculada aos valores da classe de persistencia.
		public BLFuncaoProva(IFuncaoProva pFunc) : this()
		{
			// A null entity is only logged. Since Validate always passes, any null failure comes
			// from the data layer.
			if (pFunc == null) log.Info("IFuncaoProva null");

			this.pFuncaoProva = pFunc;
			// This replaces the unbound data-layer instance created by the chained constructor.
			this.dbObj = new DALFuncaoProva(this.pFuncaoProva);

			if (this.dbObj == null) log.Error("DALFuncaoProva null");
		}
		/// <summary>
		/// The other constructor chains here first, so log exists before it is used there. The
		/// data-layer object made here is bound to a still-null entity.
		/// </summary>
		public BLFuncaoProva()
		{
			// Implementação da interface de log
			this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();

			this.log.Debug("Initializing BLFuncaoProva");

			// Verificando se a camada DAL foi instanciada corretamente
			this.dbObj = new DALFuncaoProva(this.pFuncaoProva);
			if (this.dbObj == null) log.Error("DALFuncaoProva null");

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

		/// <summary>
		/// There are no rules for this entity, so Insert and Update always reach the data layer.
		/// </summary>
		public bool Validate()
		{
			// Nenhuma validação a ser feita
			return true;
		}
		#endregion

		#region Métodos da Interface IDBStructure
		// Método responsável por persistir o objeto IFuncaoProva no banco de dados
		public void Insert()
		{
			try {
				this.log.Debug("Inserting FuncaoProva");
                if (this.Validate())
                {
                    this.log.Debug("FuncaoProva valid");
                    this.dbObj.Insert();
                    this.log.Debug("FuncaoProva inserted");
                }
                else
                {
                    this.log.Debug("FuncaoProva invalid");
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
				this.log.Debug("Deleting FuncaoProva");
				this.dbObj.Delete();
				this.log.Debug("FuncaoProva deleted");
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
				this.log.Debug("Updating FuncaoProva");
                if (this.Validate())
                {
                    this.log.Debug("FuncaoProva valid");
                    this.dbObj.Update();
                    this.log.Debug("FuncaoProva updated");
                }
                else
                {
                    this.log.Debug("FuncaoProva invalid");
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
			this.log.Debug("Listing FuncaoProva");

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
		public ArrayList GetFuncaoProvaByProvaID(int provaID)
		{
			this.log.Debug("Listing GetFuncaoProvaByProvaID");

			ArrayList lista = null;
			try
			{
				lista = this.dbObj.GetFuncaoProvaByProvaID(provaID);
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
		#endregion
	}
}
