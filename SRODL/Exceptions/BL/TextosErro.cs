/*
 * Maps the CodigoErro numeric SQLSTATEs to message pairs, with Portuguese at index 0 and English
 * at index 1. Geral holds a generic pair in the same order.
 */
using System.Collections.Generic;
using SRODL.Exceptions.DAL.Definition;

namespace SRODL.Exceptions.BL
{
    /// <summary>
    /// The texts of the DBException that the business layer throws, in Portuguese and English,
    /// by error code.
    /// </summary>
    public static class TextosErro
    {
        /// <summary>
        /// Keys are CodigoErro constants, and each value is a two-element array. For example, key
        /// 23505 gives the duplicate-record pair. CodigoErro.Desconhecido (-1) has no entry, so
        /// indexing with it throws KeyNotFoundException, and TryGetValue returns false. Readonly
        /// fixes only the reference; entries can still be added or removed.
        /// </summary>
        public static readonly Dictionary<int, string[]> Textos = new Dictionary<int, string[]>
        {
            { CodigoErro.ValorDemasiadoLongo, new string[] { "Um dos valores é demasiado longo.", "One of the values is too long." } },
            { CodigoErro.ValorForaDoLimite, new string[] { "Um dos valores está fora dos limites.", "One of the values is out of range." } },
            { CodigoErro.ValorEmFalta, new string[] { "Falta preencher um valor obrigatório.", "A required value is missing." } },
            { CodigoErro.RegistoReferenciado, new string[] { "O registo está a ser usado noutro registo, ou o registo a que se refere não existe.", "The record is still in use by another record, or the record it refers to does not exist." } },
            { CodigoErro.RegistoDuplicado, new string[] { "Já existe um registo com estes dados.", "A record with these values already exists." } },
            { CodigoErro.RegraVioladaCheck, new string[] { "Um dos valores não cumpre as regras.", "One of the values breaks a rule." } }
        };

        /// <summary>
        /// Uses the same order as the pairs in Textos: index 0 is Portuguese and index 1 is
        /// English.
        /// </summary>
        public static readonly string[] Geral = new string[] { "Ocorreu um erro na base de dados.", "A database error occurred." };
    }
}
