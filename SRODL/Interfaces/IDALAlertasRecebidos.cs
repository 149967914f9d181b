using System.Collections.Generic;
using SRODL.ClassDefinition;
using SRODL.Enums;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Data access to the received alerts: each vehicle's latest alert in a stage, keyed by vehicle
    /// ID.
    /// </summary>
    public interface IDALAlertasRecebidos
    {
        Dictionary<int, IAlertaRecebido> GetUltimosAlertas(int ProvaID, int EtapaID, EstadoParticipacaoEnum estado);
    }
}
