/*
 * Tests race participations, modem configurations and route limits through their BL classes
 * against the database. Each test builds the races, stages and vehicles it needs through Dados and
 * the helpers at the end of the class. It then checks reads by key, filtered lists and deletes,
 * and how Update replaces a key or a whole set of rows. Two tests check that database errors
 * arrive as DBException: a duplicate insert gives the Portuguese duplicate text, and a route-limit
 * update with one bad limit leaves the stage's limits as they were.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SRBL.Dispositivos;
using SRBL.Provas;
using SRBL.Recibos;
using SRBL.Rotas;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.ClassDefinition.Provas;
using SRODL.ClassDefinition.Recibos;
using SRODL.ClassDefinition.Rotas;
using SRODL.Enums;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Participations, modem configurations and route limits of races, through the business classes.
    /// </summary>
    public class ParticipacoesTests
    {
        [Fact]
        public void ParticipacaoProva_InsereLeActualizaListaEApaga()
        {
            // The participation is already inserted, as the duplicate test below relies on; bl
            // wraps it for the reads and the final delete.
            ParticipacaoProva participacao = Dados.NovaParticipacao(Dados.NovaProva().ProvaID);
            BLParticipacaoProva bl = new BLParticipacaoProva(participacao);
            Assert.Equal(participacao.PilotoID, bl.GetParticipacaoProvaByVeiculoID(participacao.ProvaID, participacao.VeiculoID).PilotoID);

            // A new state of its own makes the by-state query return this participation alone.
            EstadoParticipacao estado = new EstadoParticipacao();
            estado.Estado = Dados.Unico("Estado ");
            new BLEstadoParticipacao(estado).Insert();
            participacao.EstadoParticipacaoID = estado.EstadoParticipacaoID;
            // The update runs on another instance set via the ParticipacaoProva property.
            new BLParticipacaoProva { ParticipacaoProva = participacao }.Update();
            ArrayList noEstado = bl.GetParticipacaoProvaByEstadoParticipacao(participacao.ProvaID, (EstadoParticipacaoEnum)estado.EstadoParticipacaoID);
            Assert.Equal(participacao.VeiculoID, Assert.Single(noEstado.Cast<ParticipacaoProva>()).VeiculoID);
            Assert.Contains(bl.GetParticipacaoProvaByProvaID(participacao.ProvaID).Cast<ParticipacaoProva>(), p => p.VeiculoID == participacao.VeiculoID);
            Assert.Contains(bl.GetAllObjects().Cast<ParticipacaoProva>(), p => p.ProvaID == participacao.ProvaID && p.VeiculoID == participacao.VeiculoID);

            bl.Delete();
            Assert.Null(bl.GetParticipacaoProvaByVeiculoID(participacao.ProvaID, participacao.VeiculoID));
        }

        [Fact]
        public void ParticipacaoProva_UpdateNovaMudaTambemAChave()
        {
            ParticipacaoProva antiga = Dados.NovaParticipacao(Dados.NovaProva().ProvaID);
            ParticipacaoProva nova = new ParticipacaoProva();
            nova.ProvaID = antiga.ProvaID;
            nova.VeiculoID = Dados.NovoVeiculo().VeiculoID;
            nova.PilotoID = Dados.NovoPiloto().PilotoID;
            BLParticipacaoProva bl = new BLParticipacaoProva(antiga);

            // Update(nova) replaces antiga's row with nova, key included: the old race and vehicle
            // pair reads as null, and the new vehicle reads back with nova's pilot.
            bl.Update(nova);

            Assert.Null(bl.GetParticipacaoProvaByVeiculoID(antiga.ProvaID, antiga.VeiculoID));
            IParticipacaoProva lida = bl.GetParticipacaoProvaByVeiculoID(nova.ProvaID, nova.VeiculoID);
            Assert.Equal(nova.PilotoID, lida.PilotoID);
        }

        [Fact]
        public void ParticipacaoProva_InserirDuasVezesDaErroEmPortugues()
        {
            ParticipacaoProva participacao = Dados.NovaParticipacao(Dados.NovaProva().ProvaID);

            // The participation already exists, so inserting it again is a duplicate and the
            // message is the Portuguese text for that case.
            DBException erro = Assert.Throws<DBException>(() => new BLParticipacaoProva(participacao).Insert());

            Assert.Equal("Já existe um registo com estes dados.", erro.Message);
        }

        [Fact]
        public void ParticipacaoProva_WithoutCaucaoExcluiAsComCaucaoExceptoOVeiculoDado()
        {
            int provaID = Dados.NovaProva().ProvaID;
            ParticipacaoProva semCaucao = Dados.NovaParticipacao(provaID);
            ParticipacaoProva comCaucao = Dados.NovaParticipacao(provaID);
            Caucao caucao = new Caucao();
            caucao.ProvaID = provaID;
            caucao.VeiculoID = comCaucao.VeiculoID;
            // Only comCaucao gets a caucao.
            new BLCaucao(caucao).Insert();
            BLParticipacaoProva bl = new BLParticipacaoProva();

            // With no vehicle given, only semCaucao is returned.
            ArrayList todas = bl.GetParticipacaoProvaWithoutCaucao(provaID);
            Assert.Equal(semCaucao.VeiculoID, Assert.Single(todas.Cast<ParticipacaoProva>()).VeiculoID);
            // Passing comCaucao's vehicle keeps it in the list despite its caucao, after
            // semCaucao.
            ArrayList comAPropria = bl.GetParticipacaoProvaWithoutCaucao(provaID, comCaucao.VeiculoID);
            Assert.Equal(new int[] { semCaucao.VeiculoID, comCaucao.VeiculoID }, comAPropria.Cast<ParticipacaoProva>().Select(p => p.VeiculoID));
        }

        [Fact]
        public void ParticipacaoProva_WithInfraccoesFiltraPorEtapaEZona()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int outraEtapaID = Dados.NovaEtapa(provaID).EtapaID;
            TipoInfraccao tipo = new TipoInfraccao();
            new BLTipoInfraccao(tipo).Insert();
            // naZona has its infringement in zona, noutraZona in outraZona, and noutraEtapa in
            // zona but on another stage.
            ZonaRadar zona = NovaZona(provaID, etapaID);
            ZonaRadar outraZona = NovaZona(provaID, etapaID);
            ParticipacaoProva naZona = Dados.NovaParticipacao(provaID);
            ParticipacaoProva noutraZona = Dados.NovaParticipacao(provaID);
            ParticipacaoProva noutraEtapa = Dados.NovaParticipacao(provaID);
            NovaInfraccao(naZona, etapaID, tipo.TipoInfraccaoID, zona.ZonaRadarID);
            NovaInfraccao(noutraZona, etapaID, tipo.TipoInfraccaoID, outraZona.ZonaRadarID);
            NovaInfraccao(noutraEtapa, outraEtapaID, tipo.TipoInfraccaoID, zona.ZonaRadarID);

            ArrayList lista = new BLParticipacaoProva().GetParticipacaoProvaWithInfraccoes(provaID, etapaID, zona.ZonaRadarID);

            // Only naZona matches both the stage and the zone.
            Assert.Equal(naZona.VeiculoID, Assert.Single(lista.Cast<ParticipacaoProva>()).VeiculoID);
        }

        [Fact]
        public void ConfigModem_InsereLeActualizaListaEApaga()
        {
            ConfigModem config = new ConfigModem();
            config.ProvaID = Dados.NovaProva().ProvaID;
            config.ModemID = NovoModem();
            BLConfigModem bl = new BLConfigModem(config);
            bl.Insert();
            Assert.NotNull(bl.GetConfigModemByModemID(config.ProvaID, config.ModemID));
            Assert.Contains(bl.GetAllObjects().Cast<ConfigModem>(), c => c.ProvaID == config.ProvaID && c.ModemID == config.ModemID);

            ConfigModem novo = new ConfigModem();
            novo.ProvaID = config.ProvaID;
            novo.ModemID = NovoModem();
            // Like the participation, Update(novo) changes the key: the old modem's configuration
            // is gone and the race holds only the new one.
            bl.Update(novo);
            Assert.Null(bl.GetConfigModemByModemID(config.ProvaID, config.ModemID));
            Assert.Equal(novo.ModemID, Assert.Single(bl.GetConfigModemByProvaID(config.ProvaID).Cast<ConfigModem>()).ModemID);

            // The delete goes through another instance holding novo, the row as it is after the
            // update.
            new BLConfigModem { ConfigModem = novo }.Delete();
            Assert.Null(bl.GetConfigModemByModemID(novo.ProvaID, novo.ModemID));
        }

        [Fact]
        public void LimitacaoRota_UpdateSubstituiOsLimitesDaEtapa()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int outraEtapaID = Dados.NovaEtapa(provaID).EtapaID;
            int veiculoID = Dados.NovoVeiculo().VeiculoID;
            BLLimitacaoRota bl = new BLLimitacaoRota();
            // Update takes the full list of limits for one race and stage: 1 for outraEtapa and 2
            // for etapa, which makes 3 for the vehicle.
            bl.Update(Limites(provaID, outraEtapaID, veiculoID, 1), provaID, outraEtapaID);
            bl.Update(Limites(provaID, etapaID, veiculoID, 2), provaID, etapaID);
            Assert.Equal(3, bl.GetLimitacaoRotaByVeiculoID(provaID, veiculoID).Count);

            // One limit for etapa replaces its two, leaving 2 in all, one per stage, with
            // outraEtapa listed first.
            bl.Update(Limites(provaID, etapaID, veiculoID, 1), provaID, etapaID);

            ArrayList lista = bl.GetLimitacaoRotaByVeiculoID(provaID, veiculoID);
            Assert.Equal(new int[] { outraEtapaID, etapaID }, lista.Cast<LimitacaoRota>().Select(l => l.EtapaID));
        }

        [Fact]
        public void LimitacaoRota_UpdateComUmLimiteErradoNaoMudaNada()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int veiculoID = Dados.NovoVeiculo().VeiculoID;
            BLLimitacaoRota bl = new BLLimitacaoRota();
            bl.Update(Limites(provaID, etapaID, veiculoID, 2), provaID, etapaID);
            List<ILimitacaoRota> novos = Limites(provaID, etapaID, veiculoID, 1);
            // The extra limit has stage -1, which the database rejects.
            novos.AddRange(Limites(provaID, -1, veiculoID, 1));

            // The whole update fails, and the count of 2 afterwards shows the old limits were
            // neither deleted nor joined by the valid new one.
            Assert.Throws<DBException>(() => bl.Update(novos, provaID, etapaID));

            Assert.Equal(2, bl.GetLimitacaoRotaByVeiculoID(provaID, veiculoID).Count);
        }

        /// <summary>
        /// Builds quantos limits with only race, stage and vehicle set; nothing is written until
        /// Update gets them.
        /// </summary>
        private static List<ILimitacaoRota> Limites(int provaID, int etapaID, int veiculoID, int quantos)
        {
            List<ILimitacaoRota> limites = new List<ILimitacaoRota>();
            for (int i = 0; i < quantos; i++)
            {
                LimitacaoRota limite = new LimitacaoRota();
                limite.ProvaID = provaID;
                limite.EtapaID = etapaID;
                limite.VeiculoID = veiculoID;
                limites.Add(limite);
            }
            return limites;
        }

        /// <summary>
        /// Only the designation changes per call, and the other fields are fixed values.
        /// </summary>
        private static int NovoModem()
        {
            Modem modem = new Modem();
            modem.Designacao = Dados.Unico("Modem ");
            modem.MarcaID = Dados.NovaMarca().MarcaID;
            modem.IMEI = "352099001761481";
            modem.Baudrate = "9600";
            modem.Handler = 1;
            new BLModem(modem).Insert();
            return modem.ModemID;
        }

        /// <summary>
        /// Sets no positions; only the zone's race and stage matter to these tests.
        /// </summary>
        private static ZonaRadar NovaZona(int provaID, int etapaID)
        {
            ZonaRadar zona = new ZonaRadar();
            zona.ProvaID = provaID;
            zona.EtapaID = etapaID;
            new BLZonaRadar(zona).Insert();
            return zona;
        }

        /// <summary>
        /// The infringement takes its race and vehicle from the participation, which links it to
        /// that participant.
        /// </summary>
        private static void NovaInfraccao(ParticipacaoProva participacao, int etapaID, int tipoID, int zonaID)
        {
            Infraccao infraccao = new Infraccao();
            infraccao.ProvaID = participacao.ProvaID;
            infraccao.EtapaID = etapaID;
            infraccao.VeiculoID = participacao.VeiculoID;
            infraccao.TipoInfraccaoID = tipoID;
            infraccao.ZonaRadarID = zonaID;
            new BLInfraccao(infraccao).Insert();
        }
    }
}
