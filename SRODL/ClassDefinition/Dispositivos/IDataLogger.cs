namespace SRODL.ClassDefinition.Dispositivos
{
    /// <summary>
    /// A data logger.
    /// </summary>
    public interface IDataLogger : IDispositivoComunicacao
    {
        int DataLoggerID { get; set; }
    }
}
