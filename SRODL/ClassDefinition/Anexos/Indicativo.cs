/*
 * Holds one country calling code with its country; the numeric ID starts at Int32.MinValue rather
 * than zero.
 */
using System;
using SRODL.ClassDefinition.Provas;

namespace SRODL.ClassDefinition.Anexos
{
    /// <summary>
    /// A country calling code.
    /// </summary>
    public class Indicativo : IIndicativo
    {
        public int IndicativoID { get; set; } = Int32.MinValue;
        public string Codigo { get; set; }
        public string Pais { get; set; }
    }
}
