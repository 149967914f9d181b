using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A point of a stage's reference route, in position order.
    /// </summary>
    public class Rota : IRota
    {
        public int RotaID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
        public int Posicao { get; set; } = Int32.MinValue;
    }
}
