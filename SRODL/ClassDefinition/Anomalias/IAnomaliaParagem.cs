namespace SRODL.ClassDefinition.Anomalias
{
    /// <summary>
    /// A stop incident in a race stage.
    /// </summary>
    public interface IAnomaliaParagem
    {
        int AnomaliaParagemID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
    }
}
