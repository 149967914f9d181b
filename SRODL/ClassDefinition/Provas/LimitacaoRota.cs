using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A route limit of a vehicle in a race stage.
    /// </summary>
    public class LimitacaoRota : ILimitacaoRota
    {
        public int LimitacaoRotaID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
    }
}
