/*
 * Data access for Funcionario: parameterless Insert, Delete and Update, GetAllObjects as an
 * untyped ArrayList, and a lookup by FuncionarioID.
 */
using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Data access for staff.
    /// </summary>
    public interface IDALFuncionario
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IFuncionario GetFuncionarioByID(int FuncionarioID);
    }
}
