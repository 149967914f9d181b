/*
 * Declares the safety box data calls: the four basic jobs without validation, plus every lookup
 * and card-aware write that IBLSafetyBox declares, with identical signatures.
 */
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;

namespace SRODL.Interfaces.Dispositivos
{
    /// <summary>
    /// Data access of the safety boxes.
    /// </summary>
    public interface IDALSafetyBox
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ISafetyBox GetSafetyBoxByID(int safetyBoxID);
        void InsertWithCards(List<ICartaoGrupo> cartoes);
        ArrayList GetSafetyBoxNotInProva(int provaID);
        ArrayList GetSafetyBoxNotInProva(int provaID, int safetyBoxID);
        /// <summary>
        /// Counterpart of InsertWithCards that takes the same list type.
        /// </summary>
        void UpdateWithCards(List<ICartaoGrupo> cartoes);
    }
}
