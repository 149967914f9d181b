using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A radar zone of a stage: the range of route positions from PosicaoInicial to PosicaoFinal.
    /// </summary>
    public interface IZonaRadar
    {
        int ZonaRadarID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
        int PosicaoInicial { get; set; }
        int PosicaoFinal { get; set; }
    }
}
