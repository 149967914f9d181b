using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on image groups.
    /// </summary>
    public interface IBLGrupoImagem : IBLStructure
    {
        IGrupoImagem GrupoImagem { get; set; }
        IGrupoImagem GetGrupoImagemByID(int grupoImagemID);
    }
}
