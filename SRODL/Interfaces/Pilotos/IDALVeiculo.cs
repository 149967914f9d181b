/*
 * Declares the vehicle data calls: IBLStructure's four basic jobs without validation, plus the
 * three lookups that IBLVeiculo declares, with identical signatures.
 */
using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Data access for vehicles.
    /// </summary>
    public interface IDALVeiculo
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IVeiculo GetVeiculoByID(int veiculoID);
        ArrayList GetVeiculosNotInProva(int provaID);
        ArrayList GetVeiculosNotInProva(int provaID, int veiculoID);
    }
}
