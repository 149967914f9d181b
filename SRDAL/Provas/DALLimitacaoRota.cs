using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of vehicles' route limits in race stages (table LimitacaoRota).
    /// </summary>
    public class DALLimitacaoRota : DALBase, IDALLimitacaoRota
    {
        public DALLimitacaoRota()
            : base(null, typeof(LimitacaoRota), "LimitacaoRota", "LimitacaoRotaID")
        {
        }

        public ArrayList GetLimitacaoRotaByVeiculoID(int provaID, int veiculoID)
        {
            return Lista("SELECT * FROM LimitacaoRota WHERE ProvaID = $1 AND VeiculoID = $2 ORDER BY LimitacaoRotaID", provaID, veiculoID);
        }

        /// <summary>
        /// Replaces the stage's limits with the list, in one transaction.
        /// </summary>
        public void Update(List<ILimitacaoRota> nova, int provaID, int etapaID)
        {
            EmTransaccao(() =>
            {
                Executar("DELETE FROM LimitacaoRota WHERE ProvaID = $1 AND EtapaID = $2", provaID, etapaID);
                foreach (ILimitacaoRota limitacao in nova)
                {
                    Inserir(limitacao);
                }
            });
        }
    }
}
