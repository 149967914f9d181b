namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A route limit of a vehicle in a race stage.
    /// </summary>
    public interface ILimitacaoRota
    {
        int LimitacaoRotaID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
        int VeiculoID { get; set; }
    }
}
