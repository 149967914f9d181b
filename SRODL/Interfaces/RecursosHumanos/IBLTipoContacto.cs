/*
 * Business contract for TipoContacto: a current object and a lookup by ID that accepts either a
 * TipoContactoEnum or a plain int, as IDALTipoContacto does.
 */
using System.Collections;
using SRODL.Enums;
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.Interfaces.RecursosHumanos
{
    /// <summary>
    /// Business operations on contact kinds.
    /// </summary>
    public interface IBLTipoContacto : IBLStructure
    {
        ITipoContacto TipoContacto { get; set; }
        ITipoContacto GetTipoContactoByID(TipoContactoEnum tipoID);
        ITipoContacto GetTipoContactoByID(int tipoID);
    }
}
