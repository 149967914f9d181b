namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A country calling code.
    /// </summary>
    public interface IIndicativo
    {
        int IndicativoID { get; set; }
        string Codigo { get; set; }
        string Pais { get; set; }
    }
}
