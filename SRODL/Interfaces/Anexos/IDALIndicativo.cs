using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Anexos
{
    /// <summary>
    /// Data access calls on Indicativo that the business layer makes.
    /// </summary>
    public interface IDALIndicativo
    {
        IIndicativo GetIndicativoByID(int indicativoID);
    }
}
