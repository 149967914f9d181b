namespace SRODL.ClassDefinition
{
    /// <summary>
    /// Parâmetro de um comando incluído numa lista de configurações.
    /// </summary>
    public interface IConfiguracaoParametro
    {
        int ListaID { get; set; }
        int ComandoID { get; set; }
        int ProtocoloID { get; set; }
        int ParametroID { get; set; }
    }
}
