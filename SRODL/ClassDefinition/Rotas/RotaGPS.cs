/*
 * Implements IRotaGPS with auto-properties; each instance holds one GPS fix. It links the race,
 * stage, vehicle and safety box IDs with the LogComunicacaoID.
 */
using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A GPS position sent by a vehicle's safety box during a stage.
    /// </summary>
    public class RotaGPS : IRotaGPS
    {
        /// <summary>
        /// Only the six ID properties get the Int32.MinValue default. The readings below keep the
        /// C# defaults: 0, 0.0, false, or DateTime.MinValue for Data.
        /// </summary>
        public int RotaGPSID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
        public int SafetyBoxID { get; set; } = Int32.MinValue;
        public int LogComunicacaoID { get; set; } = Int32.MinValue;
        public DateTime Data { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int Velocidade { get; set; }
        public int Rumo { get; set; }
        public double Altitude { get; set; }
        public int Satelites { get; set; }
        public int Inputs { get; set; }
        public int Outputs { get; set; }
        public int CustomInput_1 { get; set; }
        public int CustomInput_2 { get; set; }
        /// <summary>
        /// Defaults to false until it is set.
        /// </summary>
        public bool Cobertura { get; set; }
        public int Sensores { get; set; }
    }
}
