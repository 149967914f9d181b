using System;

namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// Base of the communication devices: their designation and brand.
    /// </summary>
    public abstract class DispositivoComunicacao : IDispositivoComunicacao
    {
        public string Designacao { get; set; }
        public int MarcaID { get; set; } = Int32.MinValue;
    }
}
