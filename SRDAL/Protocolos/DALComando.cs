/*
 * Reads and writes the commands of a protocol through the base class, bound to one command entity.
 * Lookups filter by protocol, by command type or by command ID, ordered by command ID.
 * InsertWithParameters inserts the bound command and then its parameters, each stamped with that
 * command's IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Enums;
using SRODL.Interfaces.Protocolos;

namespace SRDAL.Protocolos
{
    /// <summary>
    /// Data access of the commands of a protocol (table Comando).
    /// </summary>
    public class DALComando : DALBase, IDALComando
    {
        public DALComando(IComando comando)
            : base(comando, typeof(Comando), "Comando", "ComandoID")
        {
        }

        public ArrayList GetComandosByProtocolo(int protocoloID)
        {
            return Lista("SELECT * FROM Comando WHERE ProtocoloID = $1 ORDER BY ComandoID", protocoloID);
        }

        /// <summary>
        /// Inserts the command and then its parameters, which take the new command's and its
        /// protocol's IDs, in one transaction.
        /// </summary>
        public void InsertWithParameters(List<IParametro> parametros)
        {
            // The same object that Insert writes, so its IDs can be read inside the lambda once
            // Insert has run.
            IComando comando = (IComando)entidade;
            EmTransaccao(() =>
            {
                Insert();
                foreach (IParametro parametro in parametros)
                {
                    // Read after Insert, so each parameter takes the command's ID as it stands
                    // after insertion.
                    parametro.ComandoID = comando.ComandoID;
                    parametro.ProtocoloID = comando.ProtocoloID;
                    new DALParametro(parametro).Insert();
                }
            });
        }

        public ArrayList GetComandosByTipo(int protocoloID, TipoComandoEnum tipoComandoID)
        {
            // The enum goes to the query as its int value.
            return Lista("SELECT * FROM Comando WHERE ProtocoloID = $1 AND TipoComando = $2 ORDER BY ComandoID", protocoloID, (int)tipoComandoID);
        }

        public IComando GetComandoByID(int ComandoID, int ProtocoloID)
        {
            // A command is found by its ID within its protocol, so both IDs are needed.
            return (IComando)Primeiro("SELECT * FROM Comando WHERE ComandoID = $1 AND ProtocoloID = $2", ComandoID, ProtocoloID);
        }
    }
}
