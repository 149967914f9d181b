/*
 * Declares business access to a race's four pending queues: each queue has its own Pop, Count and
 * Clear, and each of these takes only the race ID.
 */
using SRODL.ClassDefinition.Pendente;

namespace SRODL.Interfaces.Pendente
{
    /// <summary>
    /// Business access to a race's pending queues (voice, data, routes and GPRS).
    /// </summary>
    public interface IBLPendente : IBLStructure
    {
        IPendente Pendente { get; set; }
        IPendente PopVoz(int provaID);
        IPendente PopDados(int provaID);
        IPendente PopRotas(int provaID);
        IPendente PopGPRS(int provaID);
        int CountVoz(int provaID);
        int CountDados(int provaID);
        int CountRotas(int provaID);
        int CountGPRS(int provaID);
        void ClearVoz(int provaID);
        void ClearDados(int provaID);
        void ClearRotas(int provaID);
        void ClearGPRS(int provaID);
        /// <summary>
        /// Names no queue, unlike the four single-queue Clear methods above it.
        /// </summary>
        void ClearAll(int provaID);
    }
}
