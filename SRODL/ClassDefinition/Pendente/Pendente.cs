using System;

namespace SRODL.ClassDefinition.Pendente
{
    /// <summary>
    /// An item waiting in one of a race's pending queues; Fila names the queue: "Voz", "Dados",
    /// "Rotas" or "GPRS".
    /// </summary>
    public class Pendente : IPendente
    {
        public int PendenteID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public string Fila { get; set; }
    }
}
