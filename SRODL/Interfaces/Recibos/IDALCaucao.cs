/*
 * Data access for Caucao: parameterless writes, a list per prova, and an int count keyed by prova
 * and cheque, which IBLCaucao declares with the same signature.
 */
using System.Collections;
using SRODL.ClassDefinition.Recibos;

namespace SRODL.Interfaces.Recibos
{
    /// <summary>
    /// Data access for deposits.
    /// </summary>
    public interface IDALCaucao
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetCaucaoByProvaID(int provaID);
        int GetParticipacaoProvaCountWithCheque(int ProvaID, int ChequeID);
    }
}
