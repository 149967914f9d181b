/*
 * Data access contract for ParticipacaoProva. Insert, Delete and the first Update take no record,
 * unlike the Update overload that receives an IParticipacaoProva. The lookups after GetAllObjects
 * all take a prova ID, and IBLParticipacaoProva declares each of them with the same signature.
 */
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on ParticipacaoProva that the business layer makes.
    /// </summary>
    public interface IDALParticipacaoProva
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetParticipacaoProvaByProvaID(int provaID);
        ArrayList GetParticipacaoProvaByEstadoParticipacao(int provaID, EstadoParticipacaoEnum estadoID);
        IParticipacaoProva GetParticipacaoProvaByVeiculoID(int provaID, int veiculoID);
        void Update(IParticipacaoProva nova);
        ArrayList GetParticipacaoProvaWithoutCaucao(int ProvaID);
        ArrayList GetParticipacaoProvaWithoutCaucao(int ProvaID, int veiculoID);
        ArrayList GetParticipacaoProvaWithInfraccoes(int ProvaID, int EtapaID, int ZonaRadarID);
    }
}
