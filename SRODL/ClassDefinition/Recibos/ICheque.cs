using System;

namespace SRODL.ClassDefinition.Recibos
{
    /// <summary>
    /// A cheque given for a race.
    /// </summary>
    public interface ICheque
    {
        int ChequeID { get; set; }
        int ProvaID { get; set; }
        DateTime Data { get; set; }
    }
}
