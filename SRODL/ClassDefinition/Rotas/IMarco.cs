using System;

namespace SRODL.ClassDefinition.Rotas
{
    /// <summary>
    /// A checkpoint of a stage's route.
    /// </summary>
    public interface IMarco
    {
        int MarcoID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
    }
}
