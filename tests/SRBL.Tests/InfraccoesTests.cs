using System;
using System.Collections;
using System.Collections.Generic;
using SRBL.Rotas;
using SRODL.ClassDefinition.Provas;
using SRODL.ClassDefinition.Rotas;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Infringements, their types and the radar zones, through their BL classes.
    /// </summary>
    public class InfraccoesTests
    {
        private static List<int> Ids<TE>(IEnumerable lista, Func<TE, int> id)
        {
            List<int> ids = new List<int>();
            foreach (TE item in lista)
            {
                ids.Add(id(item));
            }
            return ids;
        }

        private static int NovoTipo()
        {
            TipoInfraccao tipo = new TipoInfraccao();
            new BLTipoInfraccao(tipo).Insert();
            return tipo.TipoInfraccaoID;
        }

        private static int NovaZona(int provaID, int etapaID, int inicial, int final)
        {
            ZonaRadar zona = new ZonaRadar { ProvaID = provaID, EtapaID = etapaID, PosicaoInicial = inicial, PosicaoFinal = final };
            new BLZonaRadar(zona).Insert();
            return zona.ZonaRadarID;
        }

        private static Infraccao NovaInfraccao(int provaID, int etapaID, int veiculoID, int tipoID, int zonaID)
        {
            Infraccao infraccao = new Infraccao { ProvaID = provaID, EtapaID = etapaID, VeiculoID = veiculoID, TipoInfraccaoID = tipoID, ZonaRadarID = zonaID };
            new BLInfraccao(infraccao).Insert();
            return infraccao;
        }

        [Fact]
        public void TipoInfraccao_CicloCompleto()
        {
            TipoInfraccao tipo = new TipoInfraccao();
            BLTipoInfraccao bl = new BLTipoInfraccao(tipo);
            bl.Insert();
            Assert.Equal(tipo.TipoInfraccaoID, bl.GetTipoInfraccaoByID(tipo.TipoInfraccaoID).TipoInfraccaoID);
            bl.Update();
            Assert.Contains(tipo.TipoInfraccaoID, Ids(bl.GetAllObjects(), (ITipoInfraccao t) => t.TipoInfraccaoID));
            bl.Delete();
            Assert.Null(bl.GetTipoInfraccaoByID(tipo.TipoInfraccaoID));
        }

        [Fact]
        public void ZonaRadar_CicloCompletoBulkInsertEPosicao()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            ZonaRadar zona = new ZonaRadar { ProvaID = provaID, EtapaID = etapaID, PosicaoInicial = 1, PosicaoFinal = 2 };
            BLZonaRadar bl = new BLZonaRadar(zona);
            bl.Insert();
            zona.PosicaoFinal = 5;
            bl.Update();
            Assert.Contains(zona.ZonaRadarID, Ids(bl.GetAllObjects(), (IZonaRadar z) => z.ZonaRadarID));

            ArrayList lista = new ArrayList { new ZonaRadar { PosicaoInicial = 10, PosicaoFinal = 20 } };
            bl.BulkInsert(provaID, etapaID, lista);
            int segunda = ((IZonaRadar)lista[0]).ZonaRadarID;
            Assert.Equal(new List<int> { zona.ZonaRadarID, segunda }, Ids(bl.GetZonasRadar(provaID, etapaID), (IZonaRadar z) => z.ZonaRadarID));
            Assert.Equal(zona.ZonaRadarID, bl.GetZonaRadarByPosicaoID(provaID, etapaID, 5).ZonaRadarID);
            Assert.Equal(segunda, bl.GetZonaRadarByPosicaoID(provaID, etapaID, 10).ZonaRadarID);
            Assert.Null(bl.GetZonaRadarByPosicaoID(provaID, etapaID, 7));

            bl.Delete();
            Assert.Equal(new List<int> { segunda }, Ids(bl.GetZonasRadar(provaID, etapaID), (IZonaRadar z) => z.ZonaRadarID));
        }

        [Fact]
        public void Infraccao_CicloCompleto()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            Infraccao infraccao = new Infraccao { ProvaID = provaID, EtapaID = etapaID, VeiculoID = Dados.NovoVeiculo().VeiculoID, TipoInfraccaoID = NovoTipo() };
            BLInfraccao bl = new BLInfraccao(infraccao);
            bl.Insert();
            infraccao.ZonaRadarID = NovaZona(provaID, etapaID, 1, 2);
            bl.Update();
            Assert.Equal(infraccao.ZonaRadarID, ((IInfraccao)bl.GetInfraccaoByProvaID(provaID, etapaID)[0]).ZonaRadarID);
            Assert.Contains(infraccao.InfraccaoID, Ids(bl.GetAllObjects(), (IInfraccao i) => i.InfraccaoID));
            bl.Delete();
            Assert.Empty(bl.GetInfraccaoByProvaID(provaID, etapaID));
        }

        [Fact]
        public void Infraccao_ConsultasPorZonaParticipanteETipoEBulkInsert()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int zona = NovaZona(provaID, etapaID, 1, 5);
            int outraZona = NovaZona(provaID, etapaID, 6, 9);
            int tipo = NovoTipo();
            int outroTipo = NovoTipo();
            ParticipacaoProva comInfraccao = Dados.NovaParticipacao(provaID);
            ParticipacaoProva noutraZona = Dados.NovaParticipacao(provaID);
            Dados.NovaParticipacao(provaID);
            int i1 = NovaInfraccao(provaID, etapaID, comInfraccao.VeiculoID, tipo, zona).InfraccaoID;
            NovaInfraccao(provaID, etapaID, comInfraccao.VeiculoID, outroTipo, zona);
            NovaInfraccao(provaID, etapaID, noutraZona.VeiculoID, tipo, outraZona);

            ArrayList lista = new ArrayList { new Infraccao { ZonaRadarID = zona }, new Infraccao { ZonaRadarID = zona } };
            BLInfraccao bl = new BLInfraccao();
            bl.BulkInsert(provaID, etapaID, comInfraccao.VeiculoID, tipo, lista);
            List<int> esperadas = new List<int> { i1 };
            esperadas.AddRange(Ids(lista, (IInfraccao i) => i.InfraccaoID));

            Assert.Equal(esperadas, Ids(bl.GetInfraccoesByZonaParticipante(provaID, etapaID, zona, comInfraccao.VeiculoID, tipo), (IInfraccao i) => i.InfraccaoID));
            Assert.Equal(4, bl.GetInfraccaoByProvaIDAndTipoInfraccaoID(provaID, etapaID, tipo).Count);
            Assert.Equal(new List<int> { comInfraccao.VeiculoID }, Ids(bl.GetParticipacaoProvaComInfraccoes(provaID, etapaID, zona), (IParticipacaoProva p) => p.VeiculoID));
        }

        [Fact]
        public void Infraccao_ErrosDaBaseDeDadosChegamEmPortuguesESemEscritaParcial()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int veiculoID = Dados.NovoVeiculo().VeiculoID;
            TipoInfraccao tipo = new TipoInfraccao { TipoInfraccaoID = NovoTipo() };
            NovaInfraccao(provaID, etapaID, veiculoID, tipo.TipoInfraccaoID, Int32.MinValue);
            DBException emUso = Assert.Throws<DBException>(() => new BLTipoInfraccao(tipo).Delete());
            Assert.Equal("O registo está a ser usado noutro registo, ou o registo a que se refere não existe.", emUso.Message);

            int outroTipo = NovoTipo();
            ArrayList lista = new ArrayList { new Infraccao(), new Infraccao { ZonaRadarID = -1 } };
            Assert.Throws<DBException>(() => new BLInfraccao().BulkInsert(provaID, etapaID, veiculoID, outroTipo, lista));
            Assert.Empty(new BLInfraccao().GetInfraccaoByProvaIDAndTipoInfraccaoID(provaID, etapaID, outroTipo));
        }
    }
}
