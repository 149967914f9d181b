/*
 * Reads and writes a race stage's infringements. The queries filter by race and stage and sort by
 * InfraccaoID, and BulkInsert gives a whole batch the same keys inside one transaction.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the vehicles' infringements (table Infraccao).
    /// </summary>
    public class DALInfraccao : DALBase, IDALInfraccao
    {
        public DALInfraccao(IInfraccao infraccao)
            : base(infraccao, typeof(Infraccao), "Infraccao", "InfraccaoID")
        {
        }

        public ArrayList GetInfraccaoByProvaID(int ProvaID, int EtapaID)
        {
            // Sorting by InfraccaoID gives callers a repeatable order for the same filters.
            return Lista("SELECT * FROM Infraccao WHERE ProvaID = $1 AND EtapaID = $2 ORDER BY InfraccaoID", ProvaID, EtapaID);
        }

        /// <summary>
        /// Inserts every infringement of ListaInfraccoes as one of that vehicle and type in that race
        /// and stage, in one transaction.
        /// </summary>
        public void BulkInsert(int ProvaID, int EtapaID, int VeiculoID, int TipoInfraccaoID, ArrayList ListaInfraccoes)
        {
            // The whole loop runs inside a single EmTransaccao call, so the batch is written as
            // one unit.
            EmTransaccao(() =>
            {
                // foreach casts each element to IInfraccao, so an element of another type throws
                // InvalidCastException; an empty list inserts nothing.
                foreach (IInfraccao infraccao in ListaInfraccoes)
                {
                    // These assignments change the caller's own objects, replacing any race,
                    // stage, vehicle and type they already held.
                    infraccao.ProvaID = ProvaID;
                    infraccao.EtapaID = EtapaID;
                    infraccao.VeiculoID = VeiculoID;
                    infraccao.TipoInfraccaoID = TipoInfraccaoID;
                    Inserir(infraccao);
                }
            });
        }

        public ArrayList GetInfraccoesByZonaParticipante(int ProvaID, int EtapaID, int ZonaID, int VeiculoID, int tipoInfraccao)
        {
            // The ZonaID argument is matched against the ZonaRadarID column.
            return Lista("SELECT * FROM Infraccao WHERE ProvaID = $1 AND EtapaID = $2 AND ZonaRadarID = $3 AND VeiculoID = $4 AND TipoInfraccaoID = $5 ORDER BY InfraccaoID", ProvaID, EtapaID, ZonaID, VeiculoID, tipoInfraccao);
        }

        /// <summary>
        /// The same query as DALParticipacoesProva.GetParticipacaoProvaWithInfraccoes.
        /// </summary>
        public ArrayList GetParticipacaoProvaComInfraccoes(int ProvaID, int EtapaID, int ZonaID)
        {
            // A new DALParticipacoesProva is built with a null entity just to run its query with
            // these three IDs.
            return new SRDAL.Provas.DALParticipacoesProva(null).GetParticipacaoProvaWithInfraccoes(ProvaID, EtapaID, ZonaID);
        }

        public ArrayList GetInfraccaoByProvaIDAndTipoInfraccaoID(int ProvaID, int EtapaID, int TipoInfraccaoID)
        {
            // Same filter and order as GetInfraccaoByProvaID, narrowed to one infringement type.
            return Lista("SELECT * FROM Infraccao WHERE ProvaID = $1 AND EtapaID = $2 AND TipoInfraccaoID = $3 ORDER BY InfraccaoID", ProvaID, EtapaID, TipoInfraccaoID);
        }
    }
}
