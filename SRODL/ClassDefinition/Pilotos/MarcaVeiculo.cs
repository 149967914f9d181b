/*
 * Implements IMarcaVeiculo as a plain data holder. A new instance has MarcaVeiculoID
 * Int32.MinValue and MarcaValue null until set.
 */
using System;

namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A vehicle make.
    /// </summary>
    public class MarcaVeiculo : IMarcaVeiculo
    {
        public int MarcaVeiculoID { get; set; } = Int32.MinValue;
        public string MarcaValue { get; set; }
    }
}
