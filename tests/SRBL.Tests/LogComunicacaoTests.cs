/*
 * Tests the communication log's BL class against the database, and in a second class the latest
 * received alerts. Helpers create commands and log rows. The tests cover insert, update and
 * delete, the queries that return rows after a given ID up to a limit, the filters by command type
 * and success, argument checks and error translation. LogManager.Enabled is a static switch shared
 * by every test, so the test that turns it off restores it in a finally block.
 * AlertasRecebidosTests writes its alerts with raw SQL through the shared connection manager and
 * reads back the latest alert per vehicle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using SRBL.Protocolos;
using SRBL.Provas;
using SRDAL.ConnectionHelper;
using SRODL.ClassDefinition;
using SRODL.ClassDefinition.Logs;
using SRODL.ClassDefinition.Protocolos;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// The communication log through BLLogComunicacao, and its switch LogManager.Enabled.
    /// </summary>
    public class LogComunicacaoTests
    {
        /// <summary>
        /// A command needs a type row first, and Dados.Unico gives both of them a new designation
        /// on each call.
        /// </summary>
        private static Comando NovoComando()
        {
            TipoComando tipo = new TipoComando();
            tipo.Designacao = Dados.Unico("Tipo ");
            new BLTipoComando(tipo).Insert();
            Comando comando = new Comando();
            comando.Designacao = Dados.Unico("Comando ");
            comando.CommandSTR = "AT+X";
            // The command stores the type's ID, which the filter tests later cast to
            // TipoComandoEnum.
            comando.TipoComando = tipo.TipoComandoID;
            new BLComando(comando).Insert();
            return comando;
        }

        /// <summary>
        /// Public so other test classes can create log rows; the default Int32.MinValue is the
        /// comandoID used when a test needs no command.
        /// </summary>
        public static LogComunicacao NovoLog(int provaID, int etapaID, int comandoID = Int32.MinValue, bool sucesso = true)
        {
            LogComunicacao registo = new LogComunicacao();
            registo.ProvaID = provaID;
            registo.EtapaID = etapaID;
            registo.ComandoID = comandoID;
            registo.Sucesso = sucesso;
            new BLLogComunicacao(registo).Insert();
            return registo;
        }

        private static ILogComunicacao NaLista(int id)
        {
            // Searches the full list instead of reading by ID and returns null once the row is
            // gone, which the delete checks depend on.
            return new BLLogComunicacao().GetAllObjects().Cast<ILogComunicacao>().FirstOrDefault(r => r.LogComunicacaoID == id);
        }

        private static int[] IDs(ArrayList registos)
        {
            return registos.Cast<ILogComunicacao>().Select(r => r.LogComunicacaoID).ToArray();
        }

        [Fact]
        public void LogComunicacao_InsertUpdateListDelete()
        {
            int provaID = Dados.NovaProva().ProvaID;
            // Inserted with Sucesso false so that the later update to true is visible.
            LogComunicacao registo = NovoLog(provaID, Dados.NovaEtapa(provaID).EtapaID, Int32.MinValue, false);
            Assert.False(NaLista(registo.LogComunicacaoID).Sucesso);

            registo.Sucesso = true;
            BLLogComunicacao bl = new BLLogComunicacao(registo);
            // The update goes through a second instance, while bl, built on the same object, is
            // kept for the delete.
            new BLLogComunicacao { LogComunicacao = registo }.Update();
            Assert.True(NaLista(registo.LogComunicacaoID).Sucesso);

            bl.Delete();
            Assert.Null(NaLista(registo.LogComunicacaoID));
        }

        [Fact]
        public void LogComunicacao_DesligadoNaoEscreveNemValida()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            LogComunicacao registo = NovoLog(provaID, etapaID, Int32.MinValue, false);
            // The finally block restores the static switch even if a call throws; otherwise every
            // later test would run with logging off.
            try
            {
                LogManager.Enabled = false;
                // An empty record, which fails validation when logging is on, passes here without
                // error, so turning logging off skips the checks as well.
                new BLLogComunicacao(new LogComunicacao()).Insert();
                NovoLog(provaID, etapaID);
                registo.Sucesso = true;
                new BLLogComunicacao(registo).Update();
                new BLLogComunicacao(registo).Delete();
            }
            finally
            {
                LogManager.Enabled = true;
            }

            // Sucesso is still false, so the update was skipped and the row survived the delete;
            // the stage's last ID is still registo's, so NovoLog wrote nothing either.
            Assert.False(NaLista(registo.LogComunicacaoID).Sucesso);
            Assert.Equal(registo.LogComunicacaoID, new BLLogComunicacao().GetLastIDLogComunicacao(provaID, etapaID));
        }

        [Fact]
        public void LogComunicacao_LastIDsDaEtapaPorOrdem()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            BLLogComunicacao bl = new BLLogComunicacao();
            // A stage with no log rows gives 0.
            Assert.Equal(0, bl.GetLastIDLogComunicacao(provaID, etapaID));

            int a = NovoLog(provaID, etapaID).LogComunicacaoID;
            // A row in another stage, inserted between a and b, must stay out of this stage's
            // results.
            NovoLog(provaID, Dados.NovaEtapa(provaID).EtapaID);
            int b = NovoLog(provaID, etapaID).LogComunicacaoID;
            int c = NovoLog(provaID, etapaID).LogComunicacaoID;

            // Starting after ID 0 with room for 10, all three rows come back oldest first.
            Assert.Equal(new int[] { a, b, c }, IDs(bl.GetLogComunicacaoByLastIDs(provaID, etapaID, 0, 10)));
            // Starting after a with a limit of 1, b is the next row of the stage, and the limit
            // cuts c off.
            Assert.Equal(new int[] { b }, IDs(bl.GetLogComunicacaoByLastIDs(provaID, etapaID, a, 1)));
            Assert.Equal(c, bl.GetLastIDLogComunicacao(provaID, etapaID));
        }

        [Fact]
        public void LogComunicacao_FiltraPorTipoESucesso()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            Comando comandoA = NovoComando();
            Comando comandoB = NovoComando();
            // The enum value is the database ID of comandoA's type, cast.
            TipoComandoEnum tipoA = (TipoComandoEnum)comandoA.TipoComando;
            BLLogComunicacao bl = new BLLogComunicacao();

            // Rows a1, a2 and a3 use comandoA's type and b uses comandoB's; a2 alone is
            // unsuccessful.
            int a1 = NovoLog(provaID, etapaID, comandoA.ComandoID).LogComunicacaoID;
            int a2 = NovoLog(provaID, etapaID, comandoA.ComandoID, false).LogComunicacaoID;
            int b = NovoLog(provaID, etapaID, comandoB.ComandoID).LogComunicacaoID;
            int a3 = NovoLog(provaID, etapaID, comandoA.ComandoID).LogComunicacaoID;

            Assert.Equal(new int[] { a1, a2, a3 }, IDs(bl.GetLogComunicacaoByTipo(provaID, etapaID, 0, 10, tipoA)));
            // Starting after a1 with a limit of 1 gives only a2.
            Assert.Equal(new int[] { a2 }, IDs(bl.GetLogComunicacaoByTipo(provaID, etapaID, a1, 1, tipoA)));
            // a3 is the latest row of type A even though b was inserted before it.
            Assert.Equal(a3, bl.GetLastIDLogComunicacaoByTipo(provaID, etapaID, tipoA));
            Assert.Equal(b, bl.GetLastIDLogComunicacaoByTipo(provaID, etapaID, (TipoComandoEnum)comandoB.TipoComando));
            // Success true keeps a1 and a3 of type A, and false keeps only a2.
            Assert.Equal(new int[] { a1, a3 }, IDs(bl.GetLogComunicacaoByTipoSucesso(provaID, etapaID, 0, 10, true, tipoA)));
            Assert.Equal(new int[] { a2 }, IDs(bl.GetLogComunicacaoByTipoSucesso(provaID, etapaID, 0, 10, false, tipoA)));
        }

        [Fact]
        public void LogComunicacao_ValidaProvaEEtapaETraduzErros()
        {
            // EtapaID is set first so that the first failure can only come from the unset ProvaID.
            LogComunicacao registo = new LogComunicacao();
            registo.EtapaID = 1;
            // An unset ProvaID gives ArgumentNullException and 0 gives ArgumentException; EtapaID
            // behaves the same with Int32.MinValue and -1, so Int32.MinValue counts as missing
            // while 0 and -1 count as invalid.
            Assert.Throws<ArgumentNullException>(() => new BLLogComunicacao(registo).Insert());
            registo.ProvaID = 0;
            Assert.Throws<ArgumentException>(() => new BLLogComunicacao(registo).Insert());
            registo.ProvaID = Dados.NovaProva().ProvaID;
            registo.EtapaID = Int32.MinValue;
            Assert.Throws<ArgumentNullException>(() => new BLLogComunicacao(registo).Insert());
            registo.EtapaID = -1;
            // Update runs the same argument checks as Insert.
            Assert.Throws<ArgumentException>(() => new BLLogComunicacao(registo).Update());

            // This value passes the argument checks, but no such stage exists, so the database
            // rejects the reference and the message matches PendenteTests.Referenciado.
            registo.EtapaID = Int32.MaxValue;
            DBException erro = Assert.Throws<DBException>(() => new BLLogComunicacao(registo).Insert());
            Assert.Equal(PendenteTests.Referenciado, erro.Message);
        }
    }

    /// <summary>
    /// The latest alerts that the communication side wrote, through BLAlertasRecebidos.
    /// </summary>
    public class AlertasRecebidosTests
    {
        /// <summary>
        /// Each call inserts a new participation state, so the test gets a state that only its own
        /// participants hold.
        /// </summary>
        private static int NovoEstado()
        {
            EstadoParticipacao estado = new EstadoParticipacao();
            estado.Estado = Dados.Unico("Estado ");
            new BLEstadoParticipacao(estado).Insert();
            return estado.EstadoParticipacaoID;
        }

        /// <summary>
        /// Returns the vehicle ID, which is the key of the dictionary that GetUltimosAlertas
        /// returns.
        /// </summary>
        private static int NovoParticipante(int provaID, int estadoID)
        {
            ParticipacaoProva participacao = new ParticipacaoProva();
            participacao.ProvaID = provaID;
            participacao.VeiculoID = Dados.NovoVeiculo().VeiculoID;
            participacao.EstadoParticipacaoID = estadoID;
            new BLParticipacaoProva(participacao).Insert();
            return participacao.VeiculoID;
        }

        // Writes an alert as the communication side does: plain SQL into its table.
        private static int NovoAlerta(int provaID, int etapaID, int veiculoID)
        {
            using (NpgsqlConnection ligacao = DALConnectionManager.GetInstance().AbrirLigacao())
            using (NpgsqlCommand comando = new NpgsqlCommand("INSERT INTO AlertaRecebido (ProvaID, EtapaID, VeiculoID) VALUES ($1, $2, $3) RETURNING AlertaRecebidoID", ligacao))
            {
                // The values bind in order to the positional placeholders $1, $2 and $3, so the
                // array order must match the column list.
                foreach (int valor in new int[] { provaID, etapaID, veiculoID })
                {
                    comando.Parameters.Add(new NpgsqlParameter { Value = valor });
                }
                // RETURNING makes ExecuteScalar yield the new alert's ID.
                return (int)comando.ExecuteScalar();
            }
        }

        [Fact]
        public void AlertasRecebidos_UltimoDeCadaVeiculoDaEtapaNoEstado()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int outraEtapaID = Dados.NovaEtapa(provaID).EtapaID;
            int estado = NovoEstado();
            int v1 = NovoParticipante(provaID, estado);
            int v2 = NovoParticipante(provaID, estado);
            int vOutroEstado = NovoParticipante(provaID, NovoEstado());

            // v1 gets two alerts in the stage, so only the second counts as latest; its third
            // alert is in another stage and must be ignored.
            NovoAlerta(provaID, etapaID, v1);
            int ultimoV1 = NovoAlerta(provaID, etapaID, v1);
            NovoAlerta(provaID, outraEtapaID, v1);
            int ultimoV2 = NovoAlerta(provaID, etapaID, v2);
            // vOutroEstado has an alert in the stage but holds another state, so it is filtered
            // out.
            NovoAlerta(provaID, etapaID, vOutroEstado);

            // The state's ID is cast to the enum that the method takes.
            Dictionary<int, IAlertaRecebido> alertas = new BLAlertasRecebidos().GetUltimosAlertas(provaID, etapaID, (EstadoParticipacaoEnum)estado);

            // Two entries, one per vehicle in the state, keyed by vehicle ID.
            Assert.Equal(2, alertas.Count);
            Assert.Equal(ultimoV1, alertas[v1].AlertaRecebidoID);
            Assert.Equal(ultimoV2, alertas[v2].AlertaRecebidoID);
        }
    }
}
