using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Business rules shared by drivers and staff.
    /// </summary>
    public interface IBLPessoa : IBLStructure
    {
        IPessoa Pessoa { get; set; }
    }
}
