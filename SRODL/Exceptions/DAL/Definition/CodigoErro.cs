namespace SRODL.Exceptions.DAL.Definition
{
    /// <summary>
    /// The error codes that DBMessage carries: numeric SQLSTATEs, and one fixed code for the rest.
    /// </summary>
    public static class CodigoErro
    {
        /// <summary>
        /// A state that is not numeric, or no state at all (the server could not be reached).
        /// </summary>
        public const int Desconhecido = -1;
        public const int ValorDemasiadoLongo = 22001;
        public const int ValorForaDoLimite = 22003;
        public const int ValorEmFalta = 23502;
        public const int RegistoReferenciado = 23503;
        public const int RegistoDuplicado = 23505;
        public const int RegraVioladaCheck = 23514;
    }
}
