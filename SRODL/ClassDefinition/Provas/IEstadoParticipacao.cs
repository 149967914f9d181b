namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A state of a participation in a race.
    /// </summary>
    public interface IEstadoParticipacao
    {
        int EstadoParticipacaoID { get; set; }
        string Estado { get; set; }
    }
}
