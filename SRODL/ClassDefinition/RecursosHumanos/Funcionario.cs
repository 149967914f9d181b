using System;

namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A member of staff.
    /// </summary>
    public class Funcionario : IFuncionario
    {
        public int FuncionarioID { get; set; } = Int32.MinValue;
        public string Nome { get; set; }
    }
}
