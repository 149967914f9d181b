/*
 * Implements IPiloto: Nome satisfies IPessoa, and PilotoID starts at Int32.MinValue.
 */
using System;

namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A driver.
    /// </summary>
    public class Piloto : IPiloto
    {
        public int PilotoID { get; set; } = Int32.MinValue;
        public string Nome { get; set; }
    }
}
