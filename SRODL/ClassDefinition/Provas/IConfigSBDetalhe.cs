namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A detail line of a safety box configuration.
    /// </summary>
    public interface IConfigSBDetalhe
    {
        int ConfigSBDetalheID { get; set; }
        int ConfigSBID { get; set; }
    }
}
