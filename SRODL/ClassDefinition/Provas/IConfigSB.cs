namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A safety box configuration of a race.
    /// </summary>
    public interface IConfigSB
    {
        int ConfigSBID { get; set; }
        int ProvaID { get; set; }
    }
}
