using System;
using System.Collections;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Data access to the alert definitions of the protocols.
    /// </summary>
    public interface IDALAlertas
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetAlertasByProtocoloID(int ProtocoloID);
        IAlertas GetAlertasByID(int ProtocoloID, String Valor);
    }
}
