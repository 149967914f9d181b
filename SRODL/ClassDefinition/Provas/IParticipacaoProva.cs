namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A vehicle's participation in a race, with its driver and devices.
    /// </summary>
    public interface IParticipacaoProva
    {
        int ProvaID { get; set; }
        int VeiculoID { get; set; }
        int PilotoID { get; set; }
        int SafetyBoxID { get; set; }
        int DataLoggerID { get; set; }
        int EstadoParticipacaoID { get; set; }
    }
}
