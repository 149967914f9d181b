using System;
using System.Collections;
using System.Collections.Generic;
using SRDAL.Cartoes;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.Interfaces.Dispositivos;

namespace SRDAL.Dispositivos
{
    /// <summary>
    /// Data access of the safety boxes (table SafetyBox).
    /// </summary>
    public class DALSafetyBox : DALBase, IDALSafetyBox
    {
        public DALSafetyBox(ISafetyBox safetyBox)
            : base(safetyBox, typeof(SafetyBox), "SafetyBox", "SafetyBoxID")
        {
        }

        public ISafetyBox GetSafetyBoxByID(int safetyBoxID)
        {
            return (ISafetyBox)Primeiro("SELECT * FROM SafetyBox WHERE SafetyBoxID = $1", safetyBoxID);
        }

        /// <summary>
        /// Inserts the safety box and its links to SIM cards, which take its ID, in one transaction.
        /// </summary>
        public void InsertWithCards(List<ICartaoGrupo> cartoes)
        {
            EmTransaccao(() =>
            {
                Insert();
                DALCartaoGrupo.InserirLigacoes(((ISafetyBox)entidade).SafetyBoxID, cartoes);
            });
        }

        /// <summary>
        /// Updates the safety box and replaces its links to SIM cards with the list, in one transaction.
        /// </summary>
        public void UpdateWithCards(List<ICartaoGrupo> cartoes)
        {
            EmTransaccao(() =>
            {
                Update();
                int safetyBoxID = ((ISafetyBox)entidade).SafetyBoxID;
                Executar("DELETE FROM CartaoGrupo WHERE DispositivoID = $1", safetyBoxID);
                DALCartaoGrupo.InserirLigacoes(safetyBoxID, cartoes);
            });
        }

        /// <summary>
        /// The safety boxes that no participation of the race uses.
        /// </summary>
        public ArrayList GetSafetyBoxNotInProva(int provaID)
        {
            return Lista("SELECT * FROM SafetyBox s WHERE NOT EXISTS (SELECT 1 FROM ParticipacaoProva p WHERE p.ProvaID = $1 AND p.SafetyBoxID = s.SafetyBoxID) ORDER BY s.SafetyBoxID", provaID);
        }

        /// <summary>
        /// The safety boxes that no participation of the race uses, and the one given.
        /// </summary>
        public ArrayList GetSafetyBoxNotInProva(int provaID, int safetyBoxID)
        {
            return Lista("SELECT * FROM SafetyBox s WHERE s.SafetyBoxID = $2 OR NOT EXISTS (SELECT 1 FROM ParticipacaoProva p WHERE p.ProvaID = $1 AND p.SafetyBoxID = s.SafetyBoxID) ORDER BY s.SafetyBoxID", provaID, safetyBoxID);
        }
    }
}
