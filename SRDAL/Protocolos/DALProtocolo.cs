/*
 * Gives data access to communication protocols through the shared base, with a lookup by
 * ProtocoloID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Interfaces.Protocolos;

namespace SRDAL.Protocolos
{
    /// <summary>
    /// Data access of the communication protocols (table Protocolo).
    /// </summary>
    public class DALProtocolo : DALBase, IDALProtocolo
    {
        /// <summary>
        /// Passes the protocol, its class, the table and the key column to the base.
        /// </summary>
        public DALProtocolo(IProtocolo protocolo)
            : base(protocolo, typeof(Protocolo), "Protocolo", "ProtocoloID")
        {
        }

        public IProtocolo GetProtocoloByID(int protocoloID)
        {
            return (IProtocolo)Primeiro("SELECT * FROM Protocolo WHERE ProtocoloID = $1", protocoloID);
        }
    }
}
