/*
 * Data access for RotaRaw: parameterless writes, reads per prova, a BulkInsert of an ArrayList per
 * prova, and Delete by DateTime; no member takes an etapa ID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for raw positions.
    /// </summary>
    public interface IDALRotaRaw
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetRotaRawByProvaID(Int32 ProvaID);
        void BulkInsert(int ProvaID, ArrayList objs);
        void Delete(DateTime dataTrigger);
    }
}
