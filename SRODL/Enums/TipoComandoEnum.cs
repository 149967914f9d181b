namespace SRODL.Enums
{
    /// <summary>
    /// Tipos de comando: each value is the ID of a fixed row of TipoComando. The data layer's own
    /// queries name no type, so no row is fixed yet.
    /// </summary>
    public enum TipoComandoEnum
    {
    }
}
