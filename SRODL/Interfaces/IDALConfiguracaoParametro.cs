using System.Collections;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Data access to the command parameters of the configuration lists.
    /// </summary>
    public interface IDALConfiguracaoParametro
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetConfiguracaoParametrosByComandoID(int ComandoID, int ProtocoloID, int ListaID);
        IConfiguracaoParametro GetConfiguracaoParametroByID(int ListaID, int ComandoID, int ProtocoloID, int ParametroID);
    }
}
