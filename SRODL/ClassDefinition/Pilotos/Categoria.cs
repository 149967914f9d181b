/*
 * Implements ICategoria as a plain data holder. A new instance has CategoriaID Int32.MinValue and
 * Descricao null.
 */
using System;

namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A vehicle category.
    /// </summary>
    public class Categoria : ICategoria
    {
        public int CategoriaID { get; set; } = Int32.MinValue;
        public string Descricao { get; set; }
    }
}
