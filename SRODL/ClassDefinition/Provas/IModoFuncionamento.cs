namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A mode of operation.
    /// </summary>
    public interface IModoFuncionamento
    {
        int ModoFuncionamentoID { get; set; }
        string Modo { get; set; }
    }
}
