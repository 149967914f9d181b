namespace SRODL.ClassDefinition.Recibos
{
    /// <summary>
    /// A bank.
    /// </summary>
    public interface IBanco
    {
        int BancoID { get; set; }
        string Nome { get; set; }
    }
}
