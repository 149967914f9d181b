using System.Collections;
using SRODL.ClassDefinition.Protocolos;

namespace SRODL.Interfaces.Protocolos
{
    /// <summary>
    /// Business access to the communication protocols.
    /// </summary>
    public interface IBLProtocolo : IBLStructure
    {
        IProtocolo Protocolo { get; set; }
        IProtocolo GetProtocoloByID(int protocoloID);
    }
}
