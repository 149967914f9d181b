using System;

namespace SRODL.ClassDefinition.Cartoes
{
    /// <summary>
    /// A state that a SIM card can be in.
    /// </summary>
    public class EstadoCartaoSIM : IEstadoCartaoSIM
    {
        public int EstadoCartaoSIMID { get; set; } = Int32.MinValue;
        public string Status { get; set; }
        public string Observacoes { get; set; }
    }
}
