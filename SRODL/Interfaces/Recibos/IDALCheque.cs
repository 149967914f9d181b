/*
 * Data access for Cheque: parameterless writes, an untyped full list, a lookup by cheque ID, and a
 * per-prova list that also takes a DiasValidade count.
 */
using System.Collections;
using SRODL.ClassDefinition.Recibos;

namespace SRODL.Interfaces.Recibos
{
    /// <summary>
    /// Data access for cheques.
    /// </summary>
    public interface IDALCheque
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ICheque GetChequeByID(int chequeID);
        ArrayList GetChequesValidos(int ProvaID, int DiasValidade);
    }
}
