using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Anexos
{
    /// <summary>
    /// Business operations on Indicativo.
    /// </summary>
    public interface IBLIndicativo : IBLStructure
    {
        IIndicativo Indicativo { get; set; }
        IIndicativo GetIndicativoByID(int indicativoID);
    }
}
