/*
 * Binds DALBase to ConfiguracaoParametro with the four-column key ListaID, ComandoID, ProtocoloID
 * and ParametroID. DALConfiguracaoComando inserts a command's parameters through this class, and
 * the reads here either list one command's parameters or fetch a single parameter.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition;
using SRODL.Common;
using SRODL.Interfaces;

namespace SRDAL
{
    /// <summary>
    /// Data access of the command parameters of the configuration lists (table ConfiguracaoParametro).
    /// </summary>
    public class DALConfiguracaoParametro : DALBase, IDALConfiguracaoParametro
    {
        public DALConfiguracaoParametro(IConfiguracaoParametro configuracaoParametro)
            : base(configuracaoParametro, typeof(ConfiguracaoParametro), "ConfiguracaoParametro", "ListaID", "ComandoID", "ProtocoloID", "ParametroID")
        {
        }

        /// <summary>
        /// The arguments come in a different order from the key: command, then protocol, then list.
        /// Results are ordered by ParametroID.
        /// </summary>
        public ArrayList GetConfiguracaoParametrosByComandoID(int ComandoID, int ProtocoloID, int ListaID)
        {
            return Lista("SELECT * FROM ConfiguracaoParametro WHERE ComandoID = $1 AND ProtocoloID = $2 AND ListaID = $3 ORDER BY ParametroID", ComandoID, ProtocoloID, ListaID);
        }

        public IConfiguracaoParametro GetConfiguracaoParametroByID(int ListaID, int ComandoID, int ProtocoloID, int ParametroID)
        {
            // Here the arguments follow the key order given to the base constructor.
            return (IConfiguracaoParametro)Primeiro("SELECT * FROM ConfiguracaoParametro WHERE ListaID = $1 AND ComandoID = $2 AND ProtocoloID = $3 AND ParametroID = $4", ListaID, ComandoID, ProtocoloID, ParametroID);
        }
    }
}
