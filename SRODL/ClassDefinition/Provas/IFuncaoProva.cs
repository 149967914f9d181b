namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A function held in a race.
    /// </summary>
    public interface IFuncaoProva
    {
        int FuncaoProvaID { get; set; }
        int ProvaID { get; set; }
    }
}
