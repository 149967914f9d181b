using System.Collections;
using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on FuncaoProva that the business layer makes.
    /// </summary>
    public interface IDALFuncaoProva
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetFuncaoProvaByProvaID(int provaID);
    }
}
