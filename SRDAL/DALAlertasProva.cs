/*
 * Binds DALBase to AlertasProva with the three-column key ProvaID, VeiculoID and Valor; one read
 * lists a race vehicle's alerts, and the other fetches one alert by the whole key.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition;
using SRODL.Interfaces;

namespace SRDAL
{
    /// <summary>
    /// Data access of the alerts set up per race and vehicle (table AlertasProva).
    /// </summary>
    public class DALAlertasProva : DALBase, IDALAlertasProva
    {
        public DALAlertasProva(IAlertasProva alertaProva)
            : base(alertaProva, typeof(AlertasProva), "AlertasProva", "ProvaID", "VeiculoID", "Valor")
        {
        }

        /// <summary>
        /// Despite its name, the second argument filters the VeiculoID column; results are ordered
        /// by Valor.
        /// </summary>
        public ArrayList GetAlertasProvaByProvaAndSafetyBox(int ProvaID, int VeiculoID)
        {
            return Lista("SELECT * FROM AlertasProva WHERE ProvaID = $1 AND VeiculoID = $2 ORDER BY Valor", ProvaID, VeiculoID);
        }

        public IAlertasProva GetAlertasProvaByID(int ProvaID, int VeiculoID, String Valor)
        {
            // All three key parts pick the row, in the same order as the base constructor lists
            // them.
            return (IAlertasProva)Primeiro("SELECT * FROM AlertasProva WHERE ProvaID = $1 AND VeiculoID = $2 AND Valor = $3", ProvaID, VeiculoID, Valor);
        }
    }
}
