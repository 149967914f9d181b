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
	/// Class BLConfigSBDetalhe
	/// </summary>
	public class BLConfigSBDetalhe : IBLConfigSBDetalhe
	{
		#region Property
		// Usada para ser vinculada aos valores da classe de persistencia.
		private IConfigSBDetalhe pConfigSBDetalhe;
		/// <summary>
		/// The setter rebinds dbObj, so Insert, Update and Delete act on the new entity.
		/// </summary>
		public IConfigSBDetalhe ConfigSBDetalhe
		{
			get {
				return this.pConfigSBDetalhe;
			}
			set {
				this.pConfigSBDetalhe = value;
				this.dbObj = new DALConfigSBDetalhe(this.pConfigSBDetalhe);
			}
		}
		#endregion

		#region Atributos

		// Determina se o ConfigSBDetalhe é válido ou não
		private bool isValid;

		// Camada de persistência responsável pelo BLConfigSBDetalhe
		private IDALConfigSBDetalhe dbObj;

		// Classe de log de erros
		private ISRLog log;
		
		// Classe da camada responsável pelas mensagens de erro do banco
		IDALMensagemErro ErrorHelper;
		#endregion

		#region Construtor
		// Usado para ser vinculada aos valores da classe de persistencia.
		public BLConfigSBDetalhe(IConfigSBDetalhe pCon) : this()
		{
			if (pCon == null) log.Info("IConfigSBDetalhe null");

			this.pConfigSBDetalhe = pCon;
			// Rebinds persistence to the given entity. A null entity is only logged here, and any
			// failure from it surfaces later in the data layer.
			this.dbObj = new DALConfigSBDetalhe(this.pConfigSBDetalhe);

			if (this.dbObj == null) log.Error("DALConfigSBDetalhe null");
		}
		/// <summary>
		/// Sets up the logger, the data layer and the error helper. The data layer starts bound to
		/// a null entity until the other constructor or the setter rebinds it.
		/// </summary>
		public BLConfigSBDetalhe()
		{
			// Implementação da interface de log
			this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();

			this.log.Debug("Initializing BLConfigSBDetalhe");

			// Verificando se a camada DAL foi instanciada corretamente
			this.dbObj = new DALConfigSBDetalhe(this.pConfigSBDetalhe);
			if (this.dbObj == null) log.Error("DALConfigSBDetalhe null");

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
		// Método responsável por persistir o objeto IConfigSBDetalhe no banco de dados
		public void Insert()
		{
			try {
				this.log.Debug("Inserting ConfigSBDetalhe");
                if (this.Validate())
                {
                    this.log.Debug("ConfigSBDetalhe valid");
                    this.dbObj.Insert();
                    this.log.Debug("ConfigSBDetalhe inserted");
                }
                else
                {
                    this.log.Debug("ConfigSBDetalhe invalid");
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
				this.log.Debug("Deleting ConfigSBDetalhe");
				this.dbObj.Delete();
				this.log.Debug("ConfigSBDetalhe deleted");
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
			// Update calls the data layer without running Validate, while Insert does run it. With
			// no rules defined, both proceed the same way.
			try {
				this.log.Debug("Updating ConfigSBDetalhe");
                this.dbObj.Update();
                this.log.Debug("ConfigSBDetalhe updated");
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
			this.log.Debug("Listing ConfigSBDetalhe");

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
