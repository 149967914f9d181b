/*
 * Looks up parameters of protocol commands. A parameter is found by protocol, command and
 * parameter ID together, and a command's parameters can be listed in ParametroID order.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Interfaces.Protocolos;

namespace SRDAL.Protocolos
{
    /// <summary>
    /// Data access of the parameters of a protocol's commands (table Parametro).
    /// </summary>
    public class DALParametro : DALBase, IDALParametro
    {
        public DALParametro(IParametro parametro)
            : base(parametro, typeof(Parametro), "Parametro", "ParametroID")
        {
        }

        /// <summary>
        /// All three IDs are matched, so a parameter is looked up within one protocol's command
        /// rather than by ParametroID alone.
        /// </summary>
        public IParametro GetParametroByID(int ProtocoloID, int ComandoID, int ParametroID)
        {
            return (IParametro)Primeiro("SELECT * FROM Parametro WHERE ProtocoloID = $1 AND ComandoID = $2 AND ParametroID = $3", ProtocoloID, ComandoID, ParametroID);
        }

        public ArrayList GetParametrosByComando(int protocoloID, int comandoID)
        {
            // Ordering by ParametroID gives a stable order for a command's parameters.
            return Lista("SELECT * FROM Parametro WHERE ProtocoloID = $1 AND ComandoID = $2 ORDER BY ParametroID", protocoloID, comandoID);
        }
    }
}
