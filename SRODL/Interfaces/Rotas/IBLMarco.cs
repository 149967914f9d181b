/*
 * Business contract for Marco, scoped by prova and etapa: list them, fetch one by marcoID, or
 * BulkInsert an ArrayList, all matching IDALMarco.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on route checkpoints.
    /// </summary>
    public interface IBLMarco : IBLStructure
    {
        IMarco Marco { get; set; }
        ArrayList GetMarcosByProvaID(Int32 ProvaID, Int32 EtapaID);
        IMarco GetMarcosByProvaIDAndMarcoID(Int32 ProvaID, Int32 EtapaID, Int32 marcoID);
        void BulkInsert(Int32 ProvaID, Int32 EtapaID, ArrayList objs);
    }
}
