using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Pessoas
{
    /// <summary>
    /// Business operations on Organizador.
    /// </summary>
    public interface IBLOrganizador : IBLStructure
    {
        IOrganizador Organizador { get; set; }
        IOrganizador GetOrganizadorByID(int organizadorID);
    }
}
