/*
 * Business contract for ZonaRadar within one prova and etapa: list the zones, BulkInsert an
 * ArrayList, or get the zone for a Posicao, all matching IDALZonaRadar.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on radar zones.
    /// </summary>
    public interface IBLZonaRadar : IBLStructure
    {
        IZonaRadar ZonaRadar { get; set; }
        ArrayList GetZonasRadar(int ProvaID, int EtapaID);
        void BulkInsert(int ProvaID, int EtapaID, ArrayList objs);
        IZonaRadar GetZonaRadarByPosicaoID(int ProvaID, int EtapaID, int Posicao);
    }
}
