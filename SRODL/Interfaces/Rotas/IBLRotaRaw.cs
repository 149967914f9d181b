/*
 * Business contract for RotaRaw. Like IBLRotaGPS, it keeps the prova, etapa, vehicle, safety and
 * LogComunicacao IDs as properties beside the current IRotaRaw, while InsertRotaRAW takes only
 * readings, with sensores before cobertura. Reads and BulkInsert go by prova alone.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on raw positions.
    /// </summary>
    public interface IBLRotaRaw : IBLStructure
    {
        IRotaRaw Rota { get; set; }
        Int32 Rota_ProvaID { get; set; }
        Int32 Rota_EtapaID { get; set; }
        Int32 Rota_VeiculoID { get; set; }
        Int32 Rota_SafetyID { get; set; }
        int Rota_LogComunicacaoID { get; set; }
        ArrayList GetRotaRawByProvaID(Int32 ProvaID);
        void BulkInsert(int ProvaID, ArrayList objs);
        void InsertRotaRAW(DateTime mData, double mLatitude, double mLongitude, int mVelocidade, int mRumo, double mAltitude, int mSatelites, int mInputs, int mOutputs, int mCustomInput_1, int mCustomInput_2, int sensores, bool cobertura);
        void Delete(DateTime dataTrigger);
    }
}
