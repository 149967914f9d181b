/*
 * Declares the data logger business calls on top of IBLStructure's validation and basic jobs.
 * IDALDataLogger declares the same three operations with identical signatures.
 */
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;

namespace SRODL.Interfaces.Dispositivos
{
    /// <summary>
    /// Business layer of the data loggers.
    /// </summary>
    public interface IBLDataLogger : IBLStructure
    {
        IDataLogger DataLogger { get; set; }
        IDataLogger GetDataLoggerByID(int DataLoggerID);
        void InsertWithCards(List<ICartaoGrupo> cartoes);
        ArrayList GetDataLoggerNotInProva(int provaID);
        /// <summary>
        /// Overload of the call above that also takes one data logger ID.
        /// </summary>
        ArrayList GetDataLoggerNotInProva(int provaID, int DataLoggerID);
    }
}
