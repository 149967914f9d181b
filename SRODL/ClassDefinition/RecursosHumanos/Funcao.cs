using System;

namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A staff role with its access level.
    /// </summary>
    public class Funcao : IFuncao
    {
        public int FuncaoID { get; set; } = Int32.MinValue;
        public string FuncaoDescr { get; set; }
        public int NivelAcesso { get; set; } = Int32.MinValue;
    }
}
