/*
 * Exercises the BL classes for infringement types, radar zones and infringements against the
 * database, with most tests building their own race and stage so their queries see only their own
 * rows. Helpers insert a type, a zone or an infringement and hand back the key that Insert wrote
 * into the object. Each test follows a create, change, query and delete order and checks results
 * by comparing ID lists. The last test checks that database errors arrive as DBException with
 * Portuguese text, and that a failing bulk insert keeps no row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRBL.Rotas;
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
        /// <summary>
        /// Inserts an empty type and relies on Insert writing the new key back into the object,
        /// which is then returned.
        /// </summary>
        private static int NovoTipo()
        {
            TipoInfraccao tipo = new TipoInfraccao();
            new BLTipoInfraccao(tipo).Insert();
            return tipo.TipoInfraccaoID;
        }

        /// <summary>
        /// The zone covers positions 1 to 5 of the given stage, and the returned ID is the one
        /// Insert put on the object.
        /// </summary>
        private static int NovaZona(int provaID, int etapaID)
        {
            ZonaRadar zona = new ZonaRadar { ProvaID = provaID, EtapaID = etapaID, PosicaoInicial = 1, PosicaoFinal = 5 };
            new BLZonaRadar(zona).Insert();
            return zona.ZonaRadarID;
        }

        /// <summary>
        /// Returns the whole object rather than its ID, so the caller can change it and run Update
        /// on it.
        /// </summary>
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
            // Reading back by ID must find the row that Insert has just created.
            Assert.Equal(tipo.TipoInfraccaoID, bl.GetTipoInfraccaoByID(tipo.TipoInfraccaoID).TipoInfraccaoID);
            Assert.Contains(tipo.TipoInfraccaoID, RotasTests.Ids(bl.GetAllObjects(), "TipoInfraccaoID"));
            // The delete goes through a second instance set via the TipoInfraccao property, so the
            // null read afterwards shows the row itself is gone.
            new BLTipoInfraccao { TipoInfraccao = tipo }.Delete();
            Assert.Null(bl.GetTipoInfraccaoByID(tipo.TipoInfraccaoID));
        }

        [Fact]
        public void ZonaRadar_CicloCompletoBulkInsertEPosicao()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            // The zone starts at 1..2 and is widened to 1..5 by the update, which the lookup of
            // position 5 below depends on.
            ZonaRadar zona = new ZonaRadar { ProvaID = provaID, EtapaID = etapaID, PosicaoInicial = 1, PosicaoFinal = 2 };
            BLZonaRadar bl = new BLZonaRadar(zona);
            bl.Insert();
            zona.PosicaoFinal = 5;
            new BLZonaRadar { ZonaRadar = zona }.Update();
            Assert.Contains(zona.ZonaRadarID, RotasTests.Ids(bl.GetAllObjects(), "ZonaRadarID"));
            // The bulk item carries only its positions; BulkInsert gets the race and stage as
            // arguments and must write the new ID back into the list item, which the next line
            // reads.
            ArrayList lista = new ArrayList { new ZonaRadar { PosicaoInicial = 10, PosicaoFinal = 20 } };
            bl.BulkInsert(provaID, etapaID, lista);
            int segunda = ((IZonaRadar)lista[0]).ZonaRadarID;

            // The stage's zones come back in insert order: first the single insert, then the bulk
            // one.
            Assert.Equal(new List<int> { zona.ZonaRadarID, segunda }, RotasTests.Ids(bl.GetZonasRadar(provaID, etapaID), "ZonaRadarID"));
            // Position 5 falls in the updated 1..5 zone, 10 falls in 10..20, and 7 lies in
            // neither, so that lookup returns null.
            Assert.Equal(zona.ZonaRadarID, bl.GetZonaRadarByPosicaoID(provaID, etapaID, 5).ZonaRadarID);
            Assert.Equal(segunda, bl.GetZonaRadarByPosicaoID(provaID, etapaID, 10).ZonaRadarID);
            Assert.Null(bl.GetZonaRadarByPosicaoID(provaID, etapaID, 7));
            // bl still wraps the first zone, so only that zone is removed and the bulk one
            // remains.
            bl.Delete();
            Assert.Equal(new List<int> { segunda }, RotasTests.Ids(bl.GetZonasRadar(provaID, etapaID), "ZonaRadarID"));
        }

        [Fact]
        public void Infraccao_CicloCompletoConsultasEBulkInsert()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            // Two zones and two participants let the queries below show that they filter by zone
            // and by vehicle.
            int zona = NovaZona(provaID, etapaID);
            int outraZona = NovaZona(provaID, etapaID);
            int tipo = NovoTipo();
            int veiculo = Dados.NovaParticipacao(provaID).VeiculoID;
            int noutraZona = Dados.NovaParticipacao(provaID).VeiculoID;
            // A third participant with no infringement, which must not show up in
            // GetParticipacaoProvaComInfraccoes.
            Dados.NovaParticipacao(provaID);
            // Inserted in outraZona with a type of its own, then moved to zona by the update; its
            // separate type keeps it out of the counts for tipo.
            Infraccao infraccao = NovaInfraccao(provaID, etapaID, veiculo, NovoTipo(), outraZona);
            BLInfraccao bl = new BLInfraccao(infraccao);
            infraccao.ZonaRadarID = zona;
            new BLInfraccao { Infraccao = infraccao }.Update();
            // Index 0 is safe because this is still the stage's only infringement.
            Assert.Equal(zona, ((IInfraccao)bl.GetInfraccaoByProvaID(provaID, etapaID)[0]).ZonaRadarID);
            Assert.Contains(infraccao.InfraccaoID, RotasTests.Ids(bl.GetAllObjects(), "InfraccaoID"));
            NovaInfraccao(provaID, etapaID, noutraZona, tipo, outraZona);
            // Both items carry only the zone; the assertions below expect them to take race,
            // stage, vehicle and type from BulkInsert's arguments and to get their IDs written
            // back.
            ArrayList lista = new ArrayList { new Infraccao { ZonaRadarID = zona }, new Infraccao { ZonaRadarID = zona } };
            bl.BulkInsert(provaID, etapaID, veiculo, tipo, lista);
            List<int> doVeiculo = RotasTests.Ids(lista, "InfraccaoID");

            // Only the two bulk rows match zone, vehicle and type: the updated infringement has
            // another type, and noutraZona's row is in outraZona.
            Assert.Equal(doVeiculo, RotasTests.Ids(bl.GetInfraccoesByZonaParticipante(provaID, etapaID, zona, veiculo, tipo), "InfraccaoID"));
            // Three rows of tipo: the two bulk rows plus noutraZona's row in outraZona, so this
            // query ignores zone and vehicle.
            Assert.Equal(3, bl.GetInfraccaoByProvaIDAndTipoInfraccaoID(provaID, etapaID, tipo).Count);
            // Only veiculo has an infringement in zona; noutraZona's row is in outraZona and the
            // third participant has none.
            Assert.Equal(new List<int> { veiculo }, RotasTests.Ids(bl.GetParticipacaoProvaComInfraccoes(provaID, etapaID, zona), "VeiculoID"));
            // bl still wraps the first infringement, so only that row is deleted.
            bl.Delete();
            Assert.DoesNotContain(infraccao.InfraccaoID, RotasTests.Ids(bl.GetInfraccaoByProvaID(provaID, etapaID), "InfraccaoID"));
        }

        [Fact]
        public void Infraccao_ErrosDaBaseDeDadosChegamEmPortuguesESemEscritaParcial()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int veiculoID = Dados.NovoVeiculo().VeiculoID;
            // The object carries only the ID, which is all that Delete needs to reach the row.
            TipoInfraccao tipo = new TipoInfraccao { TipoInfraccaoID = NovoTipo() };
            // The test expects this insert to succeed with Int32.MinValue as the zone.
            NovaInfraccao(provaID, etapaID, veiculoID, tipo.TipoInfraccaoID, Int32.MinValue);
            // The infringement still refers to the type, so the database refuses the delete and
            // the error arrives translated.
            DBException emUso = Assert.Throws<DBException>(() => new BLTipoInfraccao(tipo).Delete());
            Assert.Equal("O registo está a ser usado noutro registo, ou o registo a que se refere não existe.", emUso.Message);

            // A fresh type isolates the check: after the bulk insert fails, no infringement of
            // this type may exist, so no item of the list is kept.
            int outroTipo = NovoTipo();
            ArrayList lista = new ArrayList { new Infraccao(), new Infraccao { ZonaRadarID = -1 } };
            Assert.Throws<DBException>(() => new BLInfraccao().BulkInsert(provaID, etapaID, veiculoID, outroTipo, lista));
            Assert.Empty(new BLInfraccao().GetInfraccaoByProvaIDAndTipoInfraccaoID(provaID, etapaID, outroTipo));
        }
    }
}
