using System.Collections;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Business access to the command parameters of the configuration lists.
    /// </summary>
    public interface IBLConfiguracaoParametro : IBLStructure
    {
        IConfiguracaoParametro ConfiguracaoParametro { get; set; }
        ArrayList GetConfiguracaoParametrosByComandoID(int ComandoID, int ProtocoloID, int ListaID);
        IConfiguracaoParametro GetConfiguracaoParametroByID(int ListaID, int ComandoID, int ProtocoloID, int ParametroID);
    }
}
