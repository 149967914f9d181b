using System;

namespace SRODL.ClassDefinition.Anomalias
{
    /// <summary>
    /// A stop incident in a race stage.
    /// </summary>
    public class AnomaliaParagem : IAnomaliaParagem
    {
        public int AnomaliaParagemID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
    }
}
