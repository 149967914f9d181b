using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A group of images.
    /// </summary>
    public class GrupoImagem : IGrupoImagem
    {
        public int GrupoImagemID { get; set; } = Int32.MinValue;
    }
}
