/*
 * Gives data access to teams through the shared base, plus a lookup of one team by EquipaID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Pilotos;
using SRODL.Interfaces.Piloto;

namespace SRDAL.Pilotos
{
    /// <summary>
    /// Data access of teams (table Equipa).
    /// </summary>
    public class DALEquipa : DALBase, IDALEquipa
    {
        /// <summary>
        /// Passes the team, its class, the table and the key column to the base.
        /// </summary>
        public DALEquipa(IEquipa equipa)
            : base(equipa, typeof(Equipa), "Equipa", "EquipaID")
        {
        }

        public IEquipa GetEquipaByID(int EquipaID)
        {
            return (IEquipa)Primeiro("SELECT * FROM Equipa WHERE EquipaID = $1", EquipaID);
        }
    }
}
