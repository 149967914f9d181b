using System;

namespace SRODL.ClassDefinition.Protocolos
{
    /// <summary>
    /// Protocolo de comunicação com os dispositivos.
    /// </summary>
    public class Protocolo : IProtocolo
    {
        public int ProtocoloID { get; set; } = Int32.MinValue;
        public string Designacao { get; set; }
        public int Handler { get; set; } = Int32.MinValue;
    }
}
