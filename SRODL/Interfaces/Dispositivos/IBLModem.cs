/*
 * Declares the modem business calls over IBLStructure. IDALModem declares the same lookups, and
 * its GetArrayDistinctBaudrates has the same return type as GetDistinctBaudrates.
 */
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Dispositivos
{
    /// <summary>
    /// Business layer of the headquarters modems.
    /// </summary>
    public interface IBLModem : IBLStructure
    {
        IModem Modem { get; set; }
        IModem GetModemByIMEI(string imei);
        Dictionary<int, int> GetDistinctBaudrates();
        Dictionary<string, IModem> GetActiveModems();
        IModem GetModemByID(int ModemID);
        ArrayList GetFreeModems(int ProvaID);
        void InsertWithCards(List<ICartaoGrupo> cartoes);
        /// <summary>
        /// Keyed by int, with an IConfigModem as value, unlike the ArrayList lookups beside it.
        /// </summary>
        Dictionary<int, IConfigModem> GetProvaModems(int provaID);
        ArrayList GetModemsNotInProva(int provaID);
        ArrayList GetModemsNotInProva(int provaID, int modemID);
    }
}
