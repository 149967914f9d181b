/*
 * Data access for ZonaRadar: parameterless writes, the zones of a prova and etapa, a BulkInsert of
 * an ArrayList for them, and a lookup of the zone at a Posicao.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for radar zones.
    /// </summary>
    public interface IDALZonaRadar
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetZonasRadar(int ProvaID, int EtapaID);
        void BulkInsert(int ProvaID, int EtapaID, ArrayList objs);
        IZonaRadar GetZonaRadarByPosicaoID(int ProvaID, int EtapaID, int Posicao);
    }
}
