using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the races' raw positions (table RotaRaw).
    /// </summary>
    public class DALRotaRaw : DALBase, IDALRotaRaw
    {
        public DALRotaRaw(IRotaRaw rota)
            : base(rota, typeof(RotaRaw), "RotaRaw", "RotaRawID")
        {
        }

        public ArrayList GetRotaRawByProvaID(Int32 ProvaID)
        {
            return Lista("SELECT * FROM RotaRaw WHERE ProvaID = $1 ORDER BY Data, RotaRawID", ProvaID);
        }

        /// <summary>
        /// Inserts every position of objs as a position of that race, in one transaction.
        /// </summary>
        public void BulkInsert(int ProvaID, ArrayList objs)
        {
            EmTransaccao(() =>
            {
                foreach (IRotaRaw rota in objs)
                {
                    rota.ProvaID = ProvaID;
                    Inserir(rota);
                }
            });
        }

        /// <summary>
        /// Removes the positions of the bound position's safety box and race that are older than
        /// dataTrigger.
        /// </summary>
        public void Delete(DateTime dataTrigger)
        {
            IRotaRaw rota = (IRotaRaw)entidade;
            Executar("DELETE FROM RotaRaw WHERE SafetyID = $1 AND ProvaID = $2 AND Data < $3", rota.SafetyID, rota.ProvaID, dataTrigger);
        }
    }
}
