namespace SRODL.ClassDefinition
{
    /// <summary>
    /// Alerta configurado para um veículo (safety box) numa prova.
    /// </summary>
    public interface IAlertasProva
    {
        int ProvaID { get; set; }
        int VeiculoID { get; set; }
        string Valor { get; set; }
    }
}
