/*
 * Gives data access to banks through the shared base, with a lookup of one bank by BancoID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Recibos;
using SRODL.Interfaces.Recibos;

namespace SRDAL.Recibos
{
    /// <summary>
    /// Data access of banks (table Banco).
    /// </summary>
    public class DALBanco : DALBase, IDALBanco
    {
        /// <summary>
        /// Passes the bank, its class, the table and the key column to the base.
        /// </summary>
        public DALBanco(IBanco banco)
            : base(banco, typeof(Banco), "Banco", "BancoID")
        {
        }

        public IBanco GetBancoByID(int bancoID)
        {
            return (IBanco)Primeiro("SELECT * FROM Banco WHERE BancoID = $1", bancoID);
        }
    }
}
