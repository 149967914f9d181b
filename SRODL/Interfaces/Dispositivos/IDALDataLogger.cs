/*
 * Declares the data logger data calls: IBLStructure's four basic jobs without IsValid or Validate,
 * plus the lookups and the card-aware insert that IBLDataLogger declares.
 */
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;

namespace SRODL.Interfaces.Dispositivos
{
    /// <summary>
    /// Data access of the data loggers.
    /// </summary>
    public interface IDALDataLogger
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IDataLogger GetDataLoggerByID(int DataLoggerID);
        /// <summary>
        /// Takes a typed list of ICartaoGrupo, the link records that IDALCartaoGrupo also handles.
        /// </summary>
        void InsertWithCards(List<ICartaoGrupo> cartoes);
        ArrayList GetDataLoggerNotInProva(int provaID);
        ArrayList GetDataLoggerNotInProva(int provaID, int DataLoggerID);
    }
}
