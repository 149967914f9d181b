/*
 * Business contract for Caucao that mirrors IDALCaucao's queries: a list per prova and an int
 * count keyed by prova and cheque.
 */
using System.Collections;
using SRODL.ClassDefinition.Recibos;

namespace SRODL.Interfaces.Recibos
{
    /// <summary>
    /// Business operations on deposits.
    /// </summary>
    public interface IBLCaucao : IBLStructure
    {
        ICaucao Caucao { get; set; }
        ArrayList GetCaucaoByProvaID(int provaID);
        int GetParticipacaoProvaCountWithCheque(int ProvaID, int ChequeID);
    }
}
