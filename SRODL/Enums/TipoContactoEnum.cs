namespace SRODL.Enums
{
    /// <summary>
    /// Contact kinds: each value is the TipoContactoID of a fixed row of TipoContacto.
    /// </summary>
    public enum TipoContactoEnum
    {
    }
}
