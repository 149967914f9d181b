using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Data access for staff roles.
    /// </summary>
    public interface IDALFuncao
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IFuncao GetFuncaoByID(int FuncaoID);
    }
}
