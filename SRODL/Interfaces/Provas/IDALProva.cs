using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on Prova that the business layer makes.
    /// </summary>
    public interface IDALProva
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IProva GetProvaByID(int ProvaID);
        ArrayList GetProvaByEstado(EstadoEtapaProvaEnum estado);
    }
}
