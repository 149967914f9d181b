using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A kind of infringement.
    /// </summary>
    public interface ITipoInfraccao
    {
        int TipoInfraccaoID { get; set; }
    }
}
