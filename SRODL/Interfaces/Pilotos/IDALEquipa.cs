/*
 * Declares the team data calls: the four basic jobs without IsValid or Validate, plus the lookup
 * that IBLEquipa declares.
 */
using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Data access for teams.
    /// </summary>
    public interface IDALEquipa
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IEquipa GetEquipaByID(int EquipaID);
    }
}
