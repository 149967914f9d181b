using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on ConfigSB.
    /// </summary>
    public interface IBLConfigSB : IBLStructure
    {
        IConfigSB ConfigSB { get; set; }
    }
}
