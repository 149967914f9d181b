/*
 * Data access for Banco: parameterless Insert, Delete and Update, an untyped full list, and a
 * lookup by bancoID.
 */
using System.Collections;
using SRODL.ClassDefinition.Recibos;

namespace SRODL.Interfaces.Recibos
{
    /// <summary>
    /// Data access for banks.
    /// </summary>
    public interface IDALBanco
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IBanco GetBancoByID(int bancoID);
    }
}
