namespace SRODL.ClassDefinition.Cartoes
{
    /// <summary>
    /// An operator group: a description and its message centre (SMSC).
    /// </summary>
    public interface IGrupoOperador
    {
        int GrupoOperadorID { get; set; }
        string Description { get; set; }
        string Smsc { get; set; }
    }
}
