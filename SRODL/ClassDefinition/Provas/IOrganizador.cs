namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A race organizer.
    /// </summary>
    public interface IOrganizador
    {
        int OrganizadorID { get; set; }
        string Nome { get; set; }
    }
}
