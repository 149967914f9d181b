using System;

namespace SRODL.ClassDefinition.Cartoes
{
    /// <summary>
    /// An operator group: a description and its message centre (SMSC).
    /// </summary>
    public class GrupoOperador : IGrupoOperador
    {
        public int GrupoOperadorID { get; set; } = Int32.MinValue;
        public string Description { get; set; }
        public string Smsc { get; set; }
    }
}
