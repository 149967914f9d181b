using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Business access to the commands of the configuration lists.
    /// </summary>
    public interface IBLConfiguracaoComando : IBLStructure
    {
        IConfiguracaoComando ConfiguracaoComando { get; set; }
        ArrayList GetConfiguracaoComandoByConfigID(int ListaID, int ProtocoloID);
        void SafeInsertWithParameters(List<IConfiguracaoParametro> parameters);
        void SafeUpdateWithParameters(List<IConfiguracaoParametro> parameters);
    }
}
