using System;
using Npgsql;

namespace SRDAL.ConnectionHelper
{
    /// <summary>
    /// Holds the settings of the database connection: the connection string (SRBL_CONNECTION) and
    /// the language of the error texts (SRBL_NACIONALITY, PT or EN).
    /// </summary>
    public class DALConnectionManager
    {
        private static readonly DALConnectionManager instance = new DALConnectionManager();

        private string connectionString;
        private string nacionality;

        private DALConnectionManager()
        {
            connectionString = Environment.GetEnvironmentVariable("SRBL_CONNECTION")
                ?? "Host=localhost;Port=5432;Database=srbl;Username=srbl;Password=srbl";
            nacionality = Environment.GetEnvironmentVariable("SRBL_NACIONALITY") ?? "PT";
        }

        public static DALConnectionManager GetInstance()
        {
            return instance;
        }

        public string Nacionality
        {
            get { return nacionality; }
        }

        /// <summary>
        /// Opens a new connection to the database.
        /// </summary>
        public NpgsqlConnection AbrirLigacao()
        {
            NpgsqlConnection ligacao = new NpgsqlConnection(connectionString);
            ligacao.Open();
            return ligacao;
        }
    }
}
