using System;

namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A contact of a person (driver or staff).
    /// </summary>
    public class Contacto : IContacto
    {
        public int ContactoID { get; set; } = Int32.MinValue;
        public int PessoaID { get; set; } = Int32.MinValue;
        public string Valor { get; set; }
    }
}
