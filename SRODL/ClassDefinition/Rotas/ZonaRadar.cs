using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A radar zone of a stage: the range of route positions from PosicaoInicial to PosicaoFinal.
    /// </summary>
    public class ZonaRadar : IZonaRadar
    {
        public int ZonaRadarID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
        public int PosicaoInicial { get; set; } = Int32.MinValue;
        public int PosicaoFinal { get; set; } = Int32.MinValue;
    }
}
