namespace SRODL.Enums
{
    /// <summary>
    /// Command types: each value is the ID of a fixed row of TipoComando.
    /// </summary>
    public enum TipoComandoEnum
    {
    }
}
