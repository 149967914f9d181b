using System.Collections;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Enums;

namespace SRODL.Interfaces.Protocolos
{
    /// <summary>
    /// Business access to the command types.
    /// </summary>
    public interface IBLTipoComando : IBLStructure
    {
        ITipoComando TipoComando { get; set; }
        ITipoComando GetTipoComandoByID(TipoComandoEnum tipoID);
        ITipoComando GetTipoComandoByID(int tipoID);
    }
}
