/*
 * Reads participation states by key. The EstadoParticipacaoEnum overload casts to int and calls
 * the int overload, so one query serves both.
 */
using System;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of the states of participations (table EstadoParticipacao).
    /// </summary>
    public class DALEstadoParticipacao : DALBase, IDALEstadoParticipacao
    {
        public DALEstadoParticipacao(IEstadoParticipacao estadoParticipacao)
            : base(estadoParticipacao, typeof(EstadoParticipacao), "EstadoParticipacao", "EstadoParticipacaoID")
        {
        }

        public IEstadoParticipacao GetEstadoParticipacaoByID(EstadoParticipacaoEnum EstadoParticipacaoID)
        {
            // The enum member's numeric value is taken as the EstadoParticipacaoID.
            return GetEstadoParticipacaoByID((int)EstadoParticipacaoID);
        }

        public IEstadoParticipacao GetEstadoParticipacaoByID(int EstadoParticipacaoID)
        {
            return (IEstadoParticipacao)Primeiro("SELECT * FROM EstadoParticipacao WHERE EstadoParticipacaoID = $1", EstadoParticipacaoID);
        }
    }
}
