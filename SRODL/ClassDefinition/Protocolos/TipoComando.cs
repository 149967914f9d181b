using System;

namespace SRODL.ClassDefinition.Protocolos
{
    /// <summary>
    /// Tipo de comando de um protocolo.
    /// </summary>
    public class TipoComando : ITipoComando
    {
        public int TipoComandoID { get; set; } = Int32.MinValue;
        public string Designacao { get; set; }
    }
}
