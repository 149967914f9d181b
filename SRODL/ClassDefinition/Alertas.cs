using System;

namespace SRODL.ClassDefinition
{
    /// <summary>
    /// Definição de um alerta de um protocolo, identificado pelo seu valor.
    /// </summary>
    public class Alertas : IAlertas
    {
        public int ProtocoloID { get; set; } = Int32.MinValue;
        public string Valor { get; set; }
    }
}
