using System;
using System.Collections;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Business access to the alerts set up per race and vehicle.
    /// </summary>
    public interface IBLAlertasProva : IBLStructure
    {
        IAlertasProva AlertasProva { get; set; }
        ArrayList GetAlertasProvaByProvaAndSafetyBox(int ProvaID, int VeiculoID);
        IAlertasProva GetAlertasProvaByID(int ProvaID, int VeiculoID, String Valor);
    }
}
