using System.Collections;
using SRODL.ClassDefinition.Cartoes;

namespace SRODL.Interfaces.Cartoes
{
    /// <summary>
    /// Business layer of the links between a device, an operator group and a SIM card.
    /// </summary>
    public interface IBLCartaoGrupo : IBLStructure
    {
        ICartaoGrupo CartaoGrupo { get; set; }
        ICartaoGrupo GetCartaoGrupoByIDAndGrupo(int dispositivoID, int grupoID);
        ArrayList GetCartaoGrupoByID(int dispositivoID);
    }
}
