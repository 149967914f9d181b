using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the simulated SMS positions (table RotaSMSSimul, rows of the RotaSMS entity).
    /// </summary>
    public class DALRotaSMSSimul : DALBase, IDALRotaSMSSimul
    {
        public DALRotaSMSSimul(IRotaSMS rota)
            : base(rota, typeof(RotaSMS), "RotaSMSSimul", "RotaSMSID")
        {
        }

        /// <summary>
        /// Each vehicle's latest position among the numRows newest rows, keyed by vehicle ID.
        /// </summary>
        public Dictionary<Int32, IRotaSMS> ObterUltimasPosicoes(int numRows)
        {
            Dictionary<Int32, IRotaSMS> posicoes = new Dictionary<Int32, IRotaSMS>();
            foreach (IRotaSMS rota in Lista("SELECT DISTINCT ON (VeiculoID) * FROM (SELECT * FROM RotaSMSSimul ORDER BY Data DESC NULLS LAST, RotaSMSID DESC LIMIT $1) novas ORDER BY VeiculoID, Data DESC NULLS LAST, RotaSMSID DESC", numRows))
            {
                posicoes.Add(rota.VeiculoID, rota);
            }
            return posicoes;
        }
    }
}
