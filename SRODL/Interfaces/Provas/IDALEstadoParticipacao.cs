using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on EstadoParticipacao that the business layer makes.
    /// </summary>
    public interface IDALEstadoParticipacao
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IEstadoParticipacao GetEstadoParticipacaoByID(EstadoParticipacaoEnum EstadoParticipacaoID);
        IEstadoParticipacao GetEstadoParticipacaoByID(int EstadoParticipacaoID);
    }
}
