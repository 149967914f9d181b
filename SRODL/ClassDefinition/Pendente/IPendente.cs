namespace SRODL.ClassDefinition.Pendente
{
    /// <summary>
    /// An item waiting in one of a race's pending queues (Voz, Dados, Rotas or GPRS).
    /// </summary>
    public interface IPendente
    {
        int PendenteID { get; set; }
        int ProvaID { get; set; }
        string Fila { get; set; }
    }
}
