using System.Collections;
using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on ConfigModem that the business layer makes.
    /// </summary>
    public interface IDALConfigModem
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetConfigModemByProvaID(int provaID);
        void Update(IConfigModem novo);
        IConfigModem GetConfigModemByModemID(int provaID, int modemID);
    }
}
