using System.Collections;

namespace SRDAL
{
    /// <summary>
    /// The four basic jobs of a data access object on the entity it is bound to.
    /// </summary>
    public interface IDALStructure
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
    }
}
