/*
 * Declares the read-write EquipaID, Empresa and Nome that Equipa implements.
 */
namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A team.
    /// </summary>
    public interface IEquipa
    {
        int EquipaID { get; set; }
        string Empresa { get; set; }
        string Nome { get; set; }
    }
}
