/*
 * Implements IComando as a plain data holder. Its int properties start at Int32.MinValue and its
 * strings at null.
 */
using System;

namespace SRODL.ClassDefinition.Protocolos
{
    /// <summary>
    /// Comando de um protocolo de comunicação.
    /// </summary>
    public class Comando : IComando
    {
        public int ComandoID { get; set; } = Int32.MinValue;
        public int ProtocoloID { get; set; } = Int32.MinValue;
        public string Designacao { get; set; }
        public string CommandSTR { get; set; }
        /// <summary>
        /// A plain int, not an instance of the TipoComando class.
        /// </summary>
        public int TipoComando { get; set; } = Int32.MinValue;
    }
}
