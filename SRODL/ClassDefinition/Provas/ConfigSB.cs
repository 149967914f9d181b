using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A safety box configuration of a race.
    /// </summary>
    public class ConfigSB : IConfigSB
    {
        public int ConfigSBID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
    }
}
