/*
 * A safety box record built on DispositivoComunicacao's designation and brand, adding an ID, a
 * password, a unit ID and one flag.
 */
using System;

namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// An in-car safety box.
    /// </summary>
    public class SafetyBox : DispositivoComunicacao, ISafetyBox
    {
        public int SafetyBoxID { get; set; } = Int32.MinValue;
        public string Password { get; set; }
        public string UnitID { get; set; }
        /// <summary>
        /// On a new instance ApagarPosicoes is false, the bool default.
        /// </summary>
        public bool ApagarPosicoes { get; set; }
    }
}
