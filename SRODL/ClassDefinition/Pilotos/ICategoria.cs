namespace SRODL.ClassDefinition.Pilotos
{
    /// <summary>
    /// A vehicle category.
    /// </summary>
    public interface ICategoria
    {
        int CategoriaID { get; set; }
        string Descricao { get; set; }
    }
}
