/*
 * Binds DALBase to the EstadoCartaoSIM table, keyed by EstadoCartaoSIMID, and fetches one state by
 * that key.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Cartoes;
using SRODL.Interfaces.Cartoes;

namespace SRDAL.Cartoes
{
    /// <summary>
    /// Data access of the SIM card states (table EstadoCartaoSIM).
    /// </summary>
    public class DALEstadoCartao : DALBase, IDALEstadoCartao
    {
        public DALEstadoCartao(IEstadoCartaoSIM estadoCartao)
            : base(estadoCartao, typeof(EstadoCartaoSIM), "EstadoCartaoSIM", "EstadoCartaoSIMID")
        {
        }

        public IEstadoCartaoSIM GetEstadoCartaoByID(int ID)
        {
            // Filters on the same key column that the constructor gives the base class, and casts
            // the mapped row to IEstadoCartaoSIM.
            return (IEstadoCartaoSIM)Primeiro("SELECT * FROM EstadoCartaoSIM WHERE EstadoCartaoSIMID = $1", ID);
        }
    }
}
