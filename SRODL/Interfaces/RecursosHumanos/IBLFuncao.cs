using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Business operations on staff roles.
    /// </summary>
    public interface IBLFuncao : IBLStructure
    {
        IFuncao Funcao { get; set; }
        IFuncao GetFuncaoByID(int FuncaoID);
    }
}
