/*
 * Declares the safety box business calls over IBLStructure, mirrored one to one by IDALSafetyBox.
 * It alone among the device interfaces here pairs InsertWithCards with UpdateWithCards.
 */
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;

namespace SRODL.Interfaces.Dispositivos
{
    /// <summary>
    /// Business layer of the safety boxes.
    /// </summary>
    public interface IBLSafetyBox : IBLStructure
    {
        ISafetyBox SafetyBox { get; set; }
        ISafetyBox GetSafetyBoxByID(int safetyBoxID);
        void InsertWithCards(List<ICartaoGrupo> cartoes);
        ArrayList GetSafetyBoxNotInProva(int provaID);
        ArrayList GetSafetyBoxNotInProva(int provaID, int safetyBoxID);
        void UpdateWithCards(List<ICartaoGrupo> cartoes);
    }
}
