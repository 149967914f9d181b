using System.Collections;
using SRODL.ClassDefinition.Cartoes;

namespace SRODL.Interfaces.Cartoes
{
    /// <summary>
    /// Data access of the SIM card states.
    /// </summary>
    public interface IDALEstadoCartao
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IEstadoCartaoSIM GetEstadoCartaoByID(int ID);
    }
}
