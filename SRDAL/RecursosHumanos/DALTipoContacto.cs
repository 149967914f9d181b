/*
 * Looks up a contact kind in the TipoContacto table, either by its numeric ID or by a
 * TipoContactoEnum value.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;
using SRODL.Enums;
using SRODL.Interfaces.RecursosHumanos;

namespace SRDAL.RecursosHumanos
{
    /// <summary>
    /// Data access of contact kinds (table TipoContacto).
    /// </summary>
    public class DALTipoContacto : DALBase, IDALTipoContacto
    {
        public DALTipoContacto(ITipoContacto tipoContacto)
            : base(tipoContacto, typeof(TipoContacto), "TipoContacto", "TipoContactoID")
        {
        }

        public ITipoContacto GetTipoContactoByID(TipoContactoEnum tipoID)
        {
            // The enum value is cast to its underlying integer, so both overloads run the same
            // query.
            return GetTipoContactoByID((int)tipoID);
        }

        public ITipoContacto GetTipoContactoByID(int tipoID)
        {
            // The ID is bound as parameter $1, and the result is cast to ITipoContacto.
            return (ITipoContacto)Primeiro("SELECT * FROM TipoContacto WHERE TipoContactoID = $1", tipoID);
        }
    }
}
