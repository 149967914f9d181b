using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A function held in a race.
    /// </summary>
    public class FuncaoProva : IFuncaoProva
    {
        public int FuncaoProvaID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
    }
}
