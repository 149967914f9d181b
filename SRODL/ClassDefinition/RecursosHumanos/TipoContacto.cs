using System;

namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A kind of contact (phone, e-mail, ...).
    /// </summary>
    public class TipoContacto : ITipoContacto
    {
        public int TipoContactoID { get; set; } = Int32.MinValue;
        public string Designacao { get; set; }
    }
}
