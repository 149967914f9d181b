/*
 * Implements IEtapa as a data holder. It ties a stage to its race through ProvaID and to a state
 * row through EstadoEtapaProvaID.
 */
using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A stage of a race.
    /// </summary>
    public class Etapa : IEtapa
    {
        public int EtapaID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public string Nome { get; set; }
        public int EstadoEtapaProvaID { get; set; } = Int32.MinValue;
        /// <summary>
        /// Defaults to false, while the ID properties default to Int32.MinValue.
        /// </summary>
        public bool Virtual { get; set; }
    }
}
