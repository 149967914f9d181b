/*
 * Business contract for RotaGPS points. Beside the current IRotaGPS it keeps the prova, etapa,
 * vehicle, safety and LogComunicacao IDs as separate properties, and InsertRotaGPS receives only
 * the point's readings and none of those IDs. The queries match IDALRotaGPS.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on GPS route points.
    /// </summary>
    public interface IBLRotaGPS : IBLStructure
    {
        IRotaGPS Rota { get; set; }
        Int32 Rota_ProvaID { get; set; }
        Int32 Rota_EtapaID { get; set; }
        Int32 Rota_VeiculoID { get; set; }
        Int32 Rota_SafetyID { get; set; }
        int Rota_LogComunicacaoID { get; set; }
        void Delete(DateTime dataTrigger);
        /// <summary>
        /// The last two arguments are cobertura and then sensores, the reverse of InsertRotaRAW; a
        /// call that copies the other order does not compile, because bool and int do not convert.
        /// </summary>
        void InsertRotaGPS(DateTime mData, double mLatitude, double mLongitude, int mVelocidade, int mRumo, double mAltitude, int mSatelites, int mInputs, int mOutputs, int mCustomInput_1, int mCustomInput_2, bool cobertura, int sensores);
        ArrayList GetRotaGPSByDatas(Int32 provaID, Int32 etapaID, Int32 participanteID, DateTime dataIni, DateTime dataFim);
        /// <summary>
        /// This overload and the next differ only in their last parameter: a bool selects this one
        /// and an int selects the velocidadeDisparo overload.
        /// </summary>
        ArrayList GetRotaGPSByParticipante(int provaID, int etapaID, int participanteID, bool bUnitTime);
        DateTime GetLastDataByParticipante(int provaID, int etapaID, int participanteID);
        ArrayList GetRotaGPSByParticipante(int ProvaID, int EtapaID, int VeiculoID, int velocidadeDisparo);
        IRotaGPS GetRotaGPSByID(int ProvaID, int EtapaID, int RotaGPSID);
        List<IRotaGPS> GetErrosAoRepararRota(int provaID, int etapaID, int VeiculoID, DateTime dataInicio, DateTime dataFim);
        ArrayList GetRotaGPSByProvaEtapaID(int provaID, int etapaID);
    }
}
