using System;
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of vehicles' participations in races (table ParticipacaoProva).
    /// </summary>
    public class DALParticipacoesProva : DALBase, IDALParticipacaoProva
    {
        public DALParticipacoesProva(IParticipacaoProva participacao)
            : base(participacao, typeof(ParticipacaoProva), "ParticipacaoProva", "ProvaID", "VeiculoID")
        {
        }

        /// <summary>
        /// The bound participation's row, found by its key, takes the values of nova, key included.
        /// </summary>
        public void Update(IParticipacaoProva nova)
        {
            Actualizar(entidade, nova);
        }

        public ArrayList GetParticipacaoProvaByProvaID(int provaID)
        {
            return Lista("SELECT * FROM ParticipacaoProva WHERE ProvaID = $1 ORDER BY VeiculoID", provaID);
        }

        public ArrayList GetParticipacaoProvaByEstadoParticipacao(int provaID, EstadoParticipacaoEnum estadoID)
        {
            return Lista("SELECT * FROM ParticipacaoProva WHERE ProvaID = $1 AND EstadoParticipacaoID = $2 ORDER BY VeiculoID", provaID, estadoID);
        }

        public IParticipacaoProva GetParticipacaoProvaByVeiculoID(int provaID, int veiculoID)
        {
            return (IParticipacaoProva)Primeiro("SELECT * FROM ParticipacaoProva WHERE ProvaID = $1 AND VeiculoID = $2", provaID, veiculoID);
        }

        /// <summary>
        /// The race's participations with no deposit (Caucao of the same race and vehicle).
        /// </summary>
        public ArrayList GetParticipacaoProvaWithoutCaucao(int ProvaID)
        {
            return Lista("SELECT * FROM ParticipacaoProva p WHERE p.ProvaID = $1 AND NOT EXISTS (SELECT 1 FROM Caucao c WHERE c.ProvaID = p.ProvaID AND c.VeiculoID = p.VeiculoID) ORDER BY p.VeiculoID", ProvaID);
        }

        /// <summary>
        /// The race's participations with no deposit, plus that vehicle's participation.
        /// </summary>
        public ArrayList GetParticipacaoProvaWithoutCaucao(int ProvaID, int veiculoID)
        {
            return Lista("SELECT * FROM ParticipacaoProva p WHERE p.ProvaID = $1 AND (p.VeiculoID = $2 OR NOT EXISTS (SELECT 1 FROM Caucao c WHERE c.ProvaID = p.ProvaID AND c.VeiculoID = p.VeiculoID)) ORDER BY p.VeiculoID", ProvaID, veiculoID);
        }

        /// <summary>
        /// The race's participations with an infringement in that stage and radar zone.
        /// </summary>
        public ArrayList GetParticipacaoProvaWithInfraccoes(int ProvaID, int EtapaID, int ZonaRadarID)
        {
            return Lista("SELECT * FROM ParticipacaoProva p WHERE p.ProvaID = $1 AND EXISTS (SELECT 1 FROM Infraccao i WHERE i.ProvaID = p.ProvaID AND i.VeiculoID = p.VeiculoID AND i.EtapaID = $2 AND i.ZonaRadarID = $3) ORDER BY p.VeiculoID", ProvaID, EtapaID, ZonaRadarID);
        }
    }
}
