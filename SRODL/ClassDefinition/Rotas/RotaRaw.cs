using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A raw position received from a safety box during a race.
    /// </summary>
    public class RotaRaw : IRotaRaw
    {
        public int RotaRawID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int SafetyID { get; set; } = Int32.MinValue;
        public DateTime Data { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int Rumo { get; set; }
        public int Sensores { get; set; }
        public bool Cobertura { get; set; }
    }
}
