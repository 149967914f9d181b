using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the stages' radar zones (table ZonaRadar).
    /// </summary>
    public class DALZonaRadar : DALBase, IDALZonaRadar
    {
        public DALZonaRadar(IZonaRadar zonaRadar)
            : base(zonaRadar, typeof(ZonaRadar), "ZonaRadar", "ZonaRadarID")
        {
        }

        public ArrayList GetZonasRadar(int ProvaID, int EtapaID)
        {
            return Lista("SELECT * FROM ZonaRadar WHERE ProvaID = $1 AND EtapaID = $2 ORDER BY ZonaRadarID", ProvaID, EtapaID);
        }

        /// <summary>
        /// Inserts every zone of objs as a zone of that race and stage, in one transaction.
        /// </summary>
        public void BulkInsert(int ProvaID, int EtapaID, ArrayList objs)
        {
            EmTransaccao(() =>
            {
                foreach (IZonaRadar zona in objs)
                {
                    zona.ProvaID = ProvaID;
                    zona.EtapaID = EtapaID;
                    Inserir(zona);
                }
            });
        }

        /// <summary>
        /// The stage's zone whose range PosicaoInicial..PosicaoFinal holds Posicao, or null.
        /// </summary>
        public IZonaRadar GetZonaRadarByPosicaoID(int ProvaID, int EtapaID, int Posicao)
        {
            return (IZonaRadar)Primeiro("SELECT * FROM ZonaRadar WHERE ProvaID = $1 AND EtapaID = $2 AND $3 BETWEEN PosicaoInicial AND PosicaoFinal ORDER BY ZonaRadarID LIMIT 1", ProvaID, EtapaID, Posicao);
        }
    }
}
