using System.Collections;
using SRODL.ClassDefinition.Pendente;

namespace SRODL.Interfaces.Pendente
{
    /// <summary>
    /// Data access to the pending queues: Pop takes the oldest item of a queue off it, or null.
    /// </summary>
    public interface IDALPendente
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IPendente PopVoz(int provaID);
        IPendente PopDados(int provaID);
        IPendente PopRotas(int provaID);
        IPendente PopGPRS(int provaID);
        int CountVoz(int provaID);
        int CountDados(int provaID);
        int CountRotas(int provaID);
        int CountGPRS(int provaID);
        void ClearVoz(int provaID);
        void ClearDados(int provaID);
        void ClearRotas(int provaID);
        void ClearGPRS(int provaID);
        void ClearAll(int provaID);
    }
}
