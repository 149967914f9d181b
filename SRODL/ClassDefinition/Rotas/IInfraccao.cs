using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// An infringement committed by a vehicle in a radar zone of a stage.
    /// </summary>
    public interface IInfraccao
    {
        int InfraccaoID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
        int VeiculoID { get; set; }
        int TipoInfraccaoID { get; set; }
        int ZonaRadarID { get; set; }
    }
}
