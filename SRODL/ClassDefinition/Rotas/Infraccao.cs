using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// An infringement committed by a vehicle in a radar zone of a stage.
    /// </summary>
    public class Infraccao : IInfraccao
    {
        public int InfraccaoID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
        public int TipoInfraccaoID { get; set; } = Int32.MinValue;
        public int ZonaRadarID { get; set; } = Int32.MinValue;
    }
}
