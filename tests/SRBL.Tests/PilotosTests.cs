/*
 * Runs create, read, update, list and delete cycles for teams, vehicle categories, makes, vehicles
 * and drivers through their BL classes. It then checks the race filters for vehicles and drivers,
 * the validation rules of each class, and the translated error when a category still in use is
 * deleted. Rows come from Dados helpers or are built inline with text from Dados.Unico, and every
 * write is confirmed by reading back through a getter. The tests rely on Insert writing the
 * generated ID back onto the entity, because later reads, updates and deletes use that ID.
 */
using System;
using System.Linq;
using SRBL.Pilotos;
using SRODL.ClassDefinition.Pilotos;
using SRODL.ClassDefinition.Provas;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Teams, vehicle categories and makes, vehicles and drivers through their business classes.
    /// </summary>
    public class PilotosTests
    {
        [Fact]
        public void Equipa_InsereLeActualizaListaEApaga()
        {
            Equipa equipa = new Equipa();
            equipa.Empresa = "Empresa";
            equipa.Nome = Dados.Unico("Equipa ");
            BLEquipa bl = new BLEquipa(equipa);
            // Insert must fill EquipaID on this object, since both the read-back and the later
            // Delete depend on it.
            bl.Insert();
            Assert.Equal(equipa.Nome, bl.GetEquipaByID(equipa.EquipaID).Nome);

            equipa.Empresa = "Outra";
            // Update goes through a second instance set by property, while bl keeps the original
            // object for reads and for the final Delete.
            new BLEquipa { Equipa = equipa }.Update();
            Assert.Equal("Outra", bl.GetEquipaByID(equipa.EquipaID).Empresa);
            Assert.Contains(bl.GetAllObjects().Cast<Equipa>(), e => e.EquipaID == equipa.EquipaID);

            bl.Delete();
            // After Delete the getter returns null rather than throwing, which is how each of
            // these tests confirms the row is gone.
            Assert.Null(bl.GetEquipaByID(equipa.EquipaID));
        }

        [Fact]
        public void Categoria_InsereLeActualizaListaEApaga()
        {
            Categoria categoria = new Categoria();
            categoria.Descricao = Dados.Unico("Categoria ");
            BLCategoria bl = new BLCategoria(categoria);
            bl.Insert();
            Assert.Equal(categoria.Descricao, bl.GetCategoriaByID(categoria.CategoriaID).Descricao);

            // A new text is used for the update so the read-back can tell the new value from the
            // old one.
            categoria.Descricao = Dados.Unico("Nova ");
            new BLCategoria { Categoria = categoria }.Update();
            Assert.Equal(categoria.Descricao, bl.GetCategoriaByID(categoria.CategoriaID).Descricao);
            Assert.Contains(bl.GetAllObjects().Cast<Categoria>(), c => c.CategoriaID == categoria.CategoriaID);

            bl.Delete();
            Assert.Null(bl.GetCategoriaByID(categoria.CategoriaID));
        }

        [Fact]
        public void MarcaVeiculo_InsereLeActualizaListaEApaga()
        {
            MarcaVeiculo marca = new MarcaVeiculo();
            marca.MarcaValue = Dados.Unico("Marca ");
            BLMarcaVeiculo bl = new BLMarcaVeiculo(marca);
            bl.Insert();
            Assert.Equal(marca.MarcaValue, bl.GetMarcaVeiculoByID(marca.MarcaVeiculoID).MarcaValue);

            marca.MarcaValue = Dados.Unico("Nova ");
            new BLMarcaVeiculo { MarcaVeiculo = marca }.Update();
            Assert.Equal(marca.MarcaValue, bl.GetMarcaVeiculoByID(marca.MarcaVeiculoID).MarcaValue);
            Assert.Contains(bl.GetAllObjects().Cast<MarcaVeiculo>(), m => m.MarcaVeiculoID == marca.MarcaVeiculoID);

            bl.Delete();
            Assert.Null(bl.GetMarcaVeiculoByID(marca.MarcaVeiculoID));
        }

        [Fact]
        public void Veiculo_InsereLeActualizaListaEApaga()
        {
            Veiculo veiculo = Dados.NovoVeiculo();
            Veiculo outro = Dados.NovoVeiculo();
            // No Insert here: Dados.NovoVeiculo hands back a vehicle the getter already finds, so
            // the BL object is only used to read, update and delete it.
            BLVeiculo bl = new BLVeiculo(veiculo);
            Assert.Equal(veiculo.Marca, bl.GetVeiculoByID(veiculo.VeiculoID).Marca);

            // The category is taken from a second vehicle so the update points at a category that
            // exists.
            veiculo.Categoria = outro.Categoria;
            new BLVeiculo { Veiculo = veiculo }.Update();
            Assert.Equal(outro.Categoria, bl.GetVeiculoByID(veiculo.VeiculoID).Categoria);
            Assert.Contains(bl.GetAllObjects().Cast<Veiculo>(), v => v.VeiculoID == veiculo.VeiculoID);

            bl.Delete();
            Assert.Null(bl.GetVeiculoByID(veiculo.VeiculoID));
        }

        [Fact]
        public void Piloto_InsereLeActualizaListaEApaga()
        {
            Piloto piloto = Dados.NovoPiloto();
            BLPiloto bl = new BLPiloto(piloto);
            Assert.Equal(piloto.Nome, bl.GetPilotoByID(piloto.PilotoID).Nome);

            piloto.Nome = Dados.Unico("Novo ");
            new BLPiloto { Piloto = piloto }.Update();
            Assert.Equal(piloto.Nome, bl.GetPilotoByID(piloto.PilotoID).Nome);
            Assert.Contains(bl.GetAllObjects().Cast<Piloto>(), p => p.PilotoID == piloto.PilotoID);

            bl.Delete();
            Assert.Null(bl.GetPilotoByID(piloto.PilotoID));
        }

        [Fact]
        public void Veiculo_GetVeiculosNotInProva_DeixaDeFora_OsDaProva_SalvoOIndicado()
        {
            Prova prova = Dados.NovaProva();
            int naProva = Dados.NovaParticipacao(prova.ProvaID).VeiculoID;
            int noutraProva = Dados.NovaParticipacao(Dados.NovaProva().ProvaID).VeiculoID;
            int livre = Dados.NovoVeiculo().VeiculoID;
            BLVeiculo bl = new BLVeiculo();

            // Without the second argument, the vehicle in this race is left out, while a vehicle
            // in another race and one in no race stay in.
            int[] semID = bl.GetVeiculosNotInProva(prova.ProvaID).Cast<Veiculo>().Select(v => v.VeiculoID).ToArray();
            Assert.DoesNotContain(naProva, semID);
            Assert.Contains(noutraProva, semID);
            Assert.Contains(livre, semID);

            // Passing a vehicle ID adds that vehicle back even though it takes part in the race,
            // and the free vehicle stays in as before.
            int[] comID = bl.GetVeiculosNotInProva(prova.ProvaID, naProva).Cast<Veiculo>().Select(v => v.VeiculoID).ToArray();
            Assert.Contains(naProva, comID);
            Assert.Contains(livre, comID);
        }

        [Fact]
        public void Piloto_GetPilotosNotInProva_DeixaDeFora_OsDaProva_SalvoOIndicado()
        {
            Prova prova = Dados.NovaProva();
            int naProva = Dados.NovaParticipacao(prova.ProvaID).PilotoID;
            int noutraProva = Dados.NovaParticipacao(Dados.NovaProva().ProvaID).PilotoID;
            int livre = Dados.NovoPiloto().PilotoID;
            BLPiloto bl = new BLPiloto();

            // These are the same three cases as in the vehicle test, using the driver of each
            // participation.
            int[] semID = bl.GetPilotosNotInProva(prova.ProvaID).Cast<Piloto>().Select(p => p.PilotoID).ToArray();
            Assert.DoesNotContain(naProva, semID);
            Assert.Contains(noutraProva, semID);
            Assert.Contains(livre, semID);

            int[] comID = bl.GetPilotosNotInProva(prova.ProvaID, naProva).Cast<Piloto>().Select(p => p.PilotoID).ToArray();
            Assert.Contains(naProva, comID);
            Assert.Contains(livre, comID);
        }

        [Fact]
        public void Equipa_Validacao_EmpresaENomeObrigatorios()
        {
            Equipa equipa = new Equipa();
            equipa.Nome = "Nome";
            // Empresa and Nome follow the same two rules: null gives ArgumentNullException and an
            // empty string gives ArgumentException. Each field is tested while the other holds a
            // valid value.
            Assert.Throws<ArgumentNullException>(() => new BLEquipa(equipa).Insert());
            equipa.Empresa = "";
            Assert.Throws<ArgumentException>(() => new BLEquipa(equipa).Insert());
            equipa.Empresa = "Empresa";
            equipa.Nome = null;
            Assert.Throws<ArgumentNullException>(() => new BLEquipa(equipa).Insert());
            equipa.Nome = "";
            Assert.Throws<ArgumentException>(() => new BLEquipa(equipa).Insert());
        }

        [Fact]
        public void CategoriaEMarca_Validacao_TextoObrigatorio()
        {
            Categoria categoria = new Categoria();
            // A fresh Categoria or MarcaVeiculo with no text fails as a null argument, and empty
            // text fails as an invalid argument.
            Assert.Throws<ArgumentNullException>(() => new BLCategoria(categoria).Insert());
            categoria.Descricao = "";
            Assert.Throws<ArgumentException>(() => new BLCategoria(categoria).Insert());

            MarcaVeiculo marca = new MarcaVeiculo();
            Assert.Throws<ArgumentNullException>(() => new BLMarcaVeiculo(marca).Insert());
            marca.MarcaValue = "";
            Assert.Throws<ArgumentException>(() => new BLMarcaVeiculo(marca).Insert());
        }

        [Fact]
        public void Veiculo_Validacao_CategoriaEMarcaDefinidasEPositivas()
        {
            Veiculo valido = Dados.NovoVeiculo();
            Veiculo veiculo = new Veiculo();
            veiculo.Marca = valido.Marca;
            // A Categoria never assigned counts as missing and 0 as invalid; for Marca,
            // Int32.MinValue is treated as missing and -3 as invalid, so both fields must be set
            // and positive.
            Assert.Throws<ArgumentNullException>(() => new BLVeiculo(veiculo).Insert());
            veiculo.Categoria = 0;
            Assert.Throws<ArgumentException>(() => new BLVeiculo(veiculo).Insert());
            veiculo.Categoria = valido.Categoria;
            veiculo.Marca = Int32.MinValue;
            Assert.Throws<ArgumentNullException>(() => new BLVeiculo(veiculo).Insert());
            veiculo.Marca = -3;
            Assert.Throws<ArgumentException>(() => new BLVeiculo(veiculo).Insert());

            // An invalid update writes nothing.
            valido.Marca = 0;
            // Update validates before writing: Marca 0 throws, and the stored vehicle, read again,
            // still has a positive Marca.
            Assert.Throws<ArgumentException>(() => new BLVeiculo(valido).Update());
            Assert.True(new BLVeiculo().GetVeiculoByID(valido.VeiculoID).Marca > 0);
        }

        [Fact]
        public void Piloto_Validacao_NomeComoPessoa()
        {
            // A driver with no fields set fails on Insert as a missing value.
            Assert.Throws<ArgumentNullException>(() => new BLPiloto(new Piloto()).Insert());
        }

        [Fact]
        public void Categoria_ApagarEmUso_DBExceptionTraduzida()
        {
            Veiculo veiculo = Dados.NovoVeiculo();
            Categoria categoria = new Categoria();
            // Only the ID is set, which is all Delete needs, and it belongs to a category the new
            // vehicle uses.
            categoria.CategoriaID = veiculo.Categoria;
            BLCategoria bl = new BLCategoria(categoria);

            // The database refusal surfaces as DBException carrying the Portuguese message, and
            // the category can still be read afterwards.
            DBException erro = Assert.Throws<DBException>(() => bl.Delete());
            Assert.Equal("O registo está a ser usado noutro registo, ou o registo a que se refere não existe.", erro.Message);
            Assert.NotNull(bl.GetCategoriaByID(veiculo.Categoria));
        }
    }
}
