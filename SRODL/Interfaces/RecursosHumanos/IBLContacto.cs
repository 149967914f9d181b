using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Business operations on contacts of persons.
    /// </summary>
    public interface IBLContacto : IBLStructure
    {
        IContacto Contacto { get; set; }
        ArrayList GetContactosByPessoaID(int pessoaID);
    }
}
