/*
 * Implements IOrganizador, which lives in the Provas namespace. A new instance has OrganizadorID
 * Int32.MinValue and Nome null.
 */
using System;
using SRODL.ClassDefinition.Provas;

namespace SRODL.ClassDefinition.Pessoas
{
    /// <summary>
    /// A race organizer.
    /// </summary>
    public class Organizador : IOrganizador
    {
        public int OrganizadorID { get; set; } = Int32.MinValue;
        public string Nome { get; set; }
    }
}
