/*
 * Looks up an image group by ID in the GrupoImagem table; its entity types come from the Rotas
 * namespaces even though the class sits under Users.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Users
{
    /// <summary>
    /// Data access of the image groups (table GrupoImagem).
    /// </summary>
    public class DALGrupoImagem : DALBase, IDALGrupoImagem
    {
        public DALGrupoImagem(IGrupoImagem grupoImagem)
            : base(grupoImagem, typeof(GrupoImagem), "GrupoImagem", "GrupoImagemID")
        {
        }

        public IGrupoImagem GetGrupoImagemByID(int grupoImagemID)
        {
            // The ID is bound as parameter $1, and the result is cast to IGrupoImagem.
            return (IGrupoImagem)Primeiro("SELECT * FROM GrupoImagem WHERE GrupoImagemID = $1", grupoImagemID);
        }
    }
}
