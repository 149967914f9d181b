namespace SRODL.ClassDefinition.Logs
{
    /// <summary>
    /// One record of the communication log of a race stage.
    /// </summary>
    public interface ILogComunicacao
    {
        int LogComunicacaoID { get; set; }
        int ProvaID { get; set; }
        int EtapaID { get; set; }
        int VeiculoID { get; set; }
        int ComandoID { get; set; }
        bool Sucesso { get; set; }
    }
}
