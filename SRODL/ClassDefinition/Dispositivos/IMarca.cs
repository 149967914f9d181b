namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// A brand of communication devices.
    /// </summary>
    public interface IMarca
    {
        int MarcaID { get; set; }
        string MarcaValue { get; set; }
    }
}
