using System.Collections;
using SRODL.ClassDefinition.Cartoes;

namespace SRODL.Interfaces.Cartoes
{
    /// <summary>
    /// Data access of the operator groups.
    /// </summary>
    public interface IDALGrupoOperador
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IGrupoOperador GetGrupoOperadorByID(int ID);
    }
}
