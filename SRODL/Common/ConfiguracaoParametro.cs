using System;
using SRODL.ClassDefinition;

namespace SRODL.Common
{
    /// <summary>
    /// Parâmetro de um comando incluído numa lista de configurações.
    /// </summary>
    public class ConfiguracaoParametro : IConfiguracaoParametro
    {
        public int ListaID { get; set; } = Int32.MinValue;
        public int ComandoID { get; set; } = Int32.MinValue;
        public int ProtocoloID { get; set; } = Int32.MinValue;
        public int ParametroID { get; set; } = Int32.MinValue;
    }
}
