namespace SRODL.ClassDefinition
{
    /// <summary>
    /// Comando incluído numa lista de configurações.
    /// </summary>
    public interface IConfiguracaoComando
    {
        int ListaID { get; set; }
        int ProtocoloID { get; set; }
        int ComandoID { get; set; }
    }
}
