namespace SRODL.ClassDefinition.Protocolos
{
    /// <summary>
    /// Protocolo de comunicação com os dispositivos.
    /// </summary>
    public interface IProtocolo
    {
        int ProtocoloID { get; set; }
        string Designacao { get; set; }
        int Handler { get; set; }
    }
}
