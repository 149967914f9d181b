/*
 * Keeps four named pending queues per race in one Pendente table, told apart by the Fila column
 * holding a FilaPendente value. Each queue has public pop, count and clear methods that pass its
 * name to one of three private helpers. ClearAll empties every queue of the race at once. Items
 * leave a queue oldest first, by PendenteID.
 */
using System;
using System.Collections;
using SRODL;
using SRODL.ClassDefinition.Pendente;
using SRODL.Interfaces.Pendente;

namespace SRDAL
{
    /// <summary>
    /// Data access of the pending queues of a race (table Pendente, queue named by Fila).
    /// </summary>
    public class DALPendente : DALBase, IDALPendente
    {
        public DALPendente(IPendente pendente)
            : base(pendente, typeof(Pendente), "Pendente", "PendenteID")
        {
        }

        public IPendente PopVoz(int provaID)
        {
            return Pop(provaID, FilaPendente.Voz);
        }

        public IPendente PopDados(int provaID)
        {
            return Pop(provaID, FilaPendente.Dados);
        }

        public IPendente PopRotas(int provaID)
        {
            return Pop(provaID, FilaPendente.Rotas);
        }

        public IPendente PopGPRS(int provaID)
        {
            return Pop(provaID, FilaPendente.GPRS);
        }

        public int CountVoz(int provaID)
        {
            return Count(provaID, FilaPendente.Voz);
        }

        public int CountDados(int provaID)
        {
            return Count(provaID, FilaPendente.Dados);
        }

        public int CountRotas(int provaID)
        {
            return Count(provaID, FilaPendente.Rotas);
        }

        public int CountGPRS(int provaID)
        {
            return Count(provaID, FilaPendente.GPRS);
        }

        public void ClearVoz(int provaID)
        {
            Clear(provaID, FilaPendente.Voz);
        }

        public void ClearDados(int provaID)
        {
            Clear(provaID, FilaPendente.Dados);
        }

        public void ClearRotas(int provaID)
        {
            Clear(provaID, FilaPendente.Rotas);
        }

        public void ClearGPRS(int provaID)
        {
            Clear(provaID, FilaPendente.GPRS);
        }

        public void ClearAll(int provaID)
        {
            // This has no Fila filter, so it removes the race's rows under any queue name, not
            // only the four named here.
            Executar("DELETE FROM Pendente WHERE ProvaID = $1", provaID);
        }

        /// <summary>
        /// Takes the oldest item of the queue off it in one statement; an item another caller has
        /// locked is skipped, so two callers never get the same one.
        /// </summary>
        private IPendente Pop(int provaID, string fila)
        {
            // The inner SELECT picks and locks the queue's lowest PendenteID, and SKIP LOCKED
            // passes over rows that other transactions hold. DELETE with RETURNING * hands the
            // removed row back for Primeiro to map. For example, with IDs 7 and 9 queued and 7
            // locked elsewhere, this call removes and returns 9.
            return (IPendente)Primeiro("DELETE FROM Pendente WHERE PendenteID = (SELECT PendenteID FROM Pendente WHERE ProvaID = $1 AND Fila = $2 ORDER BY PendenteID FOR UPDATE SKIP LOCKED LIMIT 1) RETURNING *", provaID, fila);
        }

        private int Count(int provaID, string fila)
        {
            // PostgreSQL returns COUNT(*) as a bigint, so Convert.ToInt32 narrows it. The count
            // includes rows that another caller has locked but not yet committed as removed.
            return Convert.ToInt32(Escalar("SELECT COUNT(*) FROM Pendente WHERE ProvaID = $1 AND Fila = $2", provaID, fila));
        }

        private void Clear(int provaID, string fila)
        {
            Executar("DELETE FROM Pendente WHERE ProvaID = $1 AND Fila = $2", provaID, fila);
        }
    }
}
