using System;
using System.Collections;
using SRODL.ClassDefinition.Pilotos;
using SRODL.Interfaces.Piloto;

namespace SRDAL.Pilotos
{
    /// <summary>
    /// Data access of vehicles (table Veiculo).
    /// </summary>
    public class DALVeiculo : DALBase, IDALVeiculo
    {
        public DALVeiculo(IVeiculo veiculo)
            : base(veiculo, typeof(Veiculo), "Veiculo", "VeiculoID")
        {
        }

        public IVeiculo GetVeiculoByID(int veiculoID)
        {
            return (IVeiculo)Primeiro("SELECT * FROM Veiculo WHERE VeiculoID = $1", veiculoID);
        }

        /// <summary>
        /// The vehicles that no participation of the race uses.
        /// </summary>
        public ArrayList GetVeiculosNotInProva(int provaID)
        {
            return Lista("SELECT * FROM Veiculo v WHERE NOT EXISTS (SELECT 1 FROM ParticipacaoProva pp WHERE pp.ProvaID = $1 AND pp.VeiculoID = v.VeiculoID) ORDER BY v.VeiculoID", provaID);
        }

        /// <summary>
        /// The vehicles that no participation of the race uses, and the vehicle veiculoID.
        /// </summary>
        public ArrayList GetVeiculosNotInProva(int provaID, int veiculoID)
        {
            return Lista("SELECT * FROM Veiculo v WHERE v.VeiculoID = $2 OR NOT EXISTS (SELECT 1 FROM ParticipacaoProva pp WHERE pp.ProvaID = $1 AND pp.VeiculoID = v.VeiculoID) ORDER BY v.VeiculoID", provaID, veiculoID);
        }
    }
}
