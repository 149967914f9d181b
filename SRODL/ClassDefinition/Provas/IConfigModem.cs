namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A modem configured for a race.
    /// </summary>
    public interface IConfigModem
    {
        int ProvaID { get; set; }
        int ModemID { get; set; }
    }
}
