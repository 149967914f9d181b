using SRODL.ClassDefinition.Dispositivos;

namespace SRODL.Interfaces.Dispositivos
{
    /// <summary>
    /// Business layer of the device brands.
    /// </summary>
    public interface IBLMarca : IBLStructure
    {
        IMarca Marca { get; set; }
        IMarca GetMarcaByID(int ID);
    }
}
