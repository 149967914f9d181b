/*
 * Extends IPessoa with PilotoID, so implementers also carry IPessoa's Nome.
 */
using SRODL.ClassDefinition.RecursosHumanos;

namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A driver.
    /// </summary>
    public interface IPiloto : IPessoa
    {
        int PilotoID { get; set; }
    }
}
