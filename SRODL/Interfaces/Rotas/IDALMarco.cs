/*
 * Data access for Marco: parameterless writes and GetAllObjects, plus, per prova and etapa, a
 * listing, a single lookup by marcoID, and a BulkInsert of an ArrayList.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for route checkpoints.
    /// </summary>
    public interface IDALMarco
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetMarcosByProvaID(Int32 ProvaID, Int32 EtapaID);
        IMarco GetMarcosByProvaIDAndMarcoID(Int32 ProvaID, Int32 EtapaID, Int32 marcoID);
        void BulkInsert(Int32 ProvaID, Int32 EtapaID, ArrayList objs);
    }
}
