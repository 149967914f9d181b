namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A member of staff.
    /// </summary>
    public interface IFuncionario : IPessoa
    {
        int FuncionarioID { get; set; }
    }
}
