using System;
using SRODL.ClassDefinition;

namespace SRODL.Common
{
    /// <summary>
    /// Comando incluído numa lista de configurações.
    /// </summary>
    public class ConfiguracaoComando : IConfiguracaoComando
    {
        public int ListaID { get; set; } = Int32.MinValue;
        public int ProtocoloID { get; set; } = Int32.MinValue;
        public int ComandoID { get; set; } = Int32.MinValue;
    }
}
