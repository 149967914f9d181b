using System.Collections.Generic;
using SRODL.ClassDefinition;
using SRODL.Enums;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Business access to the received alerts.
    /// </summary>
    public interface IBLAlertasRecebidos : IBLStructure
    {
        Dictionary<int, IAlertaRecebido> GetUltimosAlertas(int ProvaID, int EtapaID, EstadoParticipacaoEnum estado);
    }
}
