namespace SRODL.Enums
{
    /// <summary>
    /// IDs of the fixed rows of EstadoParticipacao.
    /// </summary>
    public enum EstadoParticipacaoEnum
    {
    }
}
