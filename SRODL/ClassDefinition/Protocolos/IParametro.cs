namespace SRODL.ClassDefinition.Protocolos
{
    /// <summary>
    /// Parâmetro de um comando de um protocolo.
    /// </summary>
    public interface IParametro
    {
        int ParametroID { get; set; }
        int ProtocoloID { get; set; }
        int ComandoID { get; set; }
        string Nome { get; set; }
        int TipoDados { get; set; }
    }
}
