namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A staff role with its access level.
    /// </summary>
    public interface IFuncao
    {
        int FuncaoID { get; set; }
        string FuncaoDescr { get; set; }
        int NivelAcesso { get; set; }
    }
}
