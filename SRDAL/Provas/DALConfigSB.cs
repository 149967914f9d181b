using System;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of the safety box configurations of races (table ConfigSB).
    /// </summary>
    public class DALConfigSB : DALBase, IDALConfigSB
    {
        public DALConfigSB(IConfigSB configSB)
            : base(configSB, typeof(ConfigSB), "ConfigSB", "ConfigSBID")
        {
        }
    }
}
