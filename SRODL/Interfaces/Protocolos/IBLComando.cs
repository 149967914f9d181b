/*
 * Declares the protocol command business calls over IBLStructure, mirrored by IDALComando.
 */
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Enums;

namespace SRODL.Interfaces.Protocolos
{
    /// <summary>
    /// Business access to the commands of a protocol.
    /// </summary>
    public interface IBLComando : IBLStructure
    {
        IComando Comando { get; set; }
        ArrayList GetComandosByProtocolo(int protocoloID);
        void InsertWithParameters(List<IParametro> parametros);
        /// <summary>
        /// Filters by TipoComandoEnum, while GetComandoByID needs both a command ID and a protocol
        /// ID.
        /// </summary>
        ArrayList GetComandosByTipo(int protocoloID, TipoComandoEnum tipoComandoID);
        IComando GetComandoByID(int ComandoID, int ProtocoloID);
    }
}
