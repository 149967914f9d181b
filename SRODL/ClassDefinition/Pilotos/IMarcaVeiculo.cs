namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A vehicle make.
    /// </summary>
    public interface IMarcaVeiculo
    {
        int MarcaVeiculoID { get; set; }
        string MarcaValue { get; set; }
    }
}
