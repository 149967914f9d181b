/*
 * Declares the race modem configuration business calls over IBLStructure.
 */
using System.Collections;
using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on ConfigModem.
    /// </summary>
    public interface IBLConfigModem : IBLStructure
    {
        IConfigModem ConfigModem { get; set; }
        ArrayList GetConfigModemByProvaID(int provaID);
        /// <summary>
        /// Overloads IBLStructure's parameterless Update with a version that takes an IConfigModem.
        /// </summary>
        void Update(IConfigModem novo);
        IConfigModem GetConfigModemByModemID(int provaID, int modemID);
    }
}
