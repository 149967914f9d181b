using System;

namespace SRODL.ClassDefinition.Protocolos
{
    /// <summary>
    /// Parâmetro de um comando de um protocolo.
    /// </summary>
    public class Parametro : IParametro
    {
        public int ParametroID { get; set; } = Int32.MinValue;
        public int ProtocoloID { get; set; } = Int32.MinValue;
        public int ComandoID { get; set; } = Int32.MinValue;
        public string Nome { get; set; }
        public int TipoDados { get; set; } = Int32.MinValue;
    }
}
