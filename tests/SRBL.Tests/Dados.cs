/*
 * Builds and stores, through the business classes, the races, stages, vehicles, drivers, brands,
 * safety boxes and participations that other test classes build on. Each method returns its object
 * with the ID that its Insert filled. Names and other text fields come from Unico, so rows made by
 * repeated calls get distinct values.
 */
using System;
using SRBL.Dispositivos;
using SRBL.Pilotos;
using SRBL.Provas;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.ClassDefinition.Pilotos;
using SRODL.ClassDefinition.Provas;

namespace SRBL.Tests
{
    /// <summary>
    /// Stores, through the business classes, the rows that the tests of several areas build on.
    /// Each call makes new rows, so tests do not depend on one another.
    /// </summary>
    public static class Dados
    {
        /// <summary>
        /// Seeded from the low 16 bits of the tick count, so each run starts somewhere in 0 to
        /// 65535. A tick count of 123456789 gives 52501, and the next Unico("Prova ") then returns
        /// "Prova 52502".
        /// </summary>
        private static int contador = Environment.TickCount & 0xFFFF;

        /// <summary>
        /// A text not used before in this run.
        /// </summary>
        public static string Unico(string prefixo)
        {
            // The counter is incremented before use, so the seed value itself is never returned.
            contador++;
            return prefixo + contador;
        }

        public static Prova NovaProva()
        {
            Prova prova = new Prova();
            prova.Nome = Unico("Prova ");
            prova.Localizacao = "Lisboa";
            new BLProva(prova).Insert();
            return prova;
        }

        public static Etapa NovaEtapa(int provaID)
        {
            Etapa etapa = new Etapa();
            etapa.ProvaID = provaID;
            etapa.Nome = Unico("Etapa ");
            new BLEtapa(etapa).Insert();
            return etapa;
        }

        public static Veiculo NovoVeiculo()
        {
            // A vehicle needs a stored category and a stored vehicle brand, so both are made first
            // and their IDs put on the vehicle.
            Categoria categoria = new Categoria();
            categoria.Descricao = Unico("Categoria ");
            new BLCategoria(categoria).Insert();
            MarcaVeiculo marca = new MarcaVeiculo();
            marca.MarcaValue = Unico("Marca ");
            new BLMarcaVeiculo(marca).Insert();
            Veiculo veiculo = new Veiculo();
            veiculo.Categoria = categoria.CategoriaID;
            veiculo.Marca = marca.MarcaVeiculoID;
            new BLVeiculo(veiculo).Insert();
            return veiculo;
        }

        public static Piloto NovoPiloto()
        {
            Piloto piloto = new Piloto();
            piloto.Nome = Unico("Piloto ");
            new BLPiloto(piloto).Insert();
            return piloto;
        }

        public static Marca NovaMarca()
        {
            Marca marca = new Marca();
            marca.MarcaValue = Unico("Marca ");
            new BLMarca(marca).Insert();
            return marca;
        }

        public static SafetyBox NovaSafetyBox()
        {
            SafetyBox safetyBox = new SafetyBox();
            safetyBox.Designacao = Unico("SB ");
            // The safety box refers to a device brand made through BLMarca, a different class from
            // the MarcaVeiculo used for vehicles.
            safetyBox.MarcaID = NovaMarca().MarcaID;
            safetyBox.Password = "segredo";
            safetyBox.UnitID = Unico("U");
            new BLSafetyBox(safetyBox).Insert();
            return safetyBox;
        }

        /// <summary>
        /// A vehicle with a driver and a safety box in the race.
        /// </summary>
        public static ParticipacaoProva NovaParticipacao(int provaID)
        {
            // Every participation gets its own new vehicle, driver and safety box, so two
            // participations made here never share one.
            ParticipacaoProva participacao = new ParticipacaoProva();
            participacao.ProvaID = provaID;
            participacao.VeiculoID = NovoVeiculo().VeiculoID;
            participacao.PilotoID = NovoPiloto().PilotoID;
            participacao.SafetyBoxID = NovaSafetyBox().SafetyBoxID;
            new BLParticipacaoProva(participacao).Insert();
            return participacao;
        }
    }
}
