/*
 * Implements IEquipa as a plain data holder. EquipaID starts at Int32.MinValue, and Empresa and
 * Nome start at null.
 */
using System;

namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A team.
    /// </summary>
    public class Equipa : IEquipa
    {
        public int EquipaID { get; set; } = Int32.MinValue;
        public string Empresa { get; set; }
        public string Nome { get; set; }
    }
}
