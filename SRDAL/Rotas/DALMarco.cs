using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the stages' checkpoints (table Marco).
    /// </summary>
    public class DALMarco : DALBase, IDALMarco
    {
        public DALMarco(IMarco marco)
            : base(marco, typeof(Marco), "Marco", "MarcoID")
        {
        }

        public ArrayList GetMarcosByProvaID(Int32 ProvaID, Int32 EtapaID)
        {
            return Lista("SELECT * FROM Marco WHERE ProvaID = $1 AND EtapaID = $2 ORDER BY MarcoID", ProvaID, EtapaID);
        }

        public IMarco GetMarcosByProvaIDAndMarcoID(Int32 ProvaID, Int32 EtapaID, Int32 marcoID)
        {
            return (IMarco)Primeiro("SELECT * FROM Marco WHERE ProvaID = $1 AND EtapaID = $2 AND MarcoID = $3", ProvaID, EtapaID, marcoID);
        }

        /// <summary>
        /// Inserts every checkpoint of objs as a checkpoint of that race and stage, in one transaction.
        /// </summary>
        public void BulkInsert(Int32 ProvaID, Int32 EtapaID, ArrayList objs)
        {
            EmTransaccao(() =>
            {
                foreach (IMarco marco in objs)
                {
                    marco.ProvaID = ProvaID;
                    marco.EtapaID = EtapaID;
                    Inserir(marco);
                }
            });
        }
    }
}
