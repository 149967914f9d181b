namespace SRODL.ClassDefinition.Recibos
{
    /// <summary>
    /// A deposit of a participation (race and vehicle), paid with a cheque.
    /// </summary>
    public interface ICaucao
    {
        int CaucaoID { get; set; }
        int ProvaID { get; set; }
        int VeiculoID { get; set; }
        int ChequeID { get; set; }
    }
}
