using System;

namespace SRODL.ClassDefinition.Recibos
{
    /// <summary>
    /// A cheque given for a race.
    /// </summary>
    public class Cheque : ICheque
    {
        public int ChequeID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public DateTime Data { get; set; }
    }
}
