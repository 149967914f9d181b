using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on EstadoEtapaProva that the business layer makes.
    /// </summary>
    public interface IDALEstadoEtapaProva
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IEstadoEtapaProva GetEstadoEtapaProvaByID(EstadoEtapaProvaEnum estadoEtapaProvaID);
        IEstadoEtapaProva GetEstadoEtapaProvaByID(int estadoEtapaProvaID);
    }
}
