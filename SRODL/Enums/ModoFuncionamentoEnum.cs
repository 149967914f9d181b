namespace SRODL.Enums
{
    /// <summary>
    /// IDs of the fixed rows of ModoFuncionamento.
    /// </summary>
    public enum ModoFuncionamentoEnum
    {
    }
}
