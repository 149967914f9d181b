using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A point of a stage's reference route, in position order.
    /// </summary>
    public interface IRota
    {
        int RotaID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
        int Posicao { get; set; }
    }
}
