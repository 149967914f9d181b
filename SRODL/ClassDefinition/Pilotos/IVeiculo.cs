namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A vehicle, with its category and make.
    /// </summary>
    public interface IVeiculo
    {
        int VeiculoID { get; set; }
        int Categoria { get; set; }
        int Marca { get; set; }
    }
}
