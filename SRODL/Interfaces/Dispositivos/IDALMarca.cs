using System.Collections;
using SRODL.ClassDefinition.Dispositivos;

namespace SRODL.Interfaces.Dispositivos
{
    /// <summary>
    /// Data access of the device brands.
    /// </summary>
    public interface IDALMarca
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IMarca GetMarcaByID(int ID);
    }
}
