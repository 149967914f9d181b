namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A stage of a race.
    /// </summary>
    public interface IEtapa
    {
        int EtapaID { get; set; }
        int ProvaID { get; set; }
        string Nome { get; set; }
        int EstadoEtapaProvaID { get; set; }
        bool Virtual { get; set; }
    }
}
