using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A state of a race or stage.
    /// </summary>
    public class EstadoEtapaProva : IEstadoEtapaProva
    {
        public int EstadoEtapaProvaID { get; set; } = Int32.MinValue;
        public string Estado { get; set; }
    }
}
