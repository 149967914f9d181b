namespace SRODL.ClassDefinition.Cartoes
{
    /// <summary>
    /// Which SIM card a device (modem, safety box or data logger) uses for an operator group.
    /// </summary>
    public interface ICartaoGrupo
    {
        int DispositivoID { get; set; }
        int GrupoOperadorID { get; set; }
        int CartaoSIMID { get; set; }
    }
}
