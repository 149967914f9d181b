using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;
using SRODL.Enums;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the positions received by SMS (table RotaSMS).
    /// </summary>
    public class DALRotaSMS : DALBase, IDALRotaSMS
    {
        public DALRotaSMS(IRotaSMS rota)
            : base(rota, typeof(RotaSMS), "RotaSMS", "RotaSMSID")
        {
        }

        /// <summary>
        /// Each vehicle's latest position in the stage, among the race's participations in that
        /// state, keyed by vehicle ID.
        /// </summary>
        public Dictionary<Int32, IRotaSMS> ObterUltimasPosicoes(int provaID, int etapaID, EstadoParticipacaoEnum estado)
        {
            Dictionary<Int32, IRotaSMS> posicoes = new Dictionary<Int32, IRotaSMS>();
            foreach (IRotaSMS rota in Lista("SELECT DISTINCT ON (r.VeiculoID) r.* FROM RotaSMS r JOIN ParticipacaoProva p ON p.ProvaID = r.ProvaID AND p.VeiculoID = r.VeiculoID WHERE r.ProvaID = $1 AND r.EtapaID = $2 AND p.EstadoParticipacaoID = $3 ORDER BY r.VeiculoID, r.Data DESC NULLS LAST, r.RotaSMSID DESC", provaID, etapaID, (int)estado))
            {
                posicoes.Add(rota.VeiculoID, rota);
            }
            return posicoes;
        }

        public ArrayList GetByProvaEtapaID(Int32 provaID, Int32 etapaID)
        {
            return Lista("SELECT * FROM RotaSMS WHERE ProvaID = $1 AND EtapaID = $2 ORDER BY Data, RotaSMSID", provaID, etapaID);
        }
    }
}
