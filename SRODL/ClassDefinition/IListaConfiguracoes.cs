namespace SRODL.ClassDefinition
{
    /// <summary>
    /// Lista de configurações de um protocolo para um grupo de operador.
    /// </summary>
    public interface IListaConfiguracoes
    {
        int ListaID { get; set; }
        int ProtocoloID { get; set; }
        int GrupoOperadorID { get; set; }
    }
}
