using System;
using System.Collections;
using SRODL.ClassDefinition.Recibos;
using SRODL.Interfaces.Recibos;

namespace SRDAL.Recibos
{
    /// <summary>
    /// Data access of cheques (table Cheque).
    /// </summary>
    public class DALCheque : DALBase, IDALCheque
    {
        public DALCheque(ICheque cheque)
            : base(cheque, typeof(Cheque), "Cheque", "ChequeID")
        {
        }

        public ICheque GetChequeByID(int chequeID)
        {
            return (ICheque)Primeiro("SELECT * FROM Cheque WHERE ChequeID = $1", chequeID);
        }

        /// <summary>
        /// The race's cheques dated no more than DiasValidade days before today.
        /// </summary>
        public ArrayList GetChequesValidos(int ProvaID, int DiasValidade)
        {
            return Lista("SELECT * FROM Cheque WHERE ProvaID = $1 AND Data >= CURRENT_DATE - $2::integer ORDER BY ChequeID", ProvaID, DiasValidade);
        }
    }
}
