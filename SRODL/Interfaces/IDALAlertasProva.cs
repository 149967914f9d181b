using System;
using System.Collections;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Data access to the alerts set up per race and vehicle.
    /// </summary>
    public interface IDALAlertasProva
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetAlertasProvaByProvaAndSafetyBox(int ProvaID, int VeiculoID);
        IAlertasProva GetAlertasProvaByID(int ProvaID, int VeiculoID, String Valor);
    }
}
