/*
 * Exercises the SIM card BL classes against the database. The helpers build rows in dependency
 * order: a card needs a state row, and a CartaoGrupo link needs an operator group, a card and a
 * device from Dados.NovaSafetyBox. Each CRUD test follows one pattern: insert, read back by ID,
 * update through a second BL instance given the same object, find the row in GetAllObjects, delete
 * it, and expect the ID lookup to return null. Other tests pin down the validation rules and
 * InserirGama, which writes a run of cards with consecutive numbers and names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SRBL.Cartoes;
using SRODL.ClassDefinition.Cartoes;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// SIM cards, their states, operator groups and the card a device uses per group.
    /// </summary>
    public class CartoesTests
    {
        /// <summary>
        /// Observacoes is set to an empty string because null fails validation while an empty
        /// string passes.
        /// </summary>
        private static EstadoCartaoSIM NovoEstado()
        {
            EstadoCartaoSIM estado = new EstadoCartaoSIM();
            estado.Status = Dados.Unico("Activo ");
            estado.Observacoes = "";
            new BLEstadoCartao(estado).Insert();
            return estado;
        }

        /// <summary>
        /// Validation rejects a null or empty Description or Smsc, so the helper fills both.
        /// </summary>
        private static GrupoOperador NovoGrupo()
        {
            GrupoOperador grupo = new GrupoOperador();
            grupo.Description = Dados.Unico("Operador ");
            grupo.Smsc = "+351911616161";
            new BLGrupoOperador(grupo).Insert();
            return grupo;
        }

        /// <summary>
        /// Numero has the nine characters that validation requires, and eight characters are
        /// rejected. Each call also creates its own state row for the card to reference.
        /// </summary>
        private static CartaoSIM NovoCartao()
        {
            CartaoSIM cartao = new CartaoSIM();
            cartao.Numero = "912345678";
            cartao.Nome = Dados.Unico("Cartao ");
            cartao.EstadoCartaoSIMID = NovoEstado().EstadoCartaoSIMID;
            new BLCartao(cartao).Insert();
            return cartao;
        }

        /// <summary>
        /// A new card for a new operator group, not yet tied to a device.
        /// </summary>
        public static CartaoGrupo NovaLigacao()
        {
            // The link is returned without being inserted and without a DispositivoID; the caller
            // sets the device and then inserts it.
            CartaoGrupo ligacao = new CartaoGrupo();
            ligacao.GrupoOperadorID = NovoGrupo().GrupoOperadorID;
            ligacao.CartaoSIMID = NovoCartao().CartaoSIMID;
            return ligacao;
        }

        /// <summary>
        /// Returns the cards whose Nome starts with the prefix, in the order GetAllObjects yields
        /// them, which the range test compares element by element.
        /// </summary>
        private static List<ICartaoSIM> CartoesComNome(string nome)
        {
            return new BLCartao().GetAllObjects().Cast<ICartaoSIM>().Where(c => c.Nome.StartsWith(nome)).ToList();
        }

        [Fact]
        public void EstadoCartao_InsereLeActualizaListaEApaga()
        {
            EstadoCartaoSIM estado = NovoEstado();
            BLEstadoCartao bl = new BLEstadoCartao(estado);
            Assert.Equal(estado.Status, bl.GetEstadoCartaoByID(estado.EstadoCartaoSIMID).Status);

            estado.Observacoes = "Suspenso";
            new BLEstadoCartao { CardStatus = estado }.Update();
            Assert.Equal("Suspenso", bl.GetEstadoCartaoByID(estado.EstadoCartaoSIMID).Observacoes);
            Assert.Contains(bl.GetAllObjects().Cast<IEstadoCartaoSIM>(), e => e.EstadoCartaoSIMID == estado.EstadoCartaoSIMID);

            bl.Delete();
            Assert.Null(bl.GetEstadoCartaoByID(estado.EstadoCartaoSIMID));
        }

        [Fact]
        public void GrupoOperador_InsereLeActualizaListaEApaga()
        {
            GrupoOperador grupo = NovoGrupo();
            BLGrupoOperador bl = new BLGrupoOperador(grupo);
            Assert.Equal(grupo.Description, bl.GetGrupoOperadorByID(grupo.GrupoOperadorID).Description);

            grupo.Smsc = "+351936210000";
            new BLGrupoOperador { GrupoOperador = grupo }.Update();
            Assert.Equal("+351936210000", bl.GetGrupoOperadorByID(grupo.GrupoOperadorID).Smsc);
            Assert.Contains(bl.GetAllObjects().Cast<IGrupoOperador>(), g => g.GrupoOperadorID == grupo.GrupoOperadorID);

            bl.Delete();
            Assert.Null(bl.GetGrupoOperadorByID(grupo.GrupoOperadorID));
        }

        [Fact]
        public void Cartao_InsereLeActualizaListaEApaga()
        {
            CartaoSIM cartao = NovoCartao();
            BLCartao bl = new BLCartao(cartao);
            ICartaoSIM lido = bl.GetCartaoByID(cartao.CartaoSIMID);
            Assert.Equal("912345678", lido.Numero);
            Assert.Equal(cartao.EstadoCartaoSIMID, lido.EstadoCartaoSIMID);

            // With HasPin true, validation demands a four-character Pin, so the two change
            // together.
            cartao.HasPin = true;
            cartao.Pin = "4321";
            new BLCartao { SimCard = cartao }.Update();
            Assert.Equal("4321", bl.GetCartaoByID(cartao.CartaoSIMID).Pin);
            Assert.Contains(bl.GetAllObjects().Cast<ICartaoSIM>(), c => c.CartaoSIMID == cartao.CartaoSIMID);

            bl.Delete();
            Assert.Null(bl.GetCartaoByID(cartao.CartaoSIMID));
        }

        [Fact]
        public void CartaoGrupo_InsereLeActualizaListaEApaga()
        {
            CartaoGrupo ligacao = NovaLigacao();
            // A new device, so the link inserted below is the only one it has.
            ligacao.DispositivoID = Dados.NovaSafetyBox().SafetyBoxID;
            BLCartaoGrupo bl = new BLCartaoGrupo(ligacao);
            bl.Insert();
            Assert.Equal(ligacao.CartaoSIMID, bl.GetCartaoGrupoByIDAndGrupo(ligacao.DispositivoID, ligacao.GrupoOperadorID).CartaoSIMID);

            // Updating with a new card must replace the link's card rather than add a second link,
            // and Assert.Single checks that.
            ligacao.CartaoSIMID = NovoCartao().CartaoSIMID;
            new BLCartaoGrupo { CartaoGrupo = ligacao }.Update();
            ICartaoGrupo lida = Assert.Single(bl.GetCartaoGrupoByID(ligacao.DispositivoID).Cast<ICartaoGrupo>());
            Assert.Equal(ligacao.CartaoSIMID, lida.CartaoSIMID);
            Assert.Contains(bl.GetAllObjects().Cast<ICartaoGrupo>(), l => l.DispositivoID == ligacao.DispositivoID);

            bl.Delete();
            Assert.Null(bl.GetCartaoGrupoByIDAndGrupo(ligacao.DispositivoID, ligacao.GrupoOperadorID));
        }

        [Fact]
        public void Cartao_InserirGamaGravaNumerosENomesSeguidos()
        {
            // The trailing hyphen separates the unique prefix from the number suffix that
            // InserirGama appends.
            string nome = Dados.Unico("Gama ") + "-";
            int estado = NovoEstado().EstadoCartaoSIMID;
            // The arguments are the first number, the count, the name prefix, the first suffix,
            // whether a PIN is used, the PIN and the state ID. Starting at 000000098 with a count
            // of 3 gives 000000098, 000000099 and 000000100, keeping the nine-digit width, and the
            // names run from prefix7 to prefix9.
            new BLCartao().InserirGama("000000098", 3, nome, 7, true, "1234", estado);

            List<ICartaoSIM> gama = CartoesComNome(nome);
            Assert.Equal(new string[] { "000000098", "000000099", "000000100" }, gama.Select(c => c.Numero));
            Assert.Equal(new string[] { nome + "7", nome + "8", nome + "9" }, gama.Select(c => c.Nome));
            Assert.All(gama, c => Assert.True(c.HasPin && c.Pin == "1234" && c.EstadoCartaoSIMID == estado));
        }

        [Fact]
        public void Cartao_InserirGamaQueFalhaNoMeioNaoGravaNenhum()
        {
            string nome = Dados.Unico("Gama ") + "-";
            int estado = NovoEstado().EstadoCartaoSIMID;

            // The second number, 1000000000, no longer fits the 9-character column.
            DBException erro = Assert.Throws<DBException>(() => new BLCartao().InserirGama("999999999", 2, nome, 1, false, null, estado));
            // No card with this prefix remains, not even the first one, whose number fits, so the
            // range is written all or nothing.
            Assert.Equal("Um dos valores é demasiado longo.", erro.Message);
            Assert.Empty(CartoesComNome(nome));
        }

        [Fact]
        public void Cartao_ValidaNumeroNomeEPin()
        {
            CartaoSIM cartao = new CartaoSIM();
            BLCartao bl = new BLCartao(cartao);
            // Checks run in this order: missing Numero, an eight-character Numero, missing Nome,
            // then empty Nome. A null value raises ArgumentNullException, and a value that is
            // present but bad raises ArgumentException.
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            cartao.Numero = "12345678";
            Assert.Throws<ArgumentException>(() => bl.Insert());
            cartao.Numero = "123456789";
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            cartao.Nome = "";
            Assert.Throws<ArgumentException>(() => bl.Insert());
            cartao.Nome = "Cartao";
            // While HasPin is false a one-character Pin is accepted. Once HasPin is true, that Pin
            // fails, a null Pin fails as missing, and "1234" passes.
            cartao.Pin = "1";
            Assert.True(bl.IsValid);
            cartao.HasPin = true;
            Assert.Throws<ArgumentException>(() => bl.Update());
            cartao.Pin = null;
            Assert.Throws<ArgumentNullException>(() => bl.Update());
            cartao.Pin = "1234";
            Assert.True(bl.IsValid);
        }

        [Fact]
        public void Cartao_InserirGamaValidaOsArgumentos()
        {
            BLCartao bl = new BLCartao();
            // InserirGama checks its arguments before writing and raises ArgumentException for
            // each of these: an eight-digit start, a whitespace name, a PIN of four spaces, a PIN
            // of three or nine characters, and state ID 0.
            Assert.Throws<ArgumentException>(() => bl.InserirGama("12345678", 1, "G", 1, false, null, 1));
            Assert.Throws<ArgumentException>(() => bl.InserirGama("123456789", 1, "  ", 1, false, null, 1));
            Assert.Throws<ArgumentException>(() => bl.InserirGama("123456789", 1, "G", 1, true, "    ", 1));
            Assert.Throws<ArgumentException>(() => bl.InserirGama("123456789", 1, "G", 1, true, "123", 1));
            Assert.Throws<ArgumentException>(() => bl.InserirGama("123456789", 1, "G", 1, true, "123456789", 1));
            Assert.Throws<ArgumentException>(() => bl.InserirGama("123456789", 1, "G", 1, false, null, 0));
        }

        [Fact]
        public void EstadoCartaoEGrupoOperador_ValidamOsCamposObrigatorios()
        {
            EstadoCartaoSIM estado = new EstadoCartaoSIM();
            BLEstadoCartao blEstado = new BLEstadoCartao(estado);
            // Status follows the usual rule, with null missing and empty invalid. Observacoes
            // fails when null but accepts an empty string, whereas the group rejects both a null
            // and an empty Smsc.
            Assert.Throws<ArgumentNullException>(() => blEstado.Insert());
            estado.Status = "";
            Assert.Throws<ArgumentException>(() => blEstado.Insert());
            estado.Status = "Activo";
            Assert.Throws<ArgumentNullException>(() => blEstado.Update());
            estado.Observacoes = "";
            Assert.True(blEstado.IsValid);

            GrupoOperador grupo = new GrupoOperador();
            BLGrupoOperador blGrupo = new BLGrupoOperador(grupo);
            Assert.Throws<ArgumentNullException>(() => blGrupo.Insert());
            grupo.Description = "";
            Assert.Throws<ArgumentException>(() => blGrupo.Insert());
            grupo.Description = "Operador";
            Assert.Throws<ArgumentNullException>(() => blGrupo.Update());
            grupo.Smsc = "";
            Assert.Throws<ArgumentException>(() => blGrupo.Update());
        }

        [Fact]
        public void EstadoCartao_ApagarEstadoEmUsoDaErroEmPortugues()
        {
            CartaoSIM cartao = NovoCartao();
            // The state is read back by the card's EstadoCartaoSIMID, since NovoCartao returns
            // only the card.
            BLEstadoCartao bl = new BLEstadoCartao(new BLEstadoCartao().GetEstadoCartaoByID(cartao.EstadoCartaoSIMID));

            // Deleting a state that a card still references raises a DBException with the fixed
            // message for a record in use elsewhere, and the state must still be readable
            // afterwards.
            DBException erro = Assert.Throws<DBException>(() => bl.Delete());
            Assert.Equal("O registo está a ser usado noutro registo, ou o registo a que se refere não existe.", erro.Message);
            Assert.NotNull(bl.GetEstadoCartaoByID(cartao.EstadoCartaoSIMID));
        }
    }
}
