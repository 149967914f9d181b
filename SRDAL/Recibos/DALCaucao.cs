using System;
using System.Collections;
using SRODL.ClassDefinition.Recibos;
using SRODL.Interfaces.Recibos;

namespace SRDAL.Recibos
{
    /// <summary>
    /// Data access of deposits (table Caucao).
    /// </summary>
    public class DALCaucao : DALBase, IDALCaucao
    {
        public DALCaucao(ICaucao caucao)
            : base(caucao, typeof(Caucao), "Caucao", "CaucaoID")
        {
        }

        public ArrayList GetCaucaoByProvaID(int provaID)
        {
            return Lista("SELECT * FROM Caucao WHERE ProvaID = $1 ORDER BY CaucaoID", provaID);
        }

        /// <summary>
        /// How many deposits of the race were paid with the cheque.
        /// </summary>
        public int GetParticipacaoProvaCountWithCheque(int ProvaID, int ChequeID)
        {
            return Convert.ToInt32(Escalar("SELECT COUNT(*) FROM Caucao WHERE ProvaID = $1 AND ChequeID = $2", ProvaID, ChequeID));
        }
    }
}
