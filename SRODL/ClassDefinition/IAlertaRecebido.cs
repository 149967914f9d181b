namespace SRODL.ClassDefinition
{
    /// <summary>
    /// An alert received from a vehicle during a race stage.
    /// </summary>
    public interface IAlertaRecebido
    {
        int AlertaRecebidoID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
        int VeiculoID { get; set; }
    }
}
