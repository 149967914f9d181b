using System;

namespace SRODL.ClassDefinition
{
    /// <summary>
    /// An alert received from a vehicle during a race stage, written by the communication side.
    /// </summary>
    public class AlertaRecebido : IAlertaRecebido
    {
        public int AlertaRecebidoID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
    }
}
