using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the stages' reference routes (table Rota).
    /// </summary>
    public class DALRota : DALBase, IDALRota
    {
        public DALRota(IRota rota)
            : base(rota, typeof(Rota), "Rota", "RotaID")
        {
        }

        public ArrayList GetRotaMainByProvaID(Int32 ProvaID, Int32 EtapaID)
        {
            return Lista("SELECT * FROM Rota WHERE ProvaID = $1 AND EtapaID = $2 ORDER BY Posicao, RotaID", ProvaID, EtapaID);
        }

        /// <summary>
        /// The stage's reference route from position posIni to position posFim, both included.
        /// </summary>
        public ArrayList GetRotaMainByPosicoesZona(Int32 ProvaID, Int32 EtapaID, Int32 posIni, Int32 posFim)
        {
            return Lista("SELECT * FROM Rota WHERE ProvaID = $1 AND EtapaID = $2 AND Posicao BETWEEN $3 AND $4 ORDER BY Posicao, RotaID", ProvaID, EtapaID, posIni, posFim);
        }

        /// <summary>
        /// Inserts every point of objs as the route of that race and stage, in one transaction.
        /// </summary>
        public void BulkInsert(int ProvaID, int EtapaID, ArrayList objs)
        {
            EmTransaccao(() =>
            {
                foreach (IRota rota in objs)
                {
                    rota.ProvaID = ProvaID;
                    rota.EtapaID = EtapaID;
                    Inserir(rota);
                }
            });
        }
    }
}
