namespace SRODL.ClassDefinition
{
    /// <summary>
    /// Definição de um alerta de um protocolo, identificado pelo seu valor.
    /// </summary>
    public interface IAlertas
    {
        int ProtocoloID { get; set; }
        string Valor { get; set; }
    }
}
