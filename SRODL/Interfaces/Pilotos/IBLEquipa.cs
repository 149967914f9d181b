using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Business operations on teams.
    /// </summary>
    public interface IBLEquipa : IBLStructure
    {
        IEquipa Equipa { get; set; }
        IEquipa GetEquipaByID(int EquipaID);
    }
}
