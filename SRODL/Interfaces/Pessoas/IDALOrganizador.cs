using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Pessoas
{
    /// <summary>
    /// Data access calls on Organizador that the business layer makes.
    /// </summary>
    public interface IDALOrganizador
    {
        IOrganizador GetOrganizadorByID(int organizadorID);
    }
}
