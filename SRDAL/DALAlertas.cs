/*
 * Binds DALBase to the Alertas table with the two-column key ProtocoloID plus Valor, and offers
 * two reads: all alerts of a protocol, or one alert by its full key.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition;
using SRODL.Interfaces;

namespace SRDAL
{
    /// <summary>
    /// Data access of the alert definitions of the protocols (table Alertas).
    /// </summary>
    public class DALAlertas : DALBase, IDALAlertas
    {
        public DALAlertas(IAlertas alerta)
            : base(alerta, typeof(Alertas), "Alertas", "ProtocoloID", "Valor")
        {
        }

        public ArrayList GetAlertasByProtocoloID(int ProtocoloID)
        {
            // Ordering by Valor, the second key column, gives a protocol's alerts a stable order.
            return Lista("SELECT * FROM Alertas WHERE ProtocoloID = $1 ORDER BY Valor", ProtocoloID);
        }

        public IAlertas GetAlertasByID(int ProtocoloID, String Valor)
        {
            return (IAlertas)Primeiro("SELECT * FROM Alertas WHERE ProtocoloID = $1 AND Valor = $2", ProtocoloID, Valor);
        }
    }
}
