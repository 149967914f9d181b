using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on infringement types.
    /// </summary>
    public interface IBLTipoInfraccao : IBLStructure
    {
        ITipoInfraccao TipoInfraccao { get; set; }
        ITipoInfraccao GetTipoInfraccaoByID(int TipoInfraccaoID);
    }
}
