using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on Etapa that the business layer makes.
    /// </summary>
    public interface IDALEtapa
    {
        ArrayList GetEtapasByProvaID(int ProvaID);
        ArrayList GetEtapasByProvaIDAndEstado(int ProvaID, EstadoEtapaProvaEnum estado);
        IEtapa GetEtapaVirtual(int ProvaID);
        IEtapa GetEtapaByID(int provaID, int etapaID);
    }
}
