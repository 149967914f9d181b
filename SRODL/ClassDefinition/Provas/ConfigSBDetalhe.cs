using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A detail line of a safety box configuration.
    /// </summary>
    public class ConfigSBDetalhe : IConfigSBDetalhe
    {
        public int ConfigSBDetalheID { get; set; } = Int32.MinValue;
        public int ConfigSBID { get; set; } = Int32.MinValue;
    }
}
