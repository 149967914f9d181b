using System.Collections;
using SRODL.ClassDefinition.Protocolos;

namespace SRODL.Interfaces.Protocolos
{
    /// <summary>
    /// Data access to the parameters of a command.
    /// </summary>
    public interface IDALParametro
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IParametro GetParametroByID(int ProtocoloID, int ComandoID, int ParametroID);
        ArrayList GetParametrosByComando(int protocoloID, int comandoID);
    }
}
