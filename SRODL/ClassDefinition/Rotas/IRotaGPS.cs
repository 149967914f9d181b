/*
 * The contract for one GPS fix, which RotaGPS implements. A fix is tied to a race, stage, vehicle
 * and safety box and to a LogComunicacaoID, and carries a time, position and device readings.
 */
using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A GPS position sent by a vehicle's safety box during a stage.
    /// </summary>
    public interface IRotaGPS
    {
        int RotaGPSID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
        int VeiculoID { get; set; }
        int SafetyBoxID { get; set; }
        int LogComunicacaoID { get; set; }
        DateTime Data { get; set; }
        /// <summary>
        /// Latitude, Longitude and Altitude are doubles. Velocidade, Rumo and Satelites are whole
        /// numbers.
        /// </summary>
        double Latitude { get; set; }
        double Longitude { get; set; }
        int Velocidade { get; set; }
        int Rumo { get; set; }
        double Altitude { get; set; }
        int Satelites { get; set; }
        int Inputs { get; set; }
        int Outputs { get; set; }
        int CustomInput_1 { get; set; }
        int CustomInput_2 { get; set; }
        bool Cobertura { get; set; }
        int Sensores { get; set; }
    }
}
