/*
 * Implements IBanco as a plain data holder. A new instance has BancoID Int32.MinValue and Nome
 * null.
 */
using System;

namespace SRODL.ClassDefinition.Recibos
{
    /// <summary>
    /// A bank.
    /// </summary>
    public class Banco : IBanco
    {
        public int BancoID { get; set; } = Int32.MinValue;
        public string Nome { get; set; }
    }
}
