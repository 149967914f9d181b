using System.Collections;
using SRODL.ClassDefinition.Anomalias;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Business access to the stop incidents.
    /// </summary>
    public interface IBLAnomaliaParagem : IBLStructure
    {
        IAnomaliaParagem AnomaliaParagem { get; set; }
        ArrayList GetAnomaliaParagemByProvaID(int provaID, int etapaID);
    }
}
