using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Data access for vehicle makes.
    /// </summary>
    public interface IDALMarcaVeiculo
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IMarcaVeiculo GetMarcaVeiculoByID(int ID);
    }
}
