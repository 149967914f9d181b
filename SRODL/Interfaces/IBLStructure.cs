using System.Collections;

namespace SRODL.Interfaces
{
    /// <summary>
    /// What every business class offers: validation and the four basic database jobs.
    /// </summary>
    public interface IBLStructure
    {
        bool IsValid { get; }
        bool Validate();
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
    }
}
