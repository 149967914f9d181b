using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Data access for contacts of persons.
    /// </summary>
    public interface IDALContacto
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetContactosByPessoaID(int pessoaID);
    }
}
