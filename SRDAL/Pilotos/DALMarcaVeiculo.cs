/*
 * Gives data access to vehicle makes through the shared base, with a lookup by MarcaVeiculoID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Pilotos;
using SRODL.Interfaces.Piloto;

namespace SRDAL.Pilotos
{
    /// <summary>
    /// Data access of vehicle makes (table MarcaVeiculo).
    /// </summary>
    public class DALMarcaVeiculo : DALBase, IDALMarcaVeiculo
    {
        public DALMarcaVeiculo(IMarcaVeiculo marcaVeiculo)
            : base(marcaVeiculo, typeof(MarcaVeiculo), "MarcaVeiculo", "MarcaVeiculoID")
        {
        }

        /// <summary>
        /// The parameter named ID is matched against the MarcaVeiculoID column.
        /// </summary>
        public IMarcaVeiculo GetMarcaVeiculoByID(int ID)
        {
            return (IMarcaVeiculo)Primeiro("SELECT * FROM MarcaVeiculo WHERE MarcaVeiculoID = $1", ID);
        }
    }
}
