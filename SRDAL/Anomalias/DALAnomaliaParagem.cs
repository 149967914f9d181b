/*
 * Binds DALBase to the AnomaliaParagem table with the single key column AnomaliaParagemID, and
 * adds one query that lists a race stage's incidents.
 */
using System.Collections;
using SRODL.ClassDefinition.Anomalias;
using SRODL.Interfaces;

namespace SRDAL.Anomalias
{
    /// <summary>
    /// Data access of the stop incidents (table AnomaliaParagem).
    /// </summary>
    public class DALAnomaliaParagem : DALBase, IDALAnomaliaParagem
    {
        public DALAnomaliaParagem(IAnomaliaParagem anomaliaParagem)
            : base(anomaliaParagem, typeof(AnomaliaParagem), "AnomaliaParagem", "AnomaliaParagemID")
        {
        }

        /// <summary>
        /// Despite the method name, both the race and the stage must match, and the rows come in ID
        /// order.
        /// </summary>
        public ArrayList GetAnomaliaParagemByProvaID(int provaID, int etapaID)
        {
            return Lista("SELECT * FROM AnomaliaParagem WHERE ProvaID = $1 AND EtapaID = $2 ORDER BY AnomaliaParagemID", provaID, etapaID);
        }
    }
}
