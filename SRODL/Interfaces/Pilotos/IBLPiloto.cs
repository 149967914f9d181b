/*
 * Declares the driver business calls over IBLStructure, matched signature for signature by
 * IDALPiloto's lookups.
 */
using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Business operations on drivers.
    /// </summary>
    public interface IBLPiloto : IBLStructure
    {
        IPiloto Piloto { get; set; }
        IPiloto GetPilotoByID(int PilotoID);
        ArrayList GetPilotosNotInProva(int provaID);
        /// <summary>
        /// Overload that adds one driver ID to the race ID.
        /// </summary>
        ArrayList GetPilotosNotInProva(int provaID, int pilotoID);
    }
}
