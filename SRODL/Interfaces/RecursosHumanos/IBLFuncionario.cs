/*
 * Business contract for Funcionario on top of IBLStructure: the current object and a lookup by its
 * ID.
 */
using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Business operations on staff.
    /// </summary>
    public interface IBLFuncionario : IBLStructure
    {
        IFuncionario Funcionario { get; set; }
        IFuncionario GetFuncionarioByID(int FuncionarioID);
    }
}
