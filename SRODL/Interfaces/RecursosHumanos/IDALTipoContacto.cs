/*
 * Data access for TipoContacto: parameterless writes, an untyped list, and two ID lookups, so
 * callers can pass either a TipoContactoEnum value or a raw int.
 */
using System.Collections;
using SRODL.Enums;
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Data access for contact kinds.
    /// </summary>
    public interface IDALTipoContacto
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ITipoContacto GetTipoContactoByID(TipoContactoEnum tipoID);
        ITipoContacto GetTipoContactoByID(int tipoID);
    }
}
