/*
 * Binds DALBase to the GrupoOperador table, keyed by GrupoOperadorID, and fetches one operator
 * group by that key.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Cartoes;
using SRODL.Interfaces.Cartoes;

namespace SRDAL.Cartoes
{
    /// <summary>
    /// Data access of the operator groups (table GrupoOperador).
    /// </summary>
    public class DALGrupoOperador : DALBase, IDALGrupoOperador
    {
        public DALGrupoOperador(IGrupoOperador grupoOperador)
            : base(grupoOperador, typeof(GrupoOperador), "GrupoOperador", "GrupoOperadorID")
        {
        }

        public IGrupoOperador GetGrupoOperadorByID(int ID)
        {
            // Filters on the same key column that the constructor gives the base class, and casts
            // the mapped row to IGrupoOperador.
            return (IGrupoOperador)Primeiro("SELECT * FROM GrupoOperador WHERE GrupoOperadorID = $1", ID);
        }
    }
}
