/*
 * Data access for TipoInfraccao: parameterless Insert, Delete and Update, an untyped full list,
 * and a lookup by TipoInfraccaoID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for infringement types.
    /// </summary>
    public interface IDALTipoInfraccao
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ITipoInfraccao GetTipoInfraccaoByID(int TipoInfraccaoID);
    }
}
