/*
 * The contract that Prova implements: an ID, a name, a location and the ID of the race's state.
 */
namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A race.
    /// </summary>
    public interface IProva
    {
        int ProvaID { get; set; }
        string Nome { get; set; }
        string Localizacao { get; set; }
        int EstadoEtapaProvaID { get; set; }
    }
}
