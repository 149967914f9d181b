/*
 * Data access for GrupoImagem: parameterless Insert, Delete and Update, an untyped full list, and
 * a lookup by grupoImagemID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for image groups.
    /// </summary>
    public interface IDALGrupoImagem
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IGrupoImagem GetGrupoImagemByID(int grupoImagemID);
    }
}
