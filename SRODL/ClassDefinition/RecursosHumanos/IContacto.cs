namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A contact of a person (driver or staff).
    /// </summary>
    public interface IContacto
    {
        int ContactoID { get; set; }
        int PessoaID { get; set; }
        string Valor { get; set; }
    }
}
