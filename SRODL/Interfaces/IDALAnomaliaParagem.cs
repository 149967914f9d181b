using System.Collections;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Data access to the stop incidents.
    /// </summary>
    public interface IDALAnomaliaParagem
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetAnomaliaParagemByProvaID(int provaID, int etapaID);
    }
}
