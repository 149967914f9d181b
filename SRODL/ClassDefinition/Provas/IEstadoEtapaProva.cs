namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A state of a race or stage.
    /// </summary>
    public interface IEstadoEtapaProva
    {
        int EstadoEtapaProvaID { get; set; }
        string Estado { get; set; }
    }
}
