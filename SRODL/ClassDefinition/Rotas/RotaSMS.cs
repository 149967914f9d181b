using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A vehicle position received by SMS during a stage (also the row of the simulation table).
    /// </summary>
    public class RotaSMS : IRotaSMS
    {
        public int RotaSMSID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
        public DateTime Data { get; set; }
    }
}
