using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces
{
    /// <summary>
    /// Whole-race operations: removing an exported race, removing wrong GPS points and importing a
    /// race from a file.
    /// </summary>
    public interface IDBManager
    {
        /// <summary>
        /// Removes the race and every row that belongs to it, in one transaction.
        /// </summary>
        void DeleteExportedRace(int iRaceID);

        /// <summary>
        /// Removes the given GPS points of one vehicle in a race stage.
        /// </summary>
        void DeleteRotaGPSErrors(int iRaceID, int iStageID, int iPartID, List<IRotaGPS> errors);

        /// <summary>
        /// Inserts the rows of a DataSet XML file (tables and columns named as in the database) in
        /// one transaction, then moves the ID sequences past the imported IDs.
        /// </summary>
        void ImportRace(string filepath);
    }
}
