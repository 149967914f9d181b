using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A mode of operation.
    /// </summary>
    public class ModoFuncionamento : IModoFuncionamento
    {
        public int ModoFuncionamentoID { get; set; } = Int32.MinValue;
        public string Modo { get; set; }
    }
}
