/*
 * Business contract for Rota within one prova and etapa: the main list, a list bounded by posIni
 * and posFim, and a BulkInsert of an ArrayList, all matching IDALRota.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on the reference route.
    /// </summary>
    public interface IBLRota : IBLStructure
    {
        IRota Rota { get; set; }
        ArrayList GetRotaMainByProvaID(Int32 ProvaID, Int32 EtapaID);
        ArrayList GetRotaMainByPosicoesZona(Int32 ProvaID, Int32 EtapaID, Int32 posIni, Int32 posFim);
        void BulkInsert(int ProvaID, int EtapaID, ArrayList objs);
    }
}
