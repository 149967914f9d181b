using System;
using System.Collections;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Business access to the alert definitions of the protocols.
    /// </summary>
    public interface IBLAlertas : IBLStructure
    {
        IAlertas Alertas { get; set; }
        ArrayList GetAlertasByProtocoloID(int ProtocoloID);
        IAlertas GetAlertasByID(int ProtocoloID, String Valor);
    }
}
