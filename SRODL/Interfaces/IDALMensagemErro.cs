namespace SRODL.Interfaces
{
    /// <summary>
    /// Turns a data layer error code into a text in the connection's language.
    /// </summary>
    public interface IDALMensagemErro
    {
        string ObterDescricaoErro(int erroCode, string nacionality);
    }
}
