/*
 * Business contract for Cheque that mirrors IDALCheque's queries: a lookup by cheque ID and a
 * per-prova list that also takes DiasValidade.
 */
using System.Collections;
using SRODL.ClassDefinition.Recibos;

namespace SRODL.Interfaces.Recibos
{
    /// <summary>
    /// Business operations on cheques.
    /// </summary>
    public interface IBLCheque : IBLStructure
    {
        ICheque Cheque { get; set; }
        ICheque GetChequeByID(int chequeID);
        ArrayList GetChequesValidos(int ProvaID, int DiasValidade);
    }
}
