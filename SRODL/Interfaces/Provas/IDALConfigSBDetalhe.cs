using System.Collections;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on ConfigSBDetalhe that the business layer makes.
    /// </summary>
    public interface IDALConfigSBDetalhe
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
    }
}
