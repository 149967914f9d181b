/*
 * Tests for the human resources business classes: the generic person class, staff, roles, contacts
 * and contact kinds. Most tests run insert, read by ID, update through a second BL instance, list
 * and delete on one entity. The validation tests check required text and value ranges one field at
 * a time, and the contact test checks that contacts are kept apart by the person they belong to.
 */
using System;
using System.Linq;
using SRBL.RecursosHumanos;
using SRODL.ClassDefinition.Pilotos;
using SRODL.ClassDefinition.RecursosHumanos;
using SRODL.Enums;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Persons, staff, roles, contacts and contact kinds through their business classes.
    /// </summary>
    public class RecursosHumanosTests
    {
        [Fact]
        public void Pessoa_ValidaONomeEPersistenciaNaoSuportada()
        {
            // BLPessoa is built over a Piloto. It validates the name but cannot store anything.
            Piloto piloto = new Piloto();
            BLPessoa bl = new BLPessoa(piloto);
            // Validate throws when the name is unset or empty. Once a name is set, IsValid reports
            // true without throwing.
            Assert.Throws<ArgumentNullException>(() => bl.Validate());
            piloto.Nome = "";
            Assert.Throws<ArgumentException>(() => bl.Validate());
            piloto.Nome = "Nome";
            Assert.True(bl.IsValid);

            // Insert, Update, Delete and GetAllObjects each throw NotSupportedException, so saving
            // and listing must go through the concrete subclasses.
            Assert.Throws<NotSupportedException>(() => bl.Insert());
            Assert.Throws<NotSupportedException>(() => bl.Update());
            Assert.Throws<NotSupportedException>(() => bl.Delete());
            Assert.Throws<NotSupportedException>(() => bl.GetAllObjects());
        }

        [Fact]
        public void Funcionario_InsereLeActualizaListaEApaga()
        {
            Funcionario funcionario = new Funcionario();
            funcionario.Nome = Dados.Unico("Funcionario ");
            BLFuncionario bl = new BLFuncionario(funcionario);
            bl.Insert();
            Assert.Equal(funcionario.Nome, bl.GetFuncionarioByID(funcionario.FuncionarioID).Nome);

            funcionario.Nome = Dados.Unico("Novo ");
            // Staff members are updated through a second BLFuncionario, and bl reads back the new
            // Nome.
            new BLFuncionario { Funcionario = funcionario }.Update();
            Assert.Equal(funcionario.Nome, bl.GetFuncionarioByID(funcionario.FuncionarioID).Nome);
            Assert.Contains(bl.GetAllObjects().Cast<Funcionario>(), f => f.FuncionarioID == funcionario.FuncionarioID);

            bl.Delete();
            Assert.Null(bl.GetFuncionarioByID(funcionario.FuncionarioID));
        }

        [Fact]
        public void Funcionario_Validacao_NomeComoPessoa()
        {
            Funcionario funcionario = new Funcionario();
            funcionario.Nome = "";
            // An empty Nome fails for staff with the same ArgumentException as for a plain person.
            Assert.Throws<ArgumentException>(() => new BLFuncionario(funcionario).Insert());
        }

        [Fact]
        public void Funcao_InsereLeActualizaListaEApaga()
        {
            Funcao funcao = new Funcao();
            funcao.FuncaoDescr = Dados.Unico("Funcao ");
            // Access level 1 is inserted and then changed to 3, so the read-backs can tell the two
            // states apart.
            funcao.NivelAcesso = 1;
            BLFuncao bl = new BLFuncao(funcao);
            bl.Insert();
            Assert.Equal(1, bl.GetFuncaoByID(funcao.FuncaoID).NivelAcesso);

            funcao.NivelAcesso = 3;
            new BLFuncao { Funcao = funcao }.Update();
            Assert.Equal(3, bl.GetFuncaoByID(funcao.FuncaoID).NivelAcesso);
            Assert.Contains(bl.GetAllObjects().Cast<Funcao>(), f => f.FuncaoID == funcao.FuncaoID);

            bl.Delete();
            Assert.Null(bl.GetFuncaoByID(funcao.FuncaoID));
        }

        [Fact]
        public void Funcao_Validacao_DescricaoObrigatoriaENivelPeloMenos1()
        {
            Funcao funcao = new Funcao();
            funcao.NivelAcesso = 1;
            // An unset FuncaoDescr gives ArgumentNullException, and an empty one gives
            // ArgumentException.
            Assert.Throws<ArgumentNullException>(() => new BLFuncao(funcao).Insert());
            funcao.FuncaoDescr = "";
            Assert.Throws<ArgumentException>(() => new BLFuncao(funcao).Insert());
            funcao.FuncaoDescr = "Funcao";
            // Unlike a missing ID, a NivelAcesso of Int32.MinValue gives ArgumentException, just
            // as 0 does. The level must be at least 1.
            funcao.NivelAcesso = Int32.MinValue;
            Assert.Throws<ArgumentException>(() => new BLFuncao(funcao).Insert());
            funcao.NivelAcesso = 0;
            Assert.Throws<ArgumentException>(() => new BLFuncao(funcao).Insert());
        }

        [Fact]
        public void Contacto_InsereActualizaListaEApaga_PorPessoa()
        {
            // A pilot and a staff member are created. Contacts are linked through PessoaID to
            // either kind of person.
            int pilotoID = Dados.NovoPiloto().PilotoID;
            Funcionario funcionario = new Funcionario();
            funcionario.Nome = Dados.Unico("Funcionario ");
            new BLFuncionario(funcionario).Insert();
            // The two people need different IDs, or the per-person contact queries below could not
            // tell their contacts apart.
            Assert.NotEqual(pilotoID, funcionario.FuncionarioID);

            Contacto contacto = new Contacto();
            contacto.PessoaID = pilotoID;
            contacto.Valor = "912345678";
            BLContacto bl = new BLContacto(contacto);
            bl.Insert();
            Contacto doFuncionario = new Contacto();
            doFuncionario.PessoaID = funcionario.FuncionarioID;
            doFuncionario.Valor = "mail@exemplo.pt";
            new BLContacto(doFuncionario).Insert();

            contacto.Valor = "213456789";
            new BLContacto { Contacto = contacto }.Update();
            // After the update, the pilot has exactly one contact, holding the new Valor. The
            // staff member's contact is not in this list.
            Contacto lido = Assert.Single(bl.GetContactosByPessoaID(pilotoID).Cast<Contacto>());
            Assert.Equal("213456789", lido.Valor);
            Assert.Contains(bl.GetAllObjects().Cast<Contacto>(), c => c.ContactoID == contacto.ContactoID);

            bl.Delete();
            // Deleting the pilot's contact leaves the pilot with none, while the staff member
            // keeps exactly one.
            Assert.Empty(bl.GetContactosByPessoaID(pilotoID));
            Assert.Single(bl.GetContactosByPessoaID(funcionario.FuncionarioID));
        }

        [Fact]
        public void Contacto_Validacao_ValorObrigatorio()
        {
            Contacto contacto = new Contacto();
            // An unset Valor gives ArgumentNullException, and an empty one gives
            // ArgumentException.
            Assert.Throws<ArgumentNullException>(() => new BLContacto(contacto).Insert());
            contacto.Valor = "";
            Assert.Throws<ArgumentException>(() => new BLContacto(contacto).Insert());
        }

        [Fact]
        public void TipoContacto_InsereLePorIntEEnumActualizaListaEApaga()
        {
            TipoContacto tipo = new TipoContacto();
            tipo.Designacao = Dados.Unico("Tipo ");
            BLTipoContacto bl = new BLTipoContacto(tipo);
            bl.Insert();
            // Contact kinds can be read by their int ID and also by the same ID cast to
            // TipoContactoEnum.
            Assert.Equal(tipo.Designacao, bl.GetTipoContactoByID(tipo.TipoContactoID).Designacao);

            tipo.Designacao = Dados.Unico("Novo ");
            new BLTipoContacto { TipoContacto = tipo }.Update();
            Assert.Equal(tipo.Designacao, bl.GetTipoContactoByID((TipoContactoEnum)tipo.TipoContactoID).Designacao);
            Assert.Contains(bl.GetAllObjects().Cast<TipoContacto>(), t => t.TipoContactoID == tipo.TipoContactoID);

            bl.Delete();
            Assert.Null(bl.GetTipoContactoByID(tipo.TipoContactoID));
        }

        [Fact]
        public void TipoContacto_Validacao_DesignacaoObrigatoria()
        {
            TipoContacto tipo = new TipoContacto();
            // An unset Designacao gives ArgumentNullException, and an empty one gives
            // ArgumentException.
            Assert.Throws<ArgumentNullException>(() => new BLTipoContacto(tipo).Insert());
            tipo.Designacao = "";
            Assert.Throws<ArgumentException>(() => new BLTipoContacto(tipo).Insert());
        }
    }
}
