namespace SRODL.ClassDefinition.Protocolos
{
    /// <summary>
    /// Tipo de comando de um protocolo.
    /// </summary>
    public interface ITipoComando
    {
        int TipoComandoID { get; set; }
        string Designacao { get; set; }
    }
}
