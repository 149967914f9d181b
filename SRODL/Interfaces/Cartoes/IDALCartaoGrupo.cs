using System.Collections;
using SRODL.ClassDefinition.Cartoes;

namespace SRODL.Interfaces.Cartoes
{
    /// <summary>
    /// Data access of the links between a device, an operator group and a SIM card.
    /// </summary>
    public interface IDALCartaoGrupo
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ICartaoGrupo GetCartaoGrupoByIDAndGrupo(int dispositivoID, int grupoID);
        ArrayList GetCartaoGrupoByID(int dispositivoID);
    }
}
