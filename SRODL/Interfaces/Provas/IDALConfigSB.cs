using System.Collections;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on ConfigSB that the business layer makes.
    /// </summary>
    public interface IDALConfigSB
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
    }
}
