/*
 * Binds DALBase to the Marca table, keyed by MarcaID, and fetches one brand by that key.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.Interfaces.Dispositivos;

namespace SRDAL.Dispositivos
{
    /// <summary>
    /// Data access of the device brands (table Marca).
    /// </summary>
    public class DALMarca : DALBase, IDALMarca
    {
        public DALMarca(IMarca marca)
            : base(marca, typeof(Marca), "Marca", "MarcaID")
        {
        }

        public IMarca GetMarcaByID(int ID)
        {
            // The mapped row is cast to IMarca, the same interface the constructor accepts.
            return (IMarca)Primeiro("SELECT * FROM Marca WHERE MarcaID = $1", ID);
        }
    }
}
