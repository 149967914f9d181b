using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A modem configured for a race.
    /// </summary>
    public class ConfigModem : IConfigModem
    {
        public int ProvaID { get; set; } = Int32.MinValue;
        public int ModemID { get; set; } = Int32.MinValue;
    }
}
