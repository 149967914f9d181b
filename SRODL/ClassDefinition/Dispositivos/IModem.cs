/*
 * Contract for a modem record: its ID, IMEI, baud rate kept as text and a handler number.
 */
namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// A headquarters modem.
    /// </summary>
    public interface IModem : IDispositivoComunicacao
    {
        int ModemID { get; set; }
        string IMEI { get; set; }
        string Baudrate { get; set; }
        int Handler { get; set; }
    }
}
