using System.Collections;
using SRODL.Enums;

namespace SRODL.Interfaces.Logs
{
    /// <summary>
    /// Data access queries of the communication log (Insert, Delete, Update and GetAllObjects come
    /// from SRDAL.IDALStructure).
    /// </summary>
    public interface IDALLogComunicacao
    {
        ArrayList GetLogComunicacaoByLastIDs(int provaID, int etapaID, int actualID, int numLinhas);
        int GetLastIDLogComunicacao(int provaID, int etapaID);
        ArrayList GetLogComunicacaoByTipo(int provaID, int etapaID, int actualID, int numLinhas, TipoComandoEnum tipoComando);
        int GetLastIDLogComunicacaoByTipo(int provaID, int etapaID, TipoComandoEnum tipoComando);
        ArrayList GetLogComunicacaoByTipoSucesso(int provaID, int etapaID, int actualID, int numLinhas, bool sucesso, TipoComandoEnum tipoComando);
    }
}
