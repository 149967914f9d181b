using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A vehicle's participation in a race, with its driver and devices.
    /// </summary>
    public class ParticipacaoProva : IParticipacaoProva
    {
        public int ProvaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
        public int PilotoID { get; set; } = Int32.MinValue;
        public int SafetyBoxID { get; set; } = Int32.MinValue;
        public int DataLoggerID { get; set; } = Int32.MinValue;
        public int EstadoParticipacaoID { get; set; } = Int32.MinValue;
    }
}
