using System;
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of the modems configured for races (table ConfigModem).
    /// </summary>
    public class DALConfigModem : DALBase, IDALConfigModem
    {
        public DALConfigModem(IConfigModem configModem)
            : base(configModem, typeof(ConfigModem), "ConfigModem", "ProvaID", "ModemID")
        {
        }

        /// <summary>
        /// The bound configuration's row, found by its key, takes the values of novo, key included.
        /// </summary>
        public void Update(IConfigModem novo)
        {
            Actualizar(entidade, novo);
        }

        public ArrayList GetConfigModemByProvaID(int provaID)
        {
            return Lista("SELECT * FROM ConfigModem WHERE ProvaID = $1 ORDER BY ModemID", provaID);
        }

        public IConfigModem GetConfigModemByModemID(int provaID, int modemID)
        {
            return (IConfigModem)Primeiro("SELECT * FROM ConfigModem WHERE ProvaID = $1 AND ModemID = $2", provaID, modemID);
        }
    }
}
