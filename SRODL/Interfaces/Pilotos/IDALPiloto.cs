/*
 * Declares the driver data calls: IBLStructure's four basic jobs without validation, plus the
 * three lookups that IBLPiloto declares, with identical signatures.
 */
using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Data access for drivers.
    /// </summary>
    public interface IDALPiloto
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IPiloto GetPilotoByID(int PilotoID);
        ArrayList GetPilotosNotInProva(int provaID);
        ArrayList GetPilotosNotInProva(int provaID, int pilotoID);
    }
}
