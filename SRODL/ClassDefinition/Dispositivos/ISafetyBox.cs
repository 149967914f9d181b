/*
 * Defines an in-car safety box as a communication device with its own ID, password, unit ID and
 * flag.
 */
namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// An in-car safety box.
    /// </summary>
    public interface ISafetyBox : IDispositivoComunicacao
    {
        int SafetyBoxID { get; set; }
        string Password { get; set; }
        string UnitID { get; set; }
        bool ApagarPosicoes { get; set; }
    }
}
