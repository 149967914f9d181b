using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A kind of infringement.
    /// </summary>
    public class TipoInfraccao : ITipoInfraccao
    {
        public int TipoInfraccaoID { get; set; } = Int32.MinValue;
    }
}
