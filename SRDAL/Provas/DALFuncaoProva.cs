using System;
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of the staff roles of races (table FuncaoProva).
    /// </summary>
    public class DALFuncaoProva : DALBase, IDALFuncaoProva
    {
        public DALFuncaoProva(IFuncaoProva funcaoProva)
            : base(funcaoProva, typeof(FuncaoProva), "FuncaoProva", "FuncaoProvaID")
        {
        }

        public ArrayList GetFuncaoProvaByProvaID(int provaID)
        {
            return Lista("SELECT * FROM FuncaoProva WHERE ProvaID = $1 ORDER BY FuncaoProvaID", provaID);
        }
    }
}
