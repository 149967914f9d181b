using System;

namespace SRODL.ClassDefinition.Cartoes
{
    /// <summary>
    /// A SIM card: its number, name, pin and state.
    /// </summary>
    public class CartaoSIM : ICartaoSIM
    {
        public int CartaoSIMID { get; set; } = Int32.MinValue;
        public string Numero { get; set; }
        public string Nome { get; set; }
        public bool HasPin { get; set; }
        public string Pin { get; set; }
        public int EstadoCartaoSIMID { get; set; } = Int32.MinValue;
    }
}
