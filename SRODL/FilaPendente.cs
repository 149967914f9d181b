namespace SRODL
{
    /// <summary>
    /// The names of a race's pending queues: the values of Pendente.Fila.
    /// </summary>
    public static class FilaPendente
    {
        public const string Voz = "Voz";
        public const string Dados = "Dados";
        public const string Rotas = "Rotas";
        public const string GPRS = "GPRS";
    }
}
