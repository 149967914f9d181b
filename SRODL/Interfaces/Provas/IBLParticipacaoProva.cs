/*
 * Business contract for ParticipacaoProva on top of IBLStructure, whose lookups and
 * Update(IParticipacaoProva) match IDALParticipacaoProva signature for signature. Every lookup
 * takes a prova ID first. The list results are untyped ArrayLists, so callers cast each element,
 * while the vehicle lookup returns a single object.
 */
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on ParticipacaoProva.
    /// </summary>
    public interface IBLParticipacaoProva : IBLStructure
    {
        IParticipacaoProva ParticipacaoProva { get; set; }
        ArrayList GetParticipacaoProvaByProvaID(int provaID);
        ArrayList GetParticipacaoProvaByEstadoParticipacao(int provaID, EstadoParticipacaoEnum estadoID);
        IParticipacaoProva GetParticipacaoProvaByVeiculoID(int provaID, int veiculoID);
        void Update(IParticipacaoProva nova);
        ArrayList GetParticipacaoProvaWithoutCaucao(int ProvaID);
        ArrayList GetParticipacaoProvaWithoutCaucao(int ProvaID, int veiculoID);
        ArrayList GetParticipacaoProvaWithInfraccoes(int ProvaID, int EtapaID, int ZonaRadarID);
    }
}
