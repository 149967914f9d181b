/*
 * A modem record that adds its own fields to the designation and brand it inherits from
 * DispositivoComunicacao.
 */
using System;

namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// A headquarters modem.
    /// </summary>
    public class Modem : DispositivoComunicacao, IModem
    {
        public int ModemID { get; set; } = Int32.MinValue;
        public string IMEI { get; set; }
        public string Baudrate { get; set; }
        /// <summary>
        /// Like ModemID, Handler starts at Int32.MinValue instead of zero.
        /// </summary>
        public int Handler { get; set; } = Int32.MinValue;
    }
}
