using System;

namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// A brand of communication devices.
    /// </summary>
    public class Marca : IMarca
    {
        public int MarcaID { get; set; } = Int32.MinValue;
        public string MarcaValue { get; set; }
    }
}
