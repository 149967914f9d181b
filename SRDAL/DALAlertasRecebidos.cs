using System.Collections.Generic;
using SRODL.ClassDefinition;
using SRODL.Enums;
using SRODL.Interfaces;

namespace SRDAL
{
    /// <summary>
    /// Data access of the alerts received from vehicles (table AlertaRecebido).
    /// </summary>
    public class DALAlertasRecebidos : DALBase, IDALAlertasRecebidos
    {
        public DALAlertasRecebidos()
            : base(null, typeof(AlertaRecebido), "AlertaRecebido", "AlertaRecebidoID")
        {
        }

        /// <summary>
        /// Each vehicle's latest alert (highest ID) in the stage, among the race's participations
        /// in that state, keyed by vehicle ID.
        /// </summary>
        public Dictionary<int, IAlertaRecebido> GetUltimosAlertas(int ProvaID, int EtapaID, EstadoParticipacaoEnum estado)
        {
            Dictionary<int, IAlertaRecebido> alertas = new Dictionary<int, IAlertaRecebido>();
            foreach (IAlertaRecebido alerta in Lista("SELECT DISTINCT ON (a.VeiculoID) a.* FROM AlertaRecebido a JOIN ParticipacaoProva p ON p.ProvaID = a.ProvaID AND p.VeiculoID = a.VeiculoID WHERE a.ProvaID = $1 AND a.EtapaID = $2 AND p.EstadoParticipacaoID = $3 ORDER BY a.VeiculoID, a.AlertaRecebidoID DESC", ProvaID, EtapaID, estado))
            {
                alertas[alerta.VeiculoID] = alerta;
            }
            return alertas;
        }
    }
}
