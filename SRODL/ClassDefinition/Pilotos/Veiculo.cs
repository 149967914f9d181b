using System;

namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A vehicle, with its category and make.
    /// </summary>
    public class Veiculo : IVeiculo
    {
        public int VeiculoID { get; set; } = Int32.MinValue;
        public int Categoria { get; set; } = Int32.MinValue;
        public int Marca { get; set; } = Int32.MinValue;
    }
}
