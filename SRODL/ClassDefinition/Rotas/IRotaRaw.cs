using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A raw position received from a safety box during a race.
    /// </summary>
    public interface IRotaRaw
    {
        int RotaRawID { get; set; }
        int ProvaID { get; set; }
        int SafetyID { get; set; }
        DateTime Data { get; set; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        int Rumo { get; set; }
        int Sensores { get; set; }
        bool Cobertura { get; set; }
    }
}
