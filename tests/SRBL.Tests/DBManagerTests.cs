/*
 * Tests the whole-race operations of BLDBManager against the database: deleting an exported race
 * with the rows that depend on it, deleting listed GPS points of one vehicle, and importing a race
 * from an XML file. Importar and Tabela build the import file as a DataSet of string-column
 * tables. The DataSet is written to a temporary file, and that file is removed whether the import
 * succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using SRBL.Provas;
using SRBL.Rotas;
using SRODL;
using SRODL.ClassDefinition.Anomalias;
using SRODL.ClassDefinition.Pendente;
using SRODL.ClassDefinition.Provas;
using SRODL.ClassDefinition.Rotas;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Whole-race operations through BLDBManager: delete an exported race, delete wrong GPS points, import a race.
    /// </summary>
    public class DBManagerTests
    {
        /// <summary>
        /// Stores a GPS point of the participation's vehicle and safety box in the given stage.
        /// Insert fills RotaGPSID, which the tests use to look the point up again.
        /// </summary>
        private static RotaGPS NovoPonto(int provaID, int etapaID, ParticipacaoProva participacao, int logID)
        {
            RotaGPS ponto = new RotaGPS();
            ponto.ProvaID = provaID;
            ponto.EtapaID = etapaID;
            ponto.VeiculoID = participacao.VeiculoID;
            ponto.SafetyBoxID = participacao.SafetyBoxID;
            ponto.LogComunicacaoID = logID;
            ponto.Data = DateTime.Now;
            new BLRotaGPS(ponto).Insert();
            return ponto;
        }

        private static void Pendente(int provaID)
        {
            Pendente pendente = new Pendente();
            pendente.ProvaID = provaID;
            pendente.Fila = FilaPendente.Voz;
            new BLPendente(pendente).Insert();
        }

        private static void Importar(params DataTable[] tabelas)
        {
            // The DataSet name becomes the root element of the written XML. The tables are written
            // in the order given, so a test can put a child table before its parent.
            DataSet dados = new DataSet("Prova");
            dados.Tables.AddRange(tabelas);
            string ficheiro = Path.GetTempFileName();
            try
            {
                dados.WriteXml(ficheiro);
                new BLDBManager().ImportRace(ficheiro);
            }
            finally
            {
                // Runs even when ImportRace throws, so a failed import test leaves no temporary
                // file behind.
                File.Delete(ficheiro);
            }
        }

        private static DataTable Tabela(string nome, string[] colunas, params object[][] linhas)
        {
            DataTable tabela = new DataTable(nome);
            foreach (string coluna in colunas)
            {
                // Columns added by name alone are string columns, so every value below is stored
                // and written as text; for example, an ID of 1040 becomes "1040".
                tabela.Columns.Add(coluna);
            }
            foreach (object[] linha in linhas)
            {
                tabela.Rows.Add(linha);
            }
            return tabela;
        }

        [Fact]
        public void DBManager_DeleteExportedRaceApagaAProvaETudoOQueLhePertence()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            ParticipacaoProva participacao = Dados.NovaParticipacao(provaID);
            int logID = LogComunicacaoTests.NovoLog(provaID, etapaID).LogComunicacaoID;
            NovoPonto(provaID, etapaID, participacao, logID);
            AnomaliaParagem anomalia = new AnomaliaParagem();
            anomalia.ProvaID = provaID;
            anomalia.EtapaID = etapaID;
            new BLAnomaliaParagem(anomalia).Insert();
            Pendente(provaID);
            int outraProvaID = Dados.NovaProva().ProvaID;
            Pendente(outraProvaID);

            new BLDBManager().DeleteExportedRace(provaID);

            // Every row made above refers to the race or its stage, so the race is gone only if they are.
            Assert.Null(new BLProva().GetProvaByID(provaID));
            Assert.Equal(1, new BLPendente().CountVoz(outraProvaID));
        }

        [Fact]
        public void DBManager_DeleteRotaGPSErrorsApagaSoOsPontosListadosDoVeiculo()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            ParticipacaoProva participacao = Dados.NovaParticipacao(provaID);
            ParticipacaoProva outra = Dados.NovaParticipacao(provaID);
            RotaGPS errado = NovoPonto(provaID, etapaID, participacao, Int32.MinValue);
            RotaGPS certo = NovoPonto(provaID, etapaID, participacao, Int32.MinValue);
            RotaGPS doOutro = NovoPonto(provaID, etapaID, outra, Int32.MinValue);

            // Both errado and doOutro are listed, but only points of participacao's vehicle may be
            // deleted. doOutro belongs to another vehicle and certo is not listed, so both must
            // remain.
            new BLDBManager().DeleteRotaGPSErrors(provaID, etapaID, participacao.VeiculoID, new List<IRotaGPS> { errado, doOutro });

            BLRotaGPS bl = new BLRotaGPS();
            Assert.Null(bl.GetRotaGPSByID(provaID, etapaID, errado.RotaGPSID));
            Assert.NotNull(bl.GetRotaGPSByID(provaID, etapaID, certo.RotaGPSID));
            Assert.NotNull(bl.GetRotaGPSByID(provaID, etapaID, doOutro.RotaGPSID));
        }

        [Fact]
        public void DBManager_ImportRaceInserePaisAntesDosFilhosEAvancaSequencias()
        {
            // Adding 1000 to IDs just issued gives IDs the stored rows do not use yet. The stage
            // ID comes from a stage of the real race, so race 40 and stage 75 give an imported
            // race 1040 with stage 1075.
            int provaID = Dados.NovaProva().ProvaID + 1000;
            int etapaID = Dados.NovaEtapa(provaID - 1000).EtapaID + 1000;
            string nome = Dados.Unico("Importada ");

            // Etapa is written before Prova, so the import must insert the parent race before its
            // stage for the reference to hold.
            Importar(
                Tabela("Etapa", new string[] { "EtapaID", "ProvaID", "Nome" }, new object[] { etapaID, provaID, "Etapa importada" }),
                Tabela("Prova", new string[] { "ProvaID", "Nome", "Localizacao" }, new object[] { provaID, nome, "Porto" }));

            Assert.Equal(nome, new BLProva().GetProvaByID(provaID).Nome);
            Assert.NotNull(new BLEtapa().GetEtapaByID(provaID, etapaID));
            // After the import, the race sequence must be past the imported ID; in the example, a
            // new race then gets an ID above 1040.
            Assert.True(Dados.NovaProva().ProvaID > provaID);
        }

        [Fact]
        public void DBManager_ImportRaceQueFalhaNaoDeixaNada()
        {
            int provaID = Dados.NovaProva().ProvaID + 1000;

            // The stage refers to race provaID + 1, which nothing stores, so its insert breaks a
            // reference. The race row from the same file must not remain either.
            DBException erro = Assert.Throws<DBException>(() => Importar(
                Tabela("Prova", new string[] { "ProvaID", "Nome", "Localizacao" }, new object[] { provaID, "Meia prova", "Porto" }),
                Tabela("Etapa", new string[] { "ProvaID", "Nome" }, new object[] { provaID + 1, "Sem prova" })));

            Assert.Equal(PendenteTests.Referenciado, erro.Message);
            Assert.Null(new BLProva().GetProvaByID(provaID));
        }
    }
}
