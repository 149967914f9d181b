/*
 * Declares the command type data calls: the four basic jobs, plus a lookup overloaded on
 * TipoComandoEnum or a plain int, as IBLTipoComando declares.
 */
using System.Collections;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Enums;

namespace SRODL.Interfaces.Protocolos
{
    /// <summary>
    /// Data access to the command types.
    /// </summary>
    public interface IDALTipoComando
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ITipoComando GetTipoComandoByID(TipoComandoEnum tipoID);
        ITipoComando GetTipoComandoByID(int tipoID);
    }
}
