/*
 * Reads command types by key. The enum overload casts to int and calls the int overload, so both
 * go through one query.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Enums;
using SRODL.Interfaces.Protocolos;

namespace SRDAL.Protocolos
{
    /// <summary>
    /// Data access of the command types (table TipoComando).
    /// </summary>
    public class DALTipoComando : DALBase, IDALTipoComando
    {
        public DALTipoComando(ITipoComando tipoComando)
            : base(tipoComando, typeof(TipoComando), "TipoComando", "TipoComandoID")
        {
        }

        public ITipoComando GetTipoComandoByID(TipoComandoEnum tipoID)
        {
            // The enum's numeric value is used as the TipoComandoID.
            return GetTipoComandoByID((int)tipoID);
        }

        public ITipoComando GetTipoComandoByID(int tipoID)
        {
            return (ITipoComando)Primeiro("SELECT * FROM TipoComando WHERE TipoComandoID = $1", tipoID);
        }
    }
}
