/*
 * Wraps data-access calls for SIM cards with validation, logging and error translation. Each
 * instance holds one card and a DALCartao built around that same card, and rebuilds the DALCartao
 * whenever the card is replaced. Insert and Update run Validate first, and the validators throw
 * ArgumentException instead of returning false. Every data-access call catches DBMessage and
 * rethrows a DBException with a localised description, while other exceptions are logged and
 * rethrown unchanged. InserirGama validates its own arguments through ValidaGama and does not read
 * the held card.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Cartoes;
using SRODL.Exceptions.DAL;
using SRODL.Interfaces;
using SRODL.Interfaces.Cartoes;
using SRDAL.Utils;
using SRDAL.Cartoes;
using SRDAL.ConnectionHelper;
using SafetyRally.Logger;

namespace SRBL.Cartoes
{
	/// <summary>
	/// 
	/// Business Layer for Simcard Appliuation
	/// </summary>
	public class BLCartao : IBLCartao, IBLStructure
	{
		#region Privates

		private ICartaoSIM card;
		private bool isValid;
		/// <summary>
		/// Always built around the current value of card, so it must be rebuilt whenever card
		/// changes.
		/// </summary>
		private IDALCartao dbObj;
		private SafetyRally.Logger.ISRLog log;
		/// <summary>
		/// Turns DBMessage error codes into readable text in the catch blocks.
		/// </summary>
		private SRODL.Interfaces.IDALMensagemErro ErrorHelper;

		#endregion
		#region Publics

		/// <summary>
		/// Get or set the value of Simcard
		/// </summary>
		public ICartaoSIM SimCard
		{
			get { return card; }
			// Rebuilding dbObj here keeps the data-access object working on the card just assigned
			// rather than on the previous one.
			set { card = value; dbObj = new DALCartao(this.card); }
		}

		/// <summary>
		/// Constructor for BLCartao
		/// </summary>
		/// <param name="card">Type : ICartaoSIM - Value should be passed</param>
		public BLCartao(ICartaoSIM card)
			: this()
		{
			// A null card is only logged; Validate dereferences card, so Insert and Update with a
			// null card end in a NullReferenceException.
			if (card == null)
				this.log.Info("ISimcard Object null");

			this.card = card;
			dbObj = new DALCartao(this.card);
			if (dbObj == null)
				this.log.Error("DALCartao object null");
		}

		/// <summary>
		/// Constructor for BLCartao
		/// </summary>
		public BLCartao()
		{
			this.log = SafetyRally.Logger.SRLogManager.GetCommonLogger();
			this.log.Debug("initializing BLCartao object");

			// card is still null at this point; the card constructor chains here and then replaces
			// dbObj with one built around the given card.
			dbObj = new DALCartao(this.card);
			if (dbObj == null)
				this.log.Error("DALCartao object null");

			this.ErrorHelper = new SRDAL.Utils.MensagemErro(this.log);
		}

		/// <summary>
		/// Validate the simcard object
		/// </summary>
		public bool IsValid
		{
			get
			{
				// Recomputed on every read and may throw, because the validators throw on bad
				// input.
				this.isValid = this.Validate();
				return this.isValid;
			}
		}

		/// <summary>
		/// Validate the simcard object
		/// </summary>
		public bool Validate()
		{
			// Short-circuits left to right, so a bad Numero is reported before Nome or Pin are
			// checked.
			return this.ValidaNumero() && this.ValidaNome() && this.ValidaPin();
		}

		/// <summary>
		/// Insert Routine
		/// </summary>
		public void Insert()
		{
			try
			{
				this.log.Debug("inserting SimCard");
				// An ArgumentException from the validators falls through to the general catch
				// below, where it is logged and rethrown.
				if (this.Validate())
				{
					this.log.Debug("Simcard valid");
					dbObj.Insert();
					this.log.Debug("Simcard inserted");
				}
				else
				{
					this.log.Error("Simcard object invalid");
				}
			}
			catch (DBMessage ex)
			{
				// The message comes from the error code and the connection's Nacionality; the
				// DBMessage is not attached to the new exception.
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}

		/// <summary>
		/// Delete Routine
		/// </summary>
		public void Delete()
		{

			try
			{
				this.log.Debug("Deleting Simcard");
				// Deletes without validating, so a card that fails Validate can still be removed.
				dbObj.Delete();
				this.log.Debug("Simcard deleted");
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}

		/// <summary>
		/// Update Routine
		/// </summary>
		public void Update()
		{
			try
			{
				this.log.Debug("Updating Simcard");
				if (this.Validate())
				{
					this.log.Debug("Simcard object valid");
					dbObj.Update();
					this.log.Debug("Simcard updated");
				}
				else
				{
					this.log.Debug("Simcard invalid");
				}
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}

		/// <summary>
		/// Returns all the Simcards in the database
		/// </summary>
		/// <returns>ArrayList with ICartaoSIM objects</returns>
		public ArrayList GetAllObjects()
		{
			this.log.Debug("Listing Simcards");
			ArrayList cardList = null;
			try
			{
				cardList = dbObj.GetAllObjects();
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
			return cardList;
		}

		public void InserirGama(string numeroInicial, int numTotal, string nome, int nomeCounter, bool hasPin, string pin, int estado)
		{
			try
			{
				// numTotal and nomeCounter are not checked and are passed on to the data layer
				// unchanged.
				if (this.ValidaGama(numeroInicial, 
									numTotal,
									nome, 
									nomeCounter,
									hasPin, 
									pin,
									estado))
				{
					this.log.DebugFormat("Inserting Simcard range with [{0}] cards", numTotal);
					dbObj.InserirGama(numeroInicial, numTotal, nome,nomeCounter, hasPin, pin,estado);
					this.log.Debug("Simcard range inserted");
				}
			}
			catch (DBMessage ex)
			{
				throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
			catch (Exception ex)
			{
				this.log.Error(ex.Message, ex);
				throw;
			}
		}

		/// <summary>
		/// Get a ICartaoSIM object specified by the ID
		/// </summary>
		/// <param name="ID">ID of the requested object</param>
		/// <returns></returns>
		public ICartaoSIM GetCartaoByID(int ID)
		{
			ICartaoSIM cartao = null;
			try
			{
				cartao = dbObj.GetCartaoByID(ID);

				this.log.Debug("Found Simcard");
			}
			catch (DBMessage ex)
			{
                throw new DBException(this.ErrorHelper.ObterDescricaoErro(ex.ErroCode, DALConnectionManager.GetInstance().Nacionality));
			}
            catch (Exception ex)
            {
                this.log.Error(ex.Message, ex);
                throw;
            }
			return cartao;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Validate whether the Numero is given or not
		/// </summary>
		/// <returns>Boolean </returns>
		protected bool ValidaNumero()
		{
			// Only the length is checked, so any nine characters pass.
			if (this.card.Numero == null)
				throw new ArgumentNullException("Numero", "Não foi instanciada a property");

			bool ok = (this.card.Numero.Length == 9);
			if (!ok)
				throw new ArgumentException("Tem que ter 9 dígitos!", "Numero");

			return ok;
		}

		/// <summary>
		/// Validate whether the Name is given or not
		/// </summary>
		/// <returns>Boolean </returns>
		protected bool ValidaNome()
		{
			if (this.card.Nome == null)
				throw new ArgumentNullException("Nome", "Não foi instanciada a property");

			bool ok = (this.card.Nome.Length > 0);
			if (!ok)
				throw new ArgumentException("Tem que preencher o Nome!!", "Nome");

			return ok;
		}

		/// <summary>
		/// Validate whether the Pin is given or not
		/// </summary>
		/// <returns>Boolean </returns>
		protected bool ValidaPin()
		{
			// When HasPin is false the Pin value is ignored entirely, even if it is set or too
			// short.
			if (this.card.HasPin && this.card.Pin == null)
				throw new ArgumentNullException("Pin", "Não foi instanciada a property");

			bool ok = !this.card.HasPin || (this.card.HasPin && this.card.Pin != null);
			if (!ok)
				throw new ArgumentException("Indicou que o cartão tem o código pin activo, mas não o indicou", "Pin");

			if (this.card.Pin != null && this.card.HasPin)
			{
				// Minimum of four characters with no upper limit, unlike ValidaGama, which caps
				// the pin at eight.
				ok = (this.card.Pin.Length >= 4);
				if (!ok)
					throw new ArgumentException("Tem que indicar um pin com pelo menos 4 digitos", "Pin");
			}
			return ok;
		}

		/// <summary>
		/// Validate whether the Numero and pin are given or not
		/// </summary>
		/// <returns>Boolean </returns>
		private bool ValidaGama(string numeroInicial, int numTotal, string nome, int nomeCounter, bool hasPin, string pin, int estado)
		{
			// A null numeroInicial throws NullReferenceException here rather than
			// ArgumentException.
			bool ok = (numeroInicial.Length == 9);
			if (!ok)
				throw new ArgumentException("Tem que ter 9 dígitos!", "Numero");

			// The name is trimmed first, so "   " is rejected as empty.
			ok = (nome.Trim().Length > 0);
			if (!ok)
				throw new ArgumentException("Tem que preencher o nome!", "Nome");

			if (hasPin)
			{
				// A null pin with hasPin true throws NullReferenceException at the Trim call.
				ok = (pin.Trim().Length > 0);
				if (!ok)
					throw new ArgumentException("Tem que preencher o pin!", "Pin");

				// The length is measured untrimmed: "1234" (4) and "12345678" (8) pass, while
				// "123" (3) and "123456789" (9) throw.
				ok = (pin.Length > 3 && pin.Length < 9);
				if (!ok)
					throw new ArgumentException("Pin entre [4, 8] dígitos!", "Pin");

			}

			// Zero or a negative estado is treated as no state chosen.
			ok = (estado >= 1);
			if (!ok)
				throw new ArgumentException("Não indicou um estado!", "Estado");

			return ok;
		}

		#endregion
	}
}
