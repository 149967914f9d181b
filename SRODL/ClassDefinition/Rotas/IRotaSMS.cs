using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A vehicle position received by SMS during a stage (also the row of the simulation table).
    /// </summary>
    public interface IRotaSMS
    {
        int RotaSMSID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
        int VeiculoID { get; set; }
        DateTime Data { get; set; }
    }
}
