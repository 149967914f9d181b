namespace SRODL.Interfaces
{
    /// <summary>
    /// Business structure for reports.
    /// </summary>
    public interface IBLReport : IBLStructure
    {
    }
}
