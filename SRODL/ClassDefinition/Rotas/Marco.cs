using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A checkpoint of a stage's route.
    /// </summary>
    public class Marco : IMarco
    {
        public int MarcoID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
    }
}
