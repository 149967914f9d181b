/*
 * Declares the participation state business calls over IBLStructure, with the lookup overloaded on
 * EstadoParticipacaoEnum or a plain int ID.
 */
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on EstadoParticipacao.
    /// </summary>
    public interface IBLEstadoParticipacao : IBLStructure
    {
        IEstadoParticipacao EstadoParticipacao { get; set; }
        IEstadoParticipacao GetEstadoParticipacaoByID(EstadoParticipacaoEnum EstadoParticipacaoID);
        IEstadoParticipacao GetEstadoParticipacaoByID(int EstadoParticipacaoID);
    }
}
