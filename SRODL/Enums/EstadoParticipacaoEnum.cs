namespace SRODL.Enums
{
    /// <summary>
    /// Participation states: each value is the ID of a fixed row of EstadoParticipacao.
    /// </summary>
    public enum EstadoParticipacaoEnum
    {
    }
}
