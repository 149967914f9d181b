/*
 * Declares the communication log business calls over IBLStructure. IDALLogComunicacao declares the
 * same five queries with identical signatures.
 */
using System.Collections;
using SRODL.ClassDefinition.Logs;
using SRODL.Enums;

namespace SRODL.Interfaces.Logs
{
    /// <summary>
    /// Business access to the communication log.
    /// </summary>
    public interface IBLLogComunicacao : IBLStructure
    {
        ILogComunicacao LogComunicacao { get; set; }
        /// <summary>
        /// The three ArrayList queries share race, stage, actualID and numLinhas parameters. The
        /// two int queries take the same race and stage without them.
        /// </summary>
        ArrayList GetLogComunicacaoByLastIDs(int provaID, int etapaID, int actualID, int numLinhas);
        int GetLastIDLogComunicacao(int provaID, int etapaID);
        ArrayList GetLogComunicacaoByTipo(int provaID, int etapaID, int actualID, int numLinhas, TipoComandoEnum tipoComando);
        int GetLastIDLogComunicacaoByTipo(int provaID, int etapaID, TipoComandoEnum tipoComando);
        ArrayList GetLogComunicacaoByTipoSucesso(int provaID, int etapaID, int actualID, int numLinhas, bool sucesso, TipoComandoEnum tipoComando);
    }
}
