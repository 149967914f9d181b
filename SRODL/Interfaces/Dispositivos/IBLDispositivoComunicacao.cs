using SRODL.ClassDefinition.Dispositivos;

namespace SRODL.Interfaces.Dispositivos
{
    /// <summary>
    /// Business layer of the checks common to all communication devices.
    /// </summary>
    public interface IBLDispositivoComunicacao : IBLStructure
    {
        IDispositivoComunicacao DispositivoComunicacao { get; set; }
    }
}
