/*
 * Declares the vehicle business calls over IBLStructure, matched signature for signature by
 * IDALVeiculo's lookups.
 */
using System.Collections;
using SRODL.ClassDefinition.Pilotos;

namespace SRODL.Interfaces.Piloto
{
    /// <summary>
    /// Business operations on vehicles.
    /// </summary>
    public interface IBLVeiculo : IBLStructure
    {
        IVeiculo Veiculo { get; set; }
        IVeiculo GetVeiculoByID(int veiculoID);
        ArrayList GetVeiculosNotInProva(int provaID);
        /// <summary>
        /// Overload that adds one vehicle ID to the race ID.
        /// </summary>
        ArrayList GetVeiculosNotInProva(int provaID, int veiculoID);
    }
}
