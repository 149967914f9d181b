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
        private static readonly DateTime T = new DateTime(2024, 5, 1, 10, 0, 0);

        /// <summary>
        /// A race stage with a vehicle, its safety box and a log row: the five IDs of a GPS point.
        /// </summary>
        private class Contexto
        {
            public int ProvaID;
            public int EtapaID;
            public int VeiculoID;
            public int SafetyBoxID;
            public int LogID;
        }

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
            LogComunicacao registo = new LogComunicacao();
            registo.ProvaID = c.ProvaID;
            registo.EtapaID = c.EtapaID;
            registo.VeiculoID = c.VeiculoID;
            new BLLogComunicacao(registo).Insert();
            c.LogID = registo.LogComunicacaoID;
            return c;
        }

        private static RotaGPS Ponto(Contexto c, DateTime data, int velocidade, bool cobertura)
        {
            RotaGPS ponto = new RotaGPS();
            ponto.ProvaID = c.ProvaID;
            ponto.EtapaID = c.EtapaID;
            ponto.VeiculoID = c.VeiculoID;
            ponto.SafetyBoxID = c.SafetyBoxID;
            ponto.LogComunicacaoID = c.LogID;
            ponto.Data = data;
            ponto.Velocidade = velocidade;
            ponto.Cobertura = cobertura;
            new BLRotaGPS(ponto).Insert();
            return ponto;
        }

        private static RotaRaw PontoRaw(int provaID, int safetyID, DateTime data)
        {
            RotaRaw ponto = new RotaRaw();
            ponto.ProvaID = provaID;
            ponto.SafetyID = safetyID;
            ponto.Data = data;
            new BLRotaRaw(ponto).Insert();
            return ponto;
        }

        private static BLRotaGPS InseridorGPS(Contexto c)
        {
            BLRotaGPS bl = new BLRotaGPS();
            bl.Rota_ProvaID = c.ProvaID;
            bl.Rota_EtapaID = c.EtapaID;
            bl.Rota_VeiculoID = c.VeiculoID;
            bl.Rota_SafetyID = c.SafetyBoxID;
            bl.Rota_LogComunicacaoID = c.LogID;
            return bl;
        }

        private static BLRotaRaw InseridorRaw(Contexto c)
        {
            BLRotaRaw bl = new BLRotaRaw();
            bl.Rota_ProvaID = c.ProvaID;
            bl.Rota_EtapaID = c.EtapaID;
            bl.Rota_VeiculoID = c.VeiculoID;
            bl.Rota_SafetyID = c.SafetyBoxID;
            bl.Rota_LogComunicacaoID = c.LogID;
            return bl;
        }

        private static List<int> Ids<TE>(IEnumerable lista, Func<TE, int> id)
        {
            List<int> ids = new List<int>();
            foreach (TE item in lista)
            {
                ids.Add(id(item));
            }
            return ids;
        }

        [Fact]
        public void Rota_CicloCompletoPosicoesEBulkInsert()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            Rota rota = new Rota();
            rota.ProvaID = provaID;
            rota.EtapaID = etapaID;
            rota.Posicao = 9;
            BLRota bl = new BLRota(rota);
            bl.Insert();
            rota.Posicao = 5;
            bl.Update();
            Assert.Contains(rota.RotaID, Ids(bl.GetAllObjects(), (IRota r) => r.RotaID));

            ArrayList lista = new ArrayList();
            foreach (int posicao in new int[] { 3, 1, 4 })
            {
                Rota ponto = new Rota();
                ponto.Posicao = posicao;
                lista.Add(ponto);
            }
            bl.BulkInsert(provaID, etapaID, lista);

            Assert.Equal(new List<int> { 1, 3, 4, 5 }, Ids(bl.GetRotaMainByProvaID(provaID, etapaID), (IRota r) => r.Posicao));
            Assert.Equal(new List<int> { 3, 4 }, Ids(bl.GetRotaMainByPosicoesZona(provaID, etapaID, 3, 4), (IRota r) => r.Posicao));
            bl.Delete();
            Assert.DoesNotContain(rota.RotaID, Ids(bl.GetRotaMainByProvaID(provaID, etapaID), (IRota r) => r.RotaID));
        }

        [Fact]
        public void RotaGPS_CicloCompleto()
        {
            Contexto c = NovoContexto(false);
            RotaGPS ponto = Ponto(c, T, 50, true);
            BLRotaGPS bl = new BLRotaGPS(ponto);
            Assert.Equal(c.LogID, bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, ponto.RotaGPSID).LogComunicacaoID);
            ponto.Velocidade = 70;
            bl.Update();
            Assert.Equal(70, bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, ponto.RotaGPSID).Velocidade);
            Assert.Contains(ponto.RotaGPSID, Ids(bl.GetAllObjects(), (IRotaGPS r) => r.RotaGPSID));
            bl.Delete();
            Assert.Null(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, ponto.RotaGPSID));
        }

        [Fact]
        public void RotaGPS_ConsultasDoParticipante()
        {
            Contexto c = NovoContexto(false);
            int p1 = Ponto(c, T.AddMilliseconds(100), 80, true).RotaGPSID;
            int p2 = Ponto(c, T.AddMilliseconds(600), 120, false).RotaGPSID;
            int p3 = Ponto(c, T.AddSeconds(1), 100, true).RotaGPSID;
            int p4 = Ponto(c, T.AddMinutes(5), 130, false).RotaGPSID;
            Contexto outro = new Contexto { ProvaID = c.ProvaID, EtapaID = c.EtapaID, VeiculoID = Dados.NovoVeiculo().VeiculoID, SafetyBoxID = c.SafetyBoxID, LogID = c.LogID };
            int p5 = Ponto(outro, T.AddSeconds(2), 200, false).RotaGPSID;
            BLRotaGPS bl = new BLRotaGPS();
            Func<IRotaGPS, int> id = r => r.RotaGPSID;

            Assert.Equal(new List<int> { p1, p2, p3 }, Ids(bl.GetRotaGPSByDatas(c.ProvaID, c.EtapaID, c.VeiculoID, T, T.AddMinutes(1)), id));
            Assert.Equal(new List<int> { p1, p2, p3, p4 }, Ids(bl.GetRotaGPSByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID, false), id));
            Assert.Equal(new List<int> { p1, p3, p4 }, Ids(bl.GetRotaGPSByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID, true), id));
            Assert.Equal(new List<int> { p2, p4 }, Ids(bl.GetRotaGPSByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID, 100), id));
            Assert.Equal(T.AddMinutes(5), bl.GetLastDataByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID));
            Assert.Equal(DateTime.MinValue, bl.GetLastDataByParticipante(c.ProvaID, c.EtapaID, -1));
            Assert.Equal(new List<int> { p2 }, Ids(bl.GetErrosAoRepararRota(c.ProvaID, c.EtapaID, c.VeiculoID, T, T.AddMinutes(1)), id));
            Assert.Equal(new List<int> { p1, p2, p3, p5, p4 }, Ids(bl.GetRotaGPSByProvaEtapaID(c.ProvaID, c.EtapaID), id));
        }

        [Fact]
        public void RotaGPS_DeleteDataTriggerApagaSoOsPontosAntigosDaCaixaNaEtapa()
        {
            Contexto c = NovoContexto(false);
            RotaGPS antigo = Ponto(c, T, 0, true);
            RotaGPS novo = Ponto(c, T.AddMinutes(2), 0, true);
            Contexto outraCaixa = new Contexto { ProvaID = c.ProvaID, EtapaID = c.EtapaID, VeiculoID = c.VeiculoID, SafetyBoxID = Dados.NovaSafetyBox().SafetyBoxID, LogID = c.LogID };
            RotaGPS daOutraCaixa = Ponto(outraCaixa, T, 0, true);
            Contexto outraEtapa = new Contexto { ProvaID = c.ProvaID, EtapaID = Dados.NovaEtapa(c.ProvaID).EtapaID, VeiculoID = c.VeiculoID, SafetyBoxID = c.SafetyBoxID, LogID = c.LogID };
            RotaGPS daOutraEtapa = Ponto(outraEtapa, T, 0, true);

            BLRotaGPS bl = new BLRotaGPS(novo);
            bl.Delete(T.AddMinutes(1));

            Assert.Null(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, antigo.RotaGPSID));
            Assert.NotNull(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, novo.RotaGPSID));
            Assert.NotNull(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, daOutraCaixa.RotaGPSID));
            Assert.NotNull(bl.GetRotaGPSByID(c.ProvaID, outraEtapa.EtapaID, daOutraEtapa.RotaGPSID));
        }

        [Fact]
        public void InsertRotaGPS_SoAPrimeiraInsercaoApagaESoComApagarPosicoes()
        {
            Contexto c = NovoContexto(true);
            RotaGPS antigo = Ponto(c, T, 0, true);
            BLRotaGPS bl = InseridorGPS(c);
            bl.InsertRotaGPS(T.AddMinutes(1), 38.7, -9.1, 90, 0, 0, 0, 0, 0, 0, 0, true, 0);
            Assert.Null(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, antigo.RotaGPSID));
            IRotaGPS inserido = (IRotaGPS)bl.GetRotaGPSByParticipante(c.ProvaID, c.EtapaID, c.VeiculoID, false)[0];
            Assert.Equal(90, inserido.Velocidade);
            Assert.Equal(c.LogID, inserido.LogComunicacaoID);

            RotaGPS segundoAntigo = Ponto(c, T, 0, true);
            bl.InsertRotaGPS(T.AddMinutes(2), 38.7, -9.1, 90, 0, 0, 0, 0, 0, 0, 0, true, 0);
            Assert.NotNull(bl.GetRotaGPSByID(c.ProvaID, c.EtapaID, segundoAntigo.RotaGPSID));

            Contexto semApagar = NovoContexto(false);
            RotaGPS guardado = Ponto(semApagar, T, 0, true);
            InseridorGPS(semApagar).InsertRotaGPS(T.AddMinutes(1), 38.7, -9.1, 90, 0, 0, 0, 0, 0, 0, 0, true, 0);
            Assert.Equal(2, bl.GetRotaGPSByParticipante(semApagar.ProvaID, semApagar.EtapaID, semApagar.VeiculoID, false).Count);
            Assert.NotNull(bl.GetRotaGPSByID(semApagar.ProvaID, semApagar.EtapaID, guardado.RotaGPSID));
        }

        [Fact]
        public void InsertRotaGPSeRAW_RecusamSemOsCincoIDs()
        {
            Contexto c = NovoContexto(false);
            for (int falta = 0; falta < 5; falta++)
            {
                BLRotaGPS gps = InseridorGPS(c);
                BLRotaRaw raw = InseridorRaw(c);
                switch (falta)
                {
                    case 0: gps.Rota_ProvaID = Int32.MinValue; raw.Rota_ProvaID = Int32.MinValue; break;
                    case 1: gps.Rota_EtapaID = Int32.MinValue; raw.Rota_EtapaID = Int32.MinValue; break;
                    case 2: gps.Rota_VeiculoID = Int32.MinValue; raw.Rota_VeiculoID = Int32.MinValue; break;
                    case 3: gps.Rota_SafetyID = Int32.MinValue; raw.Rota_SafetyID = Int32.MinValue; break;
                    default: gps.Rota_LogComunicacaoID = Int32.MinValue; raw.Rota_LogComunicacaoID = Int32.MinValue; break;
                }
                Assert.Throws<ArgumentNullException>(() => gps.InsertRotaGPS(T, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, true, 0));
                Assert.Throws<ArgumentNullException>(() => raw.InsertRotaRAW(T, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, true));
            }
            Assert.Empty(new BLRotaGPS().GetRotaGPSByProvaEtapaID(c.ProvaID, c.EtapaID));
            Assert.Empty(new BLRotaRaw().GetRotaRawByProvaID(c.ProvaID));
        }

        [Fact]
        public void RotaRaw_CicloCompletoEBulkInsert()
        {
            Contexto c = NovoContexto(false);
            RotaRaw ponto = PontoRaw(c.ProvaID, c.SafetyBoxID, T);
            BLRotaRaw bl = new BLRotaRaw(ponto);
            ponto.Latitude = 41.1;
            bl.Update();
            Assert.Equal(41.1, ((IRotaRaw)bl.GetRotaRawByProvaID(c.ProvaID)[0]).Latitude);
            Assert.Contains(ponto.RotaRawID, Ids(bl.GetAllObjects(), (IRotaRaw r) => r.RotaRawID));

            ArrayList lista = new ArrayList();
            lista.Add(new RotaRaw { SafetyID = c.SafetyBoxID, Data = T.AddMinutes(1) });
            lista.Add(new RotaRaw { SafetyID = c.SafetyBoxID, Data = T.AddMinutes(2) });
            bl.BulkInsert(c.ProvaID, lista);
            Assert.Equal(3, bl.GetRotaRawByProvaID(c.ProvaID).Count);
            bl.Delete();
            Assert.DoesNotContain(ponto.RotaRawID, Ids(bl.GetRotaRawByProvaID(c.ProvaID), (IRotaRaw r) => r.RotaRawID));
        }

        [Fact]
        public void RotaRaw_BulkInsertComUmaPosicaoInvalidaNaoGuardaNada()
        {
            int provaID = Dados.NovaProva().ProvaID;
            ArrayList lista = new ArrayList();
            lista.Add(new RotaRaw { SafetyID = Dados.NovaSafetyBox().SafetyBoxID, Data = T });
            lista.Add(new RotaRaw { SafetyID = -1, Data = T });
            DBException erro = Assert.Throws<DBException>(() => new BLRotaRaw().BulkInsert(provaID, lista));
            Assert.StartsWith("O registo está a ser usado", erro.Message);
            Assert.Empty(new BLRotaRaw().GetRotaRawByProvaID(provaID));
        }

        [Fact]
        public void InsertRotaRAW_SoAPrimeiraInsercaoApagaESoComApagarPosicoes()
        {
            Contexto c = NovoContexto(true);
            RotaRaw antigo = PontoRaw(c.ProvaID, c.SafetyBoxID, T);
            RotaRaw daOutraCaixa = PontoRaw(c.ProvaID, Dados.NovaSafetyBox().SafetyBoxID, T);
            BLRotaRaw bl = InseridorRaw(c);
            bl.InsertRotaRAW(T.AddMinutes(1), 38.7, -9.1, 0, 45, 0, 0, 0, 0, 0, 0, 3, true);
            List<int> ids = Ids(bl.GetRotaRawByProvaID(c.ProvaID), (IRotaRaw r) => r.RotaRawID);
            Assert.DoesNotContain(antigo.RotaRawID, ids);
            Assert.Contains(daOutraCaixa.RotaRawID, ids);
            Assert.Equal(2, ids.Count);

            RotaRaw segundoAntigo = PontoRaw(c.ProvaID, c.SafetyBoxID, T);
            bl.InsertRotaRAW(T.AddMinutes(2), 38.7, -9.1, 0, 45, 0, 0, 0, 0, 0, 0, 3, true);
            Assert.Contains(segundoAntigo.RotaRawID, Ids(bl.GetRotaRawByProvaID(c.ProvaID), (IRotaRaw r) => r.RotaRawID));

            Contexto semApagar = NovoContexto(false);
            PontoRaw(semApagar.ProvaID, semApagar.SafetyBoxID, T);
            InseridorRaw(semApagar).InsertRotaRAW(T.AddMinutes(1), 38.7, -9.1, 0, 45, 0, 0, 0, 0, 0, 0, 3, true);
            Assert.Equal(2, bl.GetRotaRawByProvaID(semApagar.ProvaID).Count);
        }

        [Fact]
        public void RotaSMS_CicloCompleto()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            RotaSMS sms = new RotaSMS { ProvaID = provaID, EtapaID = etapaID, VeiculoID = Dados.NovoVeiculo().VeiculoID, Data = T };
            BLRotaSMS bl = new BLRotaSMS(sms);
            bl.Insert();
            sms.Data = T.AddHours(1);
            bl.Update();
            Assert.Equal(T.AddHours(1), ((IRotaSMS)bl.GetByProvaEtapaID(provaID, etapaID)[0]).Data);
            Assert.Contains(sms.RotaSMSID, Ids(bl.GetAllObjects(), (IRotaSMS r) => r.RotaSMSID));
            bl.Delete();
            Assert.Empty(bl.GetByProvaEtapaID(provaID, etapaID));
        }

        [Fact]
        public void RotaSMS_ObterUltimasPosicoesDaEtapaPorEstado()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int outraEtapaID = Dados.NovaEtapa(provaID).EtapaID;
            int[] estados = new int[2];
            ParticipacaoProva[] participacoes = new ParticipacaoProva[2];
            for (int i = 0; i < 2; i++)
            {
                EstadoParticipacao estado = new EstadoParticipacao { Estado = Dados.Unico("Estado ") };
                new BLEstadoParticipacao(estado).Insert();
                estados[i] = estado.EstadoParticipacaoID;
                participacoes[i] = Dados.NovaParticipacao(provaID);
                participacoes[i].EstadoParticipacaoID = estado.EstadoParticipacaoID;
                new BLParticipacaoProva(participacoes[i]).Update();
            }
            int veiculo = participacoes[0].VeiculoID;
            Func<int, int, DateTime, int> sms = (etapa, v, data) =>
            {
                RotaSMS r = new RotaSMS { ProvaID = provaID, EtapaID = etapa, VeiculoID = v, Data = data };
                new BLRotaSMS(r).Insert();
                return r.RotaSMSID;
            };
            sms(etapaID, veiculo, T);
            int ultima = sms(etapaID, veiculo, T.AddMinutes(2));
            sms(etapaID, veiculo, T.AddMinutes(1));
            sms(outraEtapaID, veiculo, T.AddMinutes(3));
            sms(etapaID, participacoes[1].VeiculoID, T);

            Dictionary<int, IRotaSMS> posicoes = new BLRotaSMS().ObterUltimasPosicoes(provaID, etapaID, (EstadoParticipacaoEnum)estados[0]);

            Assert.Equal(new List<int> { veiculo }, new List<int>(posicoes.Keys));
            Assert.Equal(ultima, posicoes[veiculo].RotaSMSID);
        }

        [Fact]
        public void RotaSMSSimul_CicloCompletoEUltimasPosicoes()
        {
            DateTime futuro = new DateTime(DateTime.Now.AddYears(100).Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond);
            int v1 = Dados.NovoVeiculo().VeiculoID;
            int v2 = Dados.NovoVeiculo().VeiculoID;
            List<RotaSMS> linhas = new List<RotaSMS>();
            foreach (int[] linha in new int[][] { new int[] { v1, 1 }, new int[] { v1, 3 }, new int[] { v2, 2 } })
            {
                RotaSMS r = new RotaSMS { VeiculoID = linha[0], Data = futuro.AddSeconds(linha[1]) };
                new BLRotaSMSSimul(r).Insert();
                linhas.Add(r);
            }
            BLRotaSMSSimul bl = new BLRotaSMSSimul(linhas[0]);
            linhas[0].Data = futuro;
            bl.Update();
            Assert.Contains(linhas[0].RotaSMSID, Ids(bl.GetAllObjects(), (IRotaSMS r) => r.RotaSMSID));

            Dictionary<int, IRotaSMS> tres = bl.ObterUltimasPosicoes(3);
            Assert.Equal(2, tres.Count);
            Assert.Equal(linhas[1].RotaSMSID, tres[v1].RotaSMSID);
            Assert.Equal(linhas[2].RotaSMSID, tres[v2].RotaSMSID);
            Assert.Equal(new List<int> { v1 }, new List<int>(bl.ObterUltimasPosicoes(1).Keys));

            foreach (RotaSMS r in linhas)
            {
                new BLRotaSMSSimul(r).Delete();
            }
            Assert.DoesNotContain(linhas[0].RotaSMSID, Ids(bl.GetAllObjects(), (IRotaSMS r) => r.RotaSMSID));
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
            marco.EtapaID = outraEtapaID;
            bl.Update();
            Assert.Null(bl.GetMarcosByProvaIDAndMarcoID(provaID, etapaID, marco.MarcoID));
            Assert.Contains(marco.MarcoID, Ids(bl.GetAllObjects(), (IMarco m) => m.MarcoID));

            ArrayList lista = new ArrayList { new Marco(), new Marco() };
            bl.BulkInsert(provaID, etapaID, lista);
            Assert.Equal(Ids(lista, (IMarco m) => m.MarcoID), Ids(bl.GetMarcosByProvaID(provaID, etapaID), (IMarco m) => m.MarcoID));
            bl.Delete();
            Assert.Null(bl.GetMarcosByProvaIDAndMarcoID(provaID, outraEtapaID, marco.MarcoID));
        }

        [Fact]
        public void GrupoImagem_CicloCompleto()
        {
            GrupoImagem grupo = new GrupoImagem();
            BLGrupoImagem bl = new BLGrupoImagem(grupo);
            bl.Insert();
            Assert.Equal(grupo.GrupoImagemID, bl.GetGrupoImagemByID(grupo.GrupoImagemID).GrupoImagemID);
            bl.Update();
            Assert.Contains(grupo.GrupoImagemID, Ids(bl.GetAllObjects(), (IGrupoImagem g) => g.GrupoImagemID));
            bl.Delete();
            Assert.Null(bl.GetGrupoImagemByID(grupo.GrupoImagemID));
        }
    }
}
