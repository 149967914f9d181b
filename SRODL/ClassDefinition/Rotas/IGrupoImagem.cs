using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A group of images.
    /// </summary>
    public interface IGrupoImagem
    {
        int GrupoImagemID { get; set; }
    }
}
