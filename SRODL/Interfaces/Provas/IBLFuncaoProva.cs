/*
 * Declares the FuncaoProva business calls over IBLStructure, with one extra lookup that returns an
 * ArrayList for a race ID.
 */
using System.Collections;
using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on FuncaoProva.
    /// </summary>
    public interface IBLFuncaoProva : IBLStructure
    {
        IFuncaoProva FuncaoProva { get; set; }
        ArrayList GetFuncaoProvaByProvaID(int provaID);
    }
}
