/*
 * Business contract for ModoFuncionamento on top of IBLStructure: a current object and a lookup by
 * ID, given either as ModoFuncionamentoEnum or as a plain int.
 */
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on ModoFuncionamento.
    /// </summary>
    public interface IBLModoFuncionamento : IBLStructure
    {
        IModoFuncionamento ModoFuncionamento { get; set; }
        IModoFuncionamento GetModoFuncionamentoByID(ModoFuncionamentoEnum modoID);
        IModoFuncionamento GetModoFuncionamentoByID(int modoID);
    }
}
