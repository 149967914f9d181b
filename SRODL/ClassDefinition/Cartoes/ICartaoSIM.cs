namespace SRODL.ClassDefinition.Cartoes
{
    /// <summary>
    /// A SIM card: its number, name, pin and state.
    /// </summary>
    public interface ICartaoSIM
    {
        int CartaoSIMID { get; set; }
        string Numero { get; set; }
        string Nome { get; set; }
        bool HasPin { get; set; }
        string Pin { get; set; }
        int EstadoCartaoSIMID { get; set; }
    }
}
