using System.Collections;
using SRODL.ClassDefinition.Protocolos;

namespace SRODL.Interfaces.Protocolos
{
    /// <summary>
    /// Data access to the communication protocols.
    /// </summary>
    public interface IDALProtocolo
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IProtocolo GetProtocoloByID(int protocoloID);
    }
}
