/*
 * Data access for Rota: parameterless writes and GetAllObjects, plus, per prova and etapa, the
 * main list, a list bounded by posIni and posFim, and a BulkInsert of an ArrayList.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for the reference route.
    /// </summary>
    public interface IDALRota
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetRotaMainByProvaID(Int32 ProvaID, Int32 EtapaID);
        ArrayList GetRotaMainByPosicoesZona(Int32 ProvaID, Int32 EtapaID, Int32 posIni, Int32 posFim);
        void BulkInsert(int ProvaID, int EtapaID, ArrayList objs);
    }
}
