using System;

namespace SRODL.ClassDefinition.Cartoes
{
    /// <summary>
    /// Which SIM card a device (modem, safety box or data logger) uses for an operator group.
    /// </summary>
    public class CartaoGrupo : ICartaoGrupo
    {
        public int DispositivoID { get; set; } = Int32.MinValue;
        public int GrupoOperadorID { get; set; } = Int32.MinValue;
        public int CartaoSIMID { get; set; } = Int32.MinValue;
    }
}
