using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the GPS positions sent by the vehicles' safety boxes (table RotaGPS).
    /// </summary>
    public class DALRotaGPS : DALBase, IDALRotaGPS
    {
        public DALRotaGPS(IRotaGPS rota)
            : base(rota, typeof(RotaGPS), "RotaGPS", "RotaGPSID")
        {
        }

        /// <summary>
        /// Removes the points of the bound point's safety box, race and stage that are older than
        /// dataTrigger.
        /// </summary>
        public void Delete(DateTime dataTrigger)
        {
            IRotaGPS rota = (IRotaGPS)entidade;
            Executar("DELETE FROM RotaGPS WHERE SafetyBoxID = $1 AND ProvaID = $2 AND EtapaID = $3 AND Data < $4", rota.SafetyBoxID, rota.ProvaID, rota.EtapaID, dataTrigger);
        }

        public ArrayList GetRotaGPSByDatas(Int32 provaID, Int32 etapaID, Int32 participanteID, DateTime dataIni, DateTime dataFim)
        {
            return Lista("SELECT * FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 AND VeiculoID = $3 AND Data BETWEEN $4 AND $5 ORDER BY Data, RotaGPSID", provaID, etapaID, participanteID, dataIni, dataFim);
        }

        /// <summary>
        /// The vehicle's points in time order: all of them, or the first of each second when
        /// bUnitTime is true.
        /// </summary>
        public ArrayList GetRotaGPSByParticipante(int provaID, int etapaID, int participanteID, bool bUnitTime)
        {
            if (bUnitTime)
            {
                return Lista("SELECT DISTINCT ON (date_trunc('second', Data)) * FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 AND VeiculoID = $3 ORDER BY date_trunc('second', Data), Data, RotaGPSID", provaID, etapaID, participanteID);
            }
            return Lista("SELECT * FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 AND VeiculoID = $3 ORDER BY Data, RotaGPSID", provaID, etapaID, participanteID);
        }

        /// <summary>
        /// The time of the vehicle's latest point, or DateTime.MinValue when it has none.
        /// </summary>
        public DateTime GetLastDataByParticipante(int provaID, int etapaID, int participanteID)
        {
            object data = Escalar("SELECT MAX(Data) FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 AND VeiculoID = $3", provaID, etapaID, participanteID);
            return data == null || data == DBNull.Value ? DateTime.MinValue : (DateTime)data;
        }

        /// <summary>
        /// The vehicle's points faster than velocidadeDisparo, in time order.
        /// </summary>
        public ArrayList GetRotaGPSByParticipante(int ProvaID, int EtapaID, int VeiculoID, int velocidadeDisparo)
        {
            return Lista("SELECT * FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 AND VeiculoID = $3 AND Velocidade > $4 ORDER BY Data, RotaGPSID", ProvaID, EtapaID, VeiculoID, velocidadeDisparo);
        }

        public IRotaGPS GetRotaGPSByID(int ProvaID, int EtapaID, int RotaGPSID)
        {
            return (IRotaGPS)Primeiro("SELECT * FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 AND RotaGPSID = $3", ProvaID, EtapaID, RotaGPSID);
        }

        /// <summary>
        /// The vehicle's points from dataInicio to dataFim taken with no GPS coverage, in time order.
        /// </summary>
        public List<IRotaGPS> GetErrosAoRepararRota(int provaID, int etapaID, int VeiculoID, DateTime dataInicio, DateTime dataFim)
        {
            List<IRotaGPS> erros = new List<IRotaGPS>();
            foreach (IRotaGPS rota in Lista("SELECT * FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 AND VeiculoID = $3 AND Data BETWEEN $4 AND $5 AND Cobertura = false ORDER BY Data, RotaGPSID", provaID, etapaID, VeiculoID, dataInicio, dataFim))
            {
                erros.Add(rota);
            }
            return erros;
        }

        public ArrayList GetRotaGPSByProvaEtapaID(int provaID, int etapaID)
        {
            return Lista("SELECT * FROM RotaGPS WHERE ProvaID = $1 AND EtapaID = $2 ORDER BY Data, RotaGPSID", provaID, etapaID);
        }
    }
}
