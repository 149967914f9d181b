/*
 * Tests for the route business classes. They cover reference routes, GPS and raw points, SMS
 * positions and their simulated form, checkpoints and image groups. GPS and raw tests start from a
 * Contexto holding the IDs of a race, stage, vehicle, safety box and log row. Points are seeded
 * through plain Insert, then InsertRotaGPS or InsertRotaRAW is called through the Rota_*
 * properties to check the clearing of old points and the required IDs. Results are compared
 * through Ids, which reads one int property from each listed object in list order. A fixed base
 * time T keeps the date filters and orderings predictable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRBL.Dispositivos;
using SRBL.Provas;
using SRBL.Rotas;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.ClassDefinition.Logs;
using SRODL.ClassDefinition.Provas;
using SRODL.ClassDefinition.Rotas;
using SRODL.Enums;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Reference, GPS, raw and SMS routes, checkpoints and image groups, through their BL classes.
    /// </summary>
    public class RotasTests
    {
        /// <summary>
        /// Fixed base time that every point is placed around with offsets of milliseconds to
        /// minutes.
        /// </summary>
        private static readonly DateTime T = new DateTime(2024, 5, 1, 10, 0, 0);

        /// <summary>
        /// The five IDs of a GPS point: a race stage, a vehicle, its safety box and a log row.
        /// </summary>
        private class Contexto
        {
            /// <summary>
            /// All five fields are plain ints, so the shallow MemberwiseClone in Copia gives a
            /// fully independent copy, and one ID can be changed without touching the original.
            /// </summary>
            public int ProvaID;
            public int EtapaID;
            public int VeiculoID;
            public int SafetyBoxID;
            public int LogID;

            public Contexto Copia()
            {
                return (Contexto)MemberwiseClone();
            }
        }

        /// <summary>
        /// Creates a fresh race, stage, vehicle and safety box. The box's ApagarPosicoes flag is
        /// saved through Update, and a log row is stored for that race, stage and vehicle. Every
        /// test using this helper therefore gets rows no other test shares.
        /// </summary>
        private static Contexto NovoContexto(bool apagarPosicoes)
        {
            Contexto c = new Contexto();
            c.ProvaID = Dados.NovaProva().ProvaID;
            c.EtapaID = Dados.NovaEtapa(c.ProvaID).EtapaID;
            c.VeiculoID = Dados.NovoVeiculo().VeiculoID;
            SafetyBox caixa = Dados.NovaSafetyBox();
            caixa.ApagarPosicoes = apagarPosicoes;
            new BLSafetyBox(caixa).Update();
            c.SafetyBoxID = caixa.SafetyBoxID;
            LogComunicacao registo = new LogComunicacao { ProvaID = c.ProvaID, EtapaID = c.EtapaID, VeiculoID = c.VeiculoID };
            new BLLogComunicacao(registo).Insert();
            c.LogID = registo.LogComunicacaoID;
            return c;
        }

        /// <summary>
        /// Seeds one GPS point with the context's IDs through plain Insert. The tests use this path
        /// for the older points that InsertRotaGPS may remove.
        /// </summary>
        private static RotaGPS Ponto(Contexto c, DateTime data, int velocidade, bool cobertura)
        {
            RotaGPS ponto = new RotaGPS { ProvaID = c.ProvaID, EtapaID = c.EtapaID, VeiculoID = c.VeiculoID, SafetyBoxID = c.SafetyBoxID, LogComunicacaoID = c.LogID };
            ponto.Data = data;
            ponto.Velocidade = velocidade;
            ponto.Cobertura = cobertura;
            new BLRotaGPS(ponto).Insert();
            return ponto;
        }

        /// <summary>
        /// Seeds one raw point and returns the RotaRawID that Insert assigns.
        /// </summary>
        private static int PontoRaw(int provaID, int safetyID, DateTime data)
        {
            RotaRaw ponto = new RotaRaw { ProvaID = provaID, SafetyID = safetyID, Data = data };
            new BLRotaRaw(ponto).Insert();
            return ponto.RotaRawID;
        }

        /// <summary>
        /// Stores a GPS point through InsertRotaGPS, with the context's IDs set but the one numbered
        /// falta (0 to 4).
        /// </summary>
        private static void InserirGPS(BLRotaGPS bl, Contexto c, DateTime data, int falta = -1)
        {
            // The Rota_* values stay on the BL instance after the call. Tests that reuse one
            // instance therefore rely on each call setting all five again.
            bl.Rota_ProvaID = falta == 0 ? Int32.MinValue : c.ProvaID;
            bl.Rota_EtapaID = falta == 1 ? Int32.MinValue : c.EtapaID;
            bl.Rota_VeiculoID = falta == 2 ? Int32.MinValue : c.VeiculoID;
            bl.Rota_SafetyID = falta == 3 ? Int32.MinValue : c.SafetyBoxID;
            bl.Rota_LogComunicacaoID = falta == 4 ? Int32.MinValue : c.LogID;
            // Of these arguments, the test reads back only the 90, as the stored Velocidade.
            bl.InsertRotaGPS(data, 38.7, -9.1, 90, 0, 0, 0, 0, 0, 0, 0, true, 0);
        }

        private static void InserirRaw(BLRotaRaw bl, Contexto c, DateTime data, int falta = -1)
        {
            bl.Rota_ProvaID = falta == 0 ? Int32.MinValue : c.ProvaID;
            bl.Rota_EtapaID = falta == 1 ? Int32.MinValue : c.EtapaID;
            bl.Rota_VeiculoID = falta == 2 ? Int32.MinValue : c.VeiculoID;
            bl.Rota_SafetyID = falta == 3 ? Int32.MinValue : c.SafetyBoxID;
            bl.Rota_LogComunicacaoID = falta == 4 ? Int32.MinValue : c.LogID;
            // Sets the same five Rota_* values as InserirGPS, then stores a raw point through
            // InsertRotaRAW.
            bl.InsertRotaRAW(data, 38.7, -9.1, 0, 45, 0, 0, 0, 0, 0, 0, 3, true);
        }

        /// <summary>
        /// The values of the int property named propriedade of each entity of the list, in order.
        /// </summary>
        internal static List<int> Ids(IEnumerable lista, string propriedade)
        {
            List<int> ids = new List<int>();
            foreach (object item in lista)
            {
                // GetProperty returns null for a missing name, which ends in a
                // NullReferenceException here. A property that is not an int fails the unboxing
                // cast.
                ids.Add((int)item.GetType().GetProperty(propriedade).GetValue(item));
            }
            return ids;
        }

        [Fact]
        public void Rota_CicloCompletoPosicoesEBulkInsert()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            // The first reference point is saved at Posicao 9, then moved to 5 through a second
            // BLRota.
            Rota rota = new Rota { ProvaID = provaID, EtapaID = etapaID, Posicao = 9 };
            BLRota bl = new BLRota(rota);
            bl.Insert();
            rota.Posicao = 5;
            new BLRota { Rota = rota }.Update();
            Assert.Contains(rota.RotaID, Ids(bl.GetAllObjects(), "RotaID"));
            // BulkInsert takes the race and stage as arguments and applies them to points that set
            // only Posicao.
            bl.BulkInsert(provaID, etapaID, new ArrayList { new Rota { Posicao = 3 }, new Rota { Posicao = 1 }, new Rota { Posicao = 4 } });

            // Points are expected sorted by Posicao: 3, 1 and 4 from the bulk insert plus the
            // updated 5 come back as 1, 3, 4, 5. The zone query from 3 to 4 includes both ends.
            Assert.Equal(new List<int> { 1, 3, 4, 5 }, Ids(bl.GetRotaMainByProvaID(provaID, etapaID), "Posicao"));
            Assert.Equal(new List<int> { 3, 4 }, Ids(bl.GetRotaMainByPosicoesZona(provaID, etapaID, 3, 4), "Posicao"));
            bl.Delete();
            Assert.DoesNotContain(rota.RotaID, Ids(bl.GetRotaMainByProvaID(provaID, etapaID), "RotaID"));
        }

        [Fact]
        public void RotaGPS_CicloCompletoEConsultasDoParticipante()
        {
            Contexto c = NovoContexto(false);
            // Points for one vehicle at +100 ms, +600 ms, +1 s and +5 min, with speeds 80, 120,
            // 100 and 130. A second vehicle adds a point at +2 s with speed 200.
            RotaGPS primeiro = Ponto(c, T.AddMilliseconds(100), 80, true);
            int p1 = primeiro.RotaGPSID;
            int p2 = Ponto(c, T.AddMilliseconds(600), 120, false).RotaGPSID;
            int p3 = Ponto(c, T.AddSeconds(1), 100, true).RotaGPSID;
            int p4 = Ponto(c, T.AddMinutes(5), 130, false).RotaGPSID;
            Contexto outro = c.Copia();
            outro.VeiculoID = Dados.NovoVeiculo().VeiculoID;
            int p5 = Ponto(outro, T.AddSeconds(2), 200, false).RotaGPSID;
            BLRotaGPS bl = new BLRotaGPS(primeiro);
            string id = "RotaGPSID";

            // The one-minute window holds p1 to p3, while p4 at +5 min falls outside it.
            Assert.Equal(new List<int> { p1, p2, p3 }, Ids(bl.GetRotaGPSByDatas(c.ProvaID, c.EtapaID, c.VeiculoID, T, T.AddMinutes(1)), id));
            Assert.Equal(new List<int> { p1, p2, p3, p4 }, Ids(bl.GetRotaGPSByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID, false), id));
            // With true, p2 is dropped. It falls in the same whole second as p1. p4 is kept even
            // though it has no coverage.
            Assert.Equal(new List<int> { p1, p3, p4 }, Ids(bl.GetRotaGPSByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID, true), id));
            // The speed overload keeps speeds above 100: 120 and 130. p3, at exactly 100, is
            // excluded.
            Assert.Equal(new List<int> { p2, p4 }, Ids(bl.GetRotaGPSByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID, 100), id));
            Assert.Equal(T.AddMinutes(5), bl.GetLastDataByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID));
            // A participant with no points gives DateTime.MinValue rather than an exception.
            Assert.Equal(DateTime.MinValue, bl.GetLastDataByParticipante(c.ProvaID, c.EtapaID, -1));
            // Within the window only p2 is reported. p4 also lacks coverage, but it lies outside
            // the window.
            Assert.Equal(new List<int> { p2 }, Ids(bl.GetErrosAoRepararRota(c.ProvaID, c.EtapaID, c.VeiculoID, T, T.AddMinutes(1)), id));
            // The stage query spans every vehicle in time order, so the other vehicle's point at
            // +2 s sits between p3 and p4.
            Assert.Equal(new List<int> { p1, p2, p3, p5, p4 }, Ids(bl.GetRotaGPSByProvaEtapaID(c.ProvaID, c.EtapaID), id));

            primeiro.Velocidade = 70;
            bl.Update();
            Assert.Equal(70, bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, p1).Velocidade);
            Assert.Contains(p1, Ids(bl.GetAllObjects(), id));
            bl.Delete();
            Assert.Null(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, p1));
        }

        [Fact]
        public void InsertRotaGPS_SoAPrimeiraApagaOsPontosAntigosDaCaixaNaEtapaESoComApagarPosicoes()
        {
            // This box has ApagarPosicoes on. Old points are seeded for it, for another box of the
            // same vehicle and stage, and for another stage.
            Contexto c = NovoContexto(true);
            int antigo = Ponto(c, T, 0, true).RotaGPSID;
            Contexto outraCaixa = c.Copia();
            outraCaixa.SafetyBoxID = Dados.NovaSafetyBox().SafetyBoxID;
            int daOutraCaixa = Ponto(outraCaixa, T, 0, true).RotaGPSID;
            Contexto outraEtapa = c.Copia();
            outraEtapa.EtapaID = Dados.NovaEtapa(c.ProvaID).EtapaID;
            int daOutraEtapa = Ponto(outraEtapa, T, 0, true).RotaGPSID;
            BLRotaGPS bl = new BLRotaGPS();
            // The first InsertRotaGPS call on this BL instance removes the box's old point in this
            // stage only. The points of the other box and the other stage survive.
            InserirGPS(bl, c, T.AddMinutes(1));
            Assert.Null(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, antigo));
            Assert.NotNull(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, daOutraCaixa));
            Assert.NotNull(bl.GetRotaGPSByID(c.ProvaID, outraEtapa.EtapaID, daOutraEtapa));
            // The participant's list now holds the other box's point at T and the new point at T+1
            // min. Index 1 is therefore the point just inserted, carrying speed 90 and the log ID.
            IRotaGPS inserido = (IRotaGPS)bl.GetRotaGPSByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID, false)[1];
            Assert.Equal(90, inserido.Velocidade);
            Assert.Equal(c.LogID, inserido.LogComunicacaoID);

            int segundoAntigo = Ponto(c, T, 0, true).RotaGPSID;
            // A second call on the same instance does not clear again, so segundoAntigo stays.
            InserirGPS(bl, c, T.AddMinutes(2));
            Assert.NotNull(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, segundoAntigo));

            Contexto semApagar = NovoContexto(false);
            int guardado = Ponto(semApagar, T, 0, true).RotaGPSID;
            // With ApagarPosicoes off, even the first call keeps the old point.
            InserirGPS(new BLRotaGPS(), semApagar, T.AddMinutes(1));
            Assert.NotNull(bl.GetRotaGPSByID(semApagar.ProvaID, semApagar.EtapaID, guardado));
        }

        [Fact]
        public void InsertRotaGPSeRAW_RecusamSemOsCincoIDs()
        {
            Contexto c = NovoContexto(false);
            // Each pass leaves out one of the five IDs, numbered 0 to 4. GPS and raw inserts must
            // both refuse with ArgumentNullException and store nothing.
            for (int falta = 0; falta < 5; falta++)
            {
                Assert.Throws<ArgumentNullException>(() => InserirGPS(new BLRotaGPS(), c, T, falta));
                Assert.Throws<ArgumentNullException>(() => InserirRaw(new BLRotaRaw(), c, T, falta));
            }
            Assert.Empty(new BLRotaGPS().GetRotaGPSByProvaEtapaID(c.ProvaID, c.EtapaID));
            Assert.Empty(new BLRotaRaw().GetRotaRawByProvaID(c.ProvaID));
        }

        [Fact]
        public void RotaRaw_CicloCompletoEBulkInsert()
        {
            Contexto c = NovoContexto(false);
            RotaRaw ponto = new RotaRaw { ProvaID = c.ProvaID, SafetyID = c.SafetyBoxID, Data = T };
            BLRotaRaw bl = new BLRotaRaw(ponto);
            bl.Insert();
            ponto.Latitude = 41.1;
            bl.Update();
            // The race has a single raw point, so index 0 is the updated one and carries Latitude
            // 41.1.
            Assert.Equal(41.1, ((IRotaRaw)bl.GetRotaRawByProvaID(c.ProvaID)[0]).Latitude);
            Assert.Contains(ponto.RotaRawID, Ids(bl.GetAllObjects(), "RotaRawID"));
            // BulkInsert supplies the race ID itself. The two new points bring the race to 3.
            bl.BulkInsert(c.ProvaID, new ArrayList { new RotaRaw { SafetyID = c.SafetyBoxID, Data = T.AddMinutes(1) }, new RotaRaw { SafetyID = c.SafetyBoxID, Data = T.AddMinutes(2) } });
            Assert.Equal(3, bl.GetRotaRawByProvaID(c.ProvaID).Count);
            bl.Delete();
            Assert.DoesNotContain(ponto.RotaRawID, Ids(bl.GetRotaRawByProvaID(c.ProvaID), "RotaRawID"));
        }

        [Fact]
        public void InsertRotaRAW_SoAPrimeiraApagaOsPontosAntigosDaCaixaESoComApagarPosicoes()
        {
            // A raw point is seeded for this box and one for another box, then one InsertRotaRAW
            // call follows.
            Contexto c = NovoContexto(true);
            int antigo = PontoRaw(c.ProvaID, c.SafetyBoxID, T);
            int daOutraCaixa = PontoRaw(c.ProvaID, Dados.NovaSafetyBox().SafetyBoxID, T);
            BLRotaRaw bl = new BLRotaRaw();
            InserirRaw(bl, c, T.AddMinutes(1));
            List<int> ids = Ids(bl.GetRotaRawByProvaID(c.ProvaID), "RotaRawID");
            Assert.DoesNotContain(antigo, ids);
            Assert.Contains(daOutraCaixa, ids);
            // Only the other box's point and the new one remain, so the count is 2.
            Assert.Equal(2, ids.Count);

            int segundoAntigo = PontoRaw(c.ProvaID, c.SafetyBoxID, T);
            // A second call through the same instance does not clear again, so segundoAntigo
            // remains.
            InserirRaw(bl, c, T.AddMinutes(2));
            Assert.Contains(segundoAntigo, Ids(bl.GetRotaRawByProvaID(c.ProvaID), "RotaRawID"));

            Contexto semApagar = NovoContexto(false);
            PontoRaw(semApagar.ProvaID, semApagar.SafetyBoxID, T);
            InserirRaw(new BLRotaRaw(), semApagar, T.AddMinutes(1));
            // With ApagarPosicoes off, the old point and the new one are both kept.
            Assert.Equal(2, bl.GetRotaRawByProvaID(semApagar.ProvaID).Count);
        }

        [Fact]
        public void RotaSMS_CicloCompletoEUltimasPosicoesDaEtapaPorEstado()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int outraEtapaID = Dados.NovaEtapa(provaID).EtapaID;
            int[] veiculos = new int[2];
            int estadoID = 0;
            // Each loop pass creates a new participation state and a participation with that
            // state. After the loop, estadoID holds only the second state, so only veiculos[1]
            // matches it.
            for (int i = 0; i < 2; i++)
            {
                EstadoParticipacao estado = new EstadoParticipacao { Estado = Dados.Unico("Estado ") };
                new BLEstadoParticipacao(estado).Insert();
                ParticipacaoProva participacao = Dados.NovaParticipacao(provaID);
                participacao.EstadoParticipacaoID = estadoID = estado.EstadoParticipacaoID;
                new BLParticipacaoProva(participacao).Update();
                veiculos[i] = participacao.VeiculoID;
            }
            // Stores an SMS position for the given stage, vehicle and minute offset, and returns
            // its ID.
            Func<int, int, int, int> sms = (etapa, veiculo, minutos) =>
            {
                RotaSMS r = new RotaSMS { ProvaID = provaID, EtapaID = etapa, VeiculoID = veiculo, Data = T.AddMinutes(minutos) };
                new BLRotaSMS(r).Insert();
                return r.RotaSMSID;
            };
            // veiculos[1] sends at minutes 0, 2 and 1 in this stage, then at minute 3 in the other
            // stage. veiculos[0] sends once at minute 0.
            sms(etapaID, veiculos[1], 0);
            int ultima = sms(etapaID, veiculos[1], 2);
            sms(etapaID, veiculos[1], 1);
            sms(outraEtapaID, veiculos[1], 3);
            sms(etapaID, veiculos[0], 0);

            Dictionary<int, IRotaSMS> posicoes = new BLRotaSMS().ObterUltimasPosicoes(provaID, etapaID, (EstadoParticipacaoEnum)estadoID);

            // Only the vehicle in the chosen state is keyed. Its position is the minute-2 row, the
            // latest in this stage, not the later-inserted minute-1 row and not the minute-3 row
            // of the other stage.
            Assert.Equal(new List<int> { veiculos[1] }, new List<int>(posicoes.Keys));
            Assert.Equal(ultima, posicoes[veiculos[1]].RotaSMSID);

            RotaSMS nova = new RotaSMS { ProvaID = provaID, EtapaID = outraEtapaID, VeiculoID = veiculos[0], Data = T };
            BLRotaSMS bl = new BLRotaSMS(nova);
            bl.Insert();
            nova.Data = T.AddHours(1);
            new BLRotaSMS { Rota = nova }.Update();
            // The other stage already holds the minute-3 row of veiculos[1], and nova is expected
            // as the second entry of that stage's list.
            IRotaSMS lida = (IRotaSMS)bl.GetByProvaEtapaID(provaID, outraEtapaID)[1];
            Assert.Equal(nova.RotaSMSID, lida.RotaSMSID);
            Assert.Equal(T.AddHours(1), lida.Data);
            Assert.Contains(nova.RotaSMSID, Ids(bl.GetAllObjects(), "RotaSMSID"));
            bl.Delete();
            // After the delete, only the veiculos[1] row is left in that stage.
            Assert.Single(bl.GetByProvaEtapaID(provaID, outraEtapaID));
        }

        [Fact]
        public void RotaSMSSimul_CicloCompletoEUltimasPosicoes()
        {
            // The rows are placed a century ahead, so they come after any other rows in the
            // simulation table. The seconds of the current time of day are added to that, so rows
            // from runs on the same day differ.
            DateTime futuro = DateTime.Today.AddYears(100).AddSeconds((int)DateTime.Now.TimeOfDay.TotalSeconds);
            int v1 = Dados.NovoVeiculo().VeiculoID;
            int v2 = Dados.NovoVeiculo().VeiculoID;
            RotaSMS[] linhas = { new RotaSMS { VeiculoID = v1, Data = futuro.AddSeconds(1) }, new RotaSMS { VeiculoID = v1, Data = futuro.AddSeconds(3) }, new RotaSMS { VeiculoID = v2, Data = futuro.AddSeconds(2) } };
            foreach (RotaSMS r in linhas)
            {
                new BLRotaSMSSimul(r).Insert();
            }
            BLRotaSMSSimul bl = new BLRotaSMSSimul(linhas[0]);
            // After the update, v1 has rows at futuro and futuro+3 s, and v2 has one at futuro+2
            // s.
            linhas[0].Data = futuro;
            bl.Update();
            Assert.Contains(linhas[0].RotaSMSID, Ids(bl.GetAllObjects(), "RotaSMSID"));

            // With 3, the newest three rows cover both vehicles. Each is keyed to its latest row:
            // futuro+3 s for v1 and futuro+2 s for v2.
            Dictionary<int, IRotaSMS> tres = bl.ObterUltimasPosicoes(3);
            Assert.Equal(2, tres.Count);
            Assert.Equal(linhas[1].RotaSMSID, tres[v1].RotaSMSID);
            Assert.Equal(linhas[2].RotaSMSID, tres[v2].RotaSMSID);
            // With 1, only the newest row, which belongs to v1, is used.
            Assert.Equal(new List<int> { v1 }, new List<int>(bl.ObterUltimasPosicoes(1).Keys));
            foreach (RotaSMS r in linhas)
            {
                new BLRotaSMSSimul { Rota = r }.Delete();
            }
            Assert.DoesNotContain(linhas[0].RotaSMSID, Ids(bl.GetAllObjects(), "RotaSMSID"));
        }

        [Fact]
        public void Marco_CicloCompletoConsultasEBulkInsert()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int outraEtapaID = Dados.NovaEtapa(provaID).EtapaID;
            Marco marco = new Marco { ProvaID = provaID, EtapaID = etapaID };
            BLMarco bl = new BLMarco(marco);
            bl.Insert();
            Assert.NotNull(bl.GetMarcosByProvaIDAndMarcoID(provaID, etapaID, marco.MarcoID));
            // Moving the checkpoint to the other stage makes it disappear from the lookup under
            // its old stage.
            marco.EtapaID = outraEtapaID;
            new BLMarco { Marco = marco }.Update();
            Assert.Null(bl.GetMarcosByProvaIDAndMarcoID(provaID, etapaID, marco.MarcoID));
            Assert.Contains(marco.MarcoID, Ids(bl.GetAllObjects(), "MarcoID"));

            ArrayList lista = new ArrayList { new Marco(), new Marco() };
            // BulkInsert fills MarcoID into each listed object. The stage then holds exactly these
            // two checkpoints, in list order, because the first checkpoint has already moved away.
            bl.BulkInsert(provaID, etapaID, lista);
            Assert.Equal(Ids(lista, "MarcoID"), Ids(bl.GetMarcosByProvaID(provaID, etapaID), "MarcoID"));
            bl.Delete();
            // The moved checkpoint is gone from its new stage after the delete.
            Assert.Null(bl.GetMarcosByProvaIDAndMarcoID(provaID, outraEtapaID, marco.MarcoID));
        }

        [Fact]
        public void GrupoImagem_CicloCompleto()
        {
            // An image group needs no fields for Insert. It is deleted through a second BL
            // instance that is given the same object.
            GrupoImagem grupo = new GrupoImagem();
            BLGrupoImagem bl = new BLGrupoImagem(grupo);
            bl.Insert();
            Assert.Equal(grupo.GrupoImagemID, bl.GetGrupoImagemByID(grupo.GrupoImagemID).GrupoImagemID);
            Assert.Contains(grupo.GrupoImagemID, Ids(bl.GetAllObjects(), "GrupoImagemID"));
            new BLGrupoImagem { GrupoImagem = grupo }.Delete();
            Assert.Null(bl.GetGrupoImagemByID(grupo.GrupoImagemID));
        }
    }
}
