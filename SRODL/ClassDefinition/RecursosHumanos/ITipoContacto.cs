namespace SRODL.ClassDefinition.RecursosHumanos
{
    /// <summary>
    /// A kind of contact (phone, e-mail, ...).
    /// </summary>
    public interface ITipoContacto
    {
        int TipoContactoID { get; set; }
        string Designacao { get; set; }
    }
}
