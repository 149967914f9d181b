using System;

namespace SRODL.ClassDefinition.Recibos
{
    /// <summary>
    /// A deposit of a participation (race and vehicle), paid with a cheque.
    /// </summary>
    public class Caucao : ICaucao
    {
        public int CaucaoID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
        public int ChequeID { get; set; } = Int32.MinValue;
    }
}
