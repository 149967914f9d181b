namespace SRODL.ClassDefinition.Cartoes
{
    /// <summary>
    /// A state that a SIM card can be in.
    /// </summary>
    public interface IEstadoCartaoSIM
    {
        int EstadoCartaoSIMID { get; set; }
        string Status { get; set; }
        string Observacoes { get; set; }
    }
}
