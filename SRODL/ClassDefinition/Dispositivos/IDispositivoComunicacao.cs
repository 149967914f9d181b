namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// What every communication device (modem, safety box, data logger) has.
    /// </summary>
    public interface IDispositivoComunicacao
    {
        string Designacao { get; set; }
        int MarcaID { get; set; }
    }
}
