using System;
using System.Collections.Generic;
using System.Data;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces;

namespace SRDAL
{
    /// <summary>
    /// Whole-race operations: removing an exported race, removing wrong GPS points and importing a
    /// race from a DataSet XML file.
    /// </summary>
    public class DALDBManager : DALBase, IDBManager
    {
        private const string EtapasDaProva = "(SELECT EtapaID FROM Etapa WHERE ProvaID = $1)";

        /// <summary>
        /// Every table that holds rows of a race (directly, through its stages, its participations
        /// or its configuration), children before their parents.
        /// </summary>
        private static readonly string[] ApagarProva = new string[]
        {
            "DELETE FROM Infraccao WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva + " OR ZonaRadarID IN (SELECT ZonaRadarID FROM ZonaRadar WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva + ")",
            "DELETE FROM RotaGPS WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva + " OR LogComunicacaoID IN (SELECT LogComunicacaoID FROM LogComunicacao WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva + ")",
            "DELETE FROM LogComunicacao WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM RotaRaw WHERE ProvaID = $1",
            "DELETE FROM RotaSMS WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM RotaSMSSimul WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM Rota WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM Marco WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM ZonaRadar WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM LimitacaoRota WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM AlertaRecebido WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM AnomaliaParagem WHERE ProvaID = $1 OR EtapaID IN " + EtapasDaProva,
            "DELETE FROM Pendente WHERE ProvaID = $1",
            "DELETE FROM AlertasProva WHERE ProvaID = $1",
            "DELETE FROM Caucao WHERE ProvaID = $1 OR ChequeID IN (SELECT ChequeID FROM Cheque WHERE ProvaID = $1)",
            "DELETE FROM Cheque WHERE ProvaID = $1",
            "DELETE FROM ConfigSBDetalhe WHERE ConfigSBID IN (SELECT ConfigSBID FROM ConfigSB WHERE ProvaID = $1)",
            "DELETE FROM ConfigSB WHERE ProvaID = $1",
            "DELETE FROM FuncaoProva WHERE ProvaID = $1",
            "DELETE FROM ConfigModem WHERE ProvaID = $1",
            "DELETE FROM ParticipacaoProva WHERE ProvaID = $1",
            "DELETE FROM Etapa WHERE ProvaID = $1",
            "DELETE FROM Prova WHERE ProvaID = $1"
        };

        public DALDBManager()
            : base(null, null, null)
        {
        }

        public void DeleteExportedRace(int iRaceID)
        {
            EmTransaccao(() =>
            {
                foreach (string sql in ApagarProva)
                {
                    Executar(sql, iRaceID);
                }
            });
        }

        /// <summary>
        /// Removes the listed points (by RotaGPSID) of the vehicle iPartID in that race stage.
        /// </summary>
        public void DeleteRotaGPSErrors(int iRaceID, int iStageID, int iPartID, List<IRotaGPS> errors)
        {
            int[] ids = errors.ConvertAll(e => e.RotaGPSID).ToArray();
            Executar("DELETE FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 AND VeiculoID = $3 AND RotaGPSID = ANY($4)", iRaceID, iStageID, iPartID, ids);
        }

        /// <summary>
        /// Inserts the file's rows, each table after the tables it refers to, in one transaction;
        /// values are cast to the column types, so a file without an inline schema works too. Then
        /// every sequence that gives IDs to an imported table moves past the highest ID.
        /// </summary>
        public void ImportRace(string filepath)
        {
            DataSet dados = new DataSet();
            dados.ReadXml(filepath);
            EmTransaccao(() =>
            {
                List<string> importadas = new List<string>();
                foreach (DataTable tabelaDados in PorDependencias(dados))
                {
                    InserirLinhas(tabelaDados);
                    importadas.Add(tabelaDados.TableName.ToLowerInvariant());
                }
                AvancarSequencias(importadas);
            });
        }

        #region Import

        /// <summary>
        /// The file's tables ordered so that each comes after the tables its foreign keys name.
        /// </summary>
        private static List<DataTable> PorDependencias(DataSet dados)
        {
            List<string[]> ligacoes = new List<string[]>();
            Ler(linha => ligacoes.Add(new string[] { linha.GetString(0), linha.GetString(1) }),
                "SELECT f.relname::text, p.relname::text FROM pg_constraint c JOIN pg_class f ON f.oid = c.conrelid JOIN pg_class p ON p.oid = c.confrelid WHERE c.contype = 'f' AND c.connamespace = current_schema()::regnamespace");
            List<DataTable> porInserir = new List<DataTable>();
            foreach (DataTable tabelaDados in dados.Tables)
            {
                porInserir.Add(tabelaDados);
            }
            List<DataTable> ordem = new List<DataTable>();
            while (porInserir.Count > 0)
            {
                DataTable seguinte = porInserir.Find(t => !ligacoes.Exists(l => l[0] == t.TableName.ToLowerInvariant() && l[1] != l[0] && porInserir.Exists(p => p.TableName.ToLowerInvariant() == l[1])));
                if (seguinte == null)
                {
                    seguinte = porInserir[0];
                }
                porInserir.Remove(seguinte);
                ordem.Add(seguinte);
            }
            return ordem;
        }

        private static void InserirLinhas(DataTable tabelaDados)
        {
            Dictionary<string, string> tipos = new Dictionary<string, string>();
            Ler(linha => tipos[linha.GetString(0)] = linha.GetString(1),
                "SELECT column_name::text, data_type::text FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = $1",
                tabelaDados.TableName.ToLowerInvariant());
            List<string> colunas = new List<string>();
            List<string> marcadores = new List<string>();
            foreach (DataColumn coluna in tabelaDados.Columns)
            {
                string nome = coluna.ColumnName.ToLowerInvariant();
                string tipoColuna;
                colunas.Add(Identificador(nome));
                marcadores.Add(tipos.TryGetValue(nome, out tipoColuna) ? "CAST($" + (marcadores.Count + 1) + " AS " + tipoColuna + ")" : "$" + (marcadores.Count + 1));
            }
            string sql = "INSERT INTO " + Identificador(tabelaDados.TableName.ToLowerInvariant()) + " (" + String.Join(", ", colunas) + ") VALUES (" + String.Join(", ", marcadores) + ")";
            foreach (DataRow linha in tabelaDados.Rows)
            {
                Executar(sql, linha.ItemArray);
            }
        }

        /// <summary>
        /// Sets each sequence that an imported table takes its IDs from (a serial or a shared
        /// sequence) to the highest ID of all the columns that use it, when that is past its value.
        /// </summary>
        private static void AvancarSequencias(List<string> importadas)
        {
            Dictionary<string, List<string[]>> sequencias = new Dictionary<string, List<string[]>>();
            Ler(linha =>
                {
                    string sequencia = linha.GetString(2);
                    if (!sequencias.ContainsKey(sequencia))
                    {
                        sequencias[sequencia] = new List<string[]>();
                    }
                    sequencias[sequencia].Add(new string[] { linha.GetString(0), linha.GetString(1) });
                },
                "SELECT table_name::text, column_name::text, substring(column_default from 'nextval\\(''([^'']+)''') FROM information_schema.columns WHERE table_schema = current_schema() AND column_default LIKE 'nextval(%' ORDER BY table_name, column_name");
            foreach (KeyValuePair<string, List<string[]>> sequencia in sequencias)
            {
                if (!sequencia.Value.Exists(c => importadas.Contains(c[0])))
                {
                    continue;
                }
                List<string> maximos = new List<string>();
                foreach (string[] coluna in sequencia.Value)
                {
                    maximos.Add("SELECT MAX(" + Identificador(coluna[1]) + ") AS id FROM " + Identificador(coluna[0]));
                }
                Escalar("SELECT setval($1::regclass, m) FROM (SELECT MAX(id) AS m FROM (" + String.Join(" UNION ALL ", maximos) + ") i) x WHERE m > COALESCE(pg_sequence_last_value($1::regclass), 0)", sequencia.Key);
            }
        }

        /// <summary>
        /// A table or column name quoted, so a name read from the file is only ever a name.
        /// </summary>
        private static string Identificador(string nome)
        {
            return "\"" + nome.Replace("\"", "\"\"") + "\"";
        }

        #endregion
    }
}
