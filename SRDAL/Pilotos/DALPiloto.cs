using System;
using System.Collections;
using SRODL.ClassDefinition.Pilotos;
using SRODL.Interfaces.Piloto;

namespace SRDAL.Pilotos
{
    /// <summary>
    /// Data access of drivers (table Piloto, IDs from the shared person sequence).
    /// </summary>
    public class DALPiloto : DALBase, IDALPiloto
    {
        public DALPiloto(IPiloto piloto)
            : base(piloto, typeof(Piloto), "Piloto", "PilotoID")
        {
        }

        public IPiloto GetPilotoByID(int PilotoID)
        {
            return (IPiloto)Primeiro("SELECT * FROM Piloto WHERE PilotoID = $1", PilotoID);
        }

        /// <summary>
        /// The drivers that no participation of the race uses.
        /// </summary>
        public ArrayList GetPilotosNotInProva(int provaID)
        {
            return Lista("SELECT * FROM Piloto p WHERE NOT EXISTS (SELECT 1 FROM ParticipacaoProva pp WHERE pp.ProvaID = $1 AND pp.PilotoID = p.PilotoID) ORDER BY p.PilotoID", provaID);
        }

        /// <summary>
        /// The drivers that no participation of the race uses, and the driver pilotoID.
        /// </summary>
        public ArrayList GetPilotosNotInProva(int provaID, int pilotoID)
        {
            return Lista("SELECT * FROM Piloto p WHERE p.PilotoID = $2 OR NOT EXISTS (SELECT 1 FROM ParticipacaoProva pp WHERE pp.ProvaID = $1 AND pp.PilotoID = p.PilotoID) ORDER BY p.PilotoID", provaID, pilotoID);
        }
    }
}
