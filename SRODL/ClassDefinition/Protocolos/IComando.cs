namespace SRODL.ClassDefinition.Protocolos
{
    /// <summary>
    /// Comando de um protocolo de comunicação.
    /// </summary>
    public interface IComando
    {
        int ComandoID { get; set; }
        int ProtocoloID { get; set; }
        string Designacao { get; set; }
        string CommandSTR { get; set; }
        int TipoComando { get; set; }
    }
}
