namespace SRODL.Enums
{
    /// <summary>
    /// IDs of the fixed rows of EstadoEtapaProva.
    /// </summary>
    public enum EstadoEtapaProvaEnum
    {
        /// <summary>
        /// The race or stage is under way.
        /// </summary>
        EmCurso = 1
    }
}
