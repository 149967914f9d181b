/*
 * Data access for RotaGPS. Besides the parameterless writes and GetAllObjects, it deletes by
 * DateTime and reads by prova and etapa, optionally narrowed to one participant or vehicle and a
 * date range. IBLRotaGPS declares each member after GetAllObjects with an identical signature.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for GPS route points.
    /// </summary>
    public interface IDALRotaGPS
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        void Delete(DateTime dataTrigger);
        ArrayList GetRotaGPSByDatas(Int32 provaID, Int32 etapaID, Int32 participanteID, DateTime dataIni, DateTime dataFim);
        ArrayList GetRotaGPSByParticipante(int provaID, int etapaID, int participanteID, bool bUnitTime);
        /// <summary>
        /// The result is a DateTime, a value type, so this member cannot report that no data exists
        /// by returning null.
        /// </summary>
        DateTime GetLastDataByParticipante(int provaID, int etapaID, int participanteID);
        ArrayList GetRotaGPSByParticipante(int ProvaID, int EtapaID, int VeiculoID, int velocidadeDisparo);
        IRotaGPS GetRotaGPSByID(int ProvaID, int EtapaID, int RotaGPSID);
        List<IRotaGPS> GetErrosAoRepararRota(int provaID, int etapaID, int VeiculoID, DateTime dataInicio, DateTime dataFim);
        ArrayList GetRotaGPSByProvaEtapaID(int provaID, int etapaID);
    }
}
