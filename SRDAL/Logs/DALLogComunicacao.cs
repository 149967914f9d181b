/*
 * Reads one race stage's communication log in pages that begin after a known ID.
 * GetLastIDLogComunicacao and its ByTipo variant give a caller the current highest ID, or 0. The
 * paged queries take such an ID as actualID and return only later rows, at most numLinhas of them,
 * in ascending ID order. The ByTipo variants join Comando to keep only rows whose command has the
 * given type, and one of them also filters on Sucesso.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Logs;
using SRODL.Enums;
using SRODL.Interfaces.Logs;

namespace SRDAL.Logs
{
    /// <summary>
    /// Data access of the communication log (table LogComunicacao; the command type comes from
    /// Comando.TipoComando).
    /// </summary>
    public class DALLogComunicacao : DALBase, IDALLogComunicacao
    {
        public DALLogComunicacao(ILogComunicacao logComunicacao)
            : base(logComunicacao, typeof(LogComunicacao), "LogComunicacao", "LogComunicacaoID")
        {
        }

        /// <summary>
        /// The stage's first numLinhas rows after ID actualID, oldest first.
        /// </summary>
        public ArrayList GetLogComunicacaoByLastIDs(int provaID, int etapaID, int actualID, int numLinhas)
        {
            // The comparison is strict, so actualID itself is left out: with actualID 40 and
            // numLinhas 10, this returns the next ten rows with IDs above 40, oldest first.
            return Lista("SELECT * FROM LogComunicacao WHERE ProvaID = $1 AND EtapaID = $2 AND LogComunicacaoID > $3 ORDER BY LogComunicacaoID LIMIT $4", provaID, etapaID, actualID, numLinhas);
        }

        /// <summary>
        /// The stage's highest ID, or 0 when it has no row.
        /// </summary>
        public int GetLastIDLogComunicacao(int provaID, int etapaID)
        {
            // MAX over no rows is NULL, and COALESCE turns it into 0 so Convert.ToInt32 always
            // gets a number.
            return Convert.ToInt32(Escalar("SELECT COALESCE(MAX(LogComunicacaoID), 0) FROM LogComunicacao WHERE ProvaID = $1 AND EtapaID = $2", provaID, etapaID));
        }

        public ArrayList GetLogComunicacaoByTipo(int provaID, int etapaID, int actualID, int numLinhas, TipoComandoEnum tipoComando)
        {
            // The placeholders follow argument position, not text order, so $4 is numLinhas and $5
            // is tipoComando. The inner JOIN drops log rows whose ComandoID has no matching
            // Comando.
            return Lista("SELECT l.* FROM LogComunicacao l JOIN Comando c ON c.ComandoID = l.ComandoID WHERE l.ProvaID = $1 AND l.EtapaID = $2 AND l.LogComunicacaoID > $3 AND c.TipoComando = $5 ORDER BY l.LogComunicacaoID LIMIT $4", provaID, etapaID, actualID, numLinhas, tipoComando);
        }

        public int GetLastIDLogComunicacaoByTipo(int provaID, int etapaID, TipoComandoEnum tipoComando)
        {
            // This is the last ID among rows of the given command type only. It is 0 when none
            // match, which suits being passed as actualID to GetLogComunicacaoByTipo.
            return Convert.ToInt32(Escalar("SELECT COALESCE(MAX(l.LogComunicacaoID), 0) FROM LogComunicacao l JOIN Comando c ON c.ComandoID = l.ComandoID WHERE l.ProvaID = $1 AND l.EtapaID = $2 AND c.TipoComando = $3", provaID, etapaID, tipoComando));
        }

        public ArrayList GetLogComunicacaoByTipoSucesso(int provaID, int etapaID, int actualID, int numLinhas, bool sucesso, TipoComandoEnum tipoComando)
        {
            // This pages like GetLogComunicacaoByTipo. Here $5 is sucesso and $6 is tipoComando.
            return Lista("SELECT l.* FROM LogComunicacao l JOIN Comando c ON c.ComandoID = l.ComandoID WHERE l.ProvaID = $1 AND l.EtapaID = $2 AND l.LogComunicacaoID > $3 AND l.Sucesso = $5 AND c.TipoComando = $6 ORDER BY l.LogComunicacaoID LIMIT $4", provaID, etapaID, actualID, numLinhas, sucesso, tipoComando);
        }
    }
}
