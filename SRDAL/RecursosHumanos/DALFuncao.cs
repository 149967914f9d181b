/*
 * Reads a staff role by ID through the shared base, which this constructor binds to the Funcao
 * table with key column FuncaoID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;
using SRODL.Interfaces.RecursosHumanos;

namespace SRDAL.RecursosHumanos
{
    /// <summary>
    /// Data access of staff roles (table Funcao).
    /// </summary>
    public class DALFuncao : DALBase, IDALFuncao
    {
        public DALFuncao(IFuncao funcao)
            : base(funcao, typeof(Funcao), "Funcao", "FuncaoID")
        {
        }

        public IFuncao GetFuncaoByID(int FuncaoID)
        {
            // FuncaoID is bound as parameter $1 rather than written into the SQL text.
            return (IFuncao)Primeiro("SELECT * FROM Funcao WHERE FuncaoID = $1", FuncaoID);
        }
    }
}
