using System.Collections;
using SRODL.ClassDefinition.Protocolos;

namespace SRODL.Interfaces.Protocolos
{
    /// <summary>
    /// Business access to the parameters of a command.
    /// </summary>
    public interface IBLParametro : IBLStructure
    {
        IParametro Parametro { get; set; }
        IParametro GetParametroByID(int ProtocoloID, int ComandoID, int ParametroID);
        ArrayList GetParametrosByComando(int protocoloID, int comandoID);
    }
}
