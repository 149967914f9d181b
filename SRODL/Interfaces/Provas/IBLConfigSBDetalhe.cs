using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on ConfigSBDetalhe.
    /// </summary>
    public interface IBLConfigSBDetalhe : IBLStructure
    {
        IConfigSBDetalhe ConfigSBDetalhe { get; set; }
    }
}
