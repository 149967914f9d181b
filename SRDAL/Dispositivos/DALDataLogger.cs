using System;
using System.Collections;
using System.Collections.Generic;
using SRDAL.Cartoes;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.Interfaces.Dispositivos;

namespace SRDAL.Dispositivos
{
    /// <summary>
    /// Data access of the data loggers (table DataLogger).
    /// </summary>
    public class DALDataLogger : DALBase, IDALDataLogger
    {
        public DALDataLogger(IDataLogger dataLogger)
            : base(dataLogger, typeof(DataLogger), "DataLogger", "DataLoggerID")
        {
        }

        public IDataLogger GetDataLoggerByID(int DataLoggerID)
        {
            return (IDataLogger)Primeiro("SELECT * FROM DataLogger WHERE DataLoggerID = $1", DataLoggerID);
        }

        /// <summary>
        /// Inserts the data logger and its links to SIM cards, which take its ID, in one transaction.
        /// </summary>
        public void InsertWithCards(List<ICartaoGrupo> cartoes)
        {
            EmTransaccao(() =>
            {
                Insert();
                DALCartaoGrupo.InserirLigacoes(((IDataLogger)entidade).DataLoggerID, cartoes);
            });
        }

        /// <summary>
        /// The data loggers that no participation of the race uses.
        /// </summary>
        public ArrayList GetDataLoggerNotInProva(int provaID)
        {
            return Lista("SELECT * FROM DataLogger d WHERE NOT EXISTS (SELECT 1 FROM ParticipacaoProva p WHERE p.ProvaID = $1 AND p.DataLoggerID = d.DataLoggerID) ORDER BY d.DataLoggerID", provaID);
        }

        /// <summary>
        /// The data loggers that no participation of the race uses, and the one given.
        /// </summary>
        public ArrayList GetDataLoggerNotInProva(int provaID, int DataLoggerID)
        {
            return Lista("SELECT * FROM DataLogger d WHERE d.DataLoggerID = $2 OR NOT EXISTS (SELECT 1 FROM ParticipacaoProva p WHERE p.ProvaID = $1 AND p.DataLoggerID = d.DataLoggerID) ORDER BY d.DataLoggerID", provaID, DataLoggerID);
        }
    }
}
