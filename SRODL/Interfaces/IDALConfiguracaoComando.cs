/*
 * Declares data access for configuration-list commands: the four basic jobs, a lookup by list and
 * protocol, and insert or update carried out together with parameters.
 */
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Data access to the commands of the configuration lists.
    /// </summary>
    public interface IDALConfiguracaoComando
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetConfiguracaoComandoByConfigID(int ListaID, int ProtocoloID);
        /// <summary>
        /// Takes the command's parameters with it, unlike the plain Insert, which takes none.
        /// </summary>
        void SafeInsertWithParameters(List<IConfiguracaoParametro> parameters);
        void SafeUpdateWithParameters(List<IConfiguracaoParametro> parameters);
    }
}
