using System;

namespace SRODL.ClassDefinition
{
    /// <summary>
    /// Alerta configurado para um veículo (safety box) numa prova.
    /// </summary>
    public class AlertasProva : IAlertasProva
    {
        public int ProvaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
        public string Valor { get; set; }
    }
}
