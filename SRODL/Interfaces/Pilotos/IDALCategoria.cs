using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Data access for vehicle categories.
    /// </summary>
    public interface IDALCategoria
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ICategoria GetCategoriaByID(int categoriaID);
    }
}
