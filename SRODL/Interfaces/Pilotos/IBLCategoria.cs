using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Business operations on vehicle categories.
    /// </summary>
    public interface IBLCategoria : IBLStructure
    {
        ICategoria Categoria { get; set; }
        ICategoria GetCategoriaByID(int categoriaID);
    }
}
