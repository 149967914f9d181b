using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A state of a participation in a race.
    /// </summary>
    public class EstadoParticipacao : IEstadoParticipacao
    {
        public int EstadoParticipacaoID { get; set; } = Int32.MinValue;
        public string Estado { get; set; }
    }
}
