using System;

namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// A data logger.
    /// </summary>
    public class DataLogger : DispositivoComunicacao, IDataLogger
    {
        public int DataLoggerID { get; set; } = Int32.MinValue;
    }
}
