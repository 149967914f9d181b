/*
 * Checks that MensagemErro turns a database error code into text in the language asked for, PT or
 * EN, and that codes it has no text for, such as 99999 or -1, fall back to a general
 * database-error text in that language.
 */
using SafetyRally.Logger;
using SRDAL.Utils;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// The texts that a database error code becomes.
    /// </summary>
    public class ErroTests
    {
        [Fact]
        public void ObterDescricaoErro_EscolheALinguaEOTextoGeral()
        {
            MensagemErro mensagens = new MensagemErro(SRLogManager.GetCommonLogger());

            Assert.Equal("Já existe um registo com estes dados.", mensagens.ObterDescricaoErro(23505, "PT"));
            Assert.Equal("A record with these values already exists.", mensagens.ObterDescricaoErro(23505, "EN"));
            Assert.Equal("A database error occurred.", mensagens.ObterDescricaoErro(99999, "EN"));
            Assert.Equal("Ocorreu um erro na base de dados.", mensagens.ObterDescricaoErro(-1, "PT"));
        }
    }
}
