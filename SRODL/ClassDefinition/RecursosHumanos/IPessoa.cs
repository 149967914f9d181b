namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A person: what drivers and staff have in common.
    /// </summary>
    public interface IPessoa
    {
        string Nome { get; set; }
    }
}
