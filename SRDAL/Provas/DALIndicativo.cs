/*
 * Gives data access to country dialling codes through the shared base, with a lookup of one code
 * by IndicativoID.
 */
using System;
using SRODL.ClassDefinition.Anexos;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces.Anexos;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of the country dialling codes (table Indicativo).
    /// </summary>
    public class DALIndicativo : DALBase, IDALIndicativo
    {
        public DALIndicativo(IIndicativo indicativo)
            : base(indicativo, typeof(Indicativo), "Indicativo", "IndicativoID")
        {
        }

        /// <summary>
        /// The ID is matched against the IndicativoID key column.
        /// </summary>
        public IIndicativo GetIndicativoByID(int indicativoID)
        {
            return (IIndicativo)Primeiro("SELECT * FROM Indicativo WHERE IndicativoID = $1", indicativoID);
        }
    }
}
