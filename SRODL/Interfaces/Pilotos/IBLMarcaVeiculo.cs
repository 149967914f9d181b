using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Business operations on vehicle makes.
    /// </summary>
    public interface IBLMarcaVeiculo : IBLStructure
    {
        IMarcaVeiculo MarcaVeiculo { get; set; }
        IMarcaVeiculo GetMarcaVeiculoByID(int ID);
    }
}
