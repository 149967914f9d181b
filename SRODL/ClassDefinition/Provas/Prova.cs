/*
 * Implements IProva as a plain data holder. Both int properties start at Int32.MinValue, and Nome
 * and Localizacao start at null.
 */
using System;

namespace SRODL.ClassDefinition.Provas
{
    /// <summary>
    /// A race.
    /// </summary>
    public class Prova : IProva
    {
        public int ProvaID { get; set; } = Int32.MinValue;
        public string Nome { get; set; }
        public string Localizacao { get; set; }
        public int EstadoEtapaProvaID { get; set; } = Int32.MinValue;
    }
}
