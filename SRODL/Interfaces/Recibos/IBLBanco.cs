using System.Collections;
using SRODL.ClassDefinition.Recibos;

namespace SRODL.Interfaces.Recibos
{
    /// <summary>
    /// Business operations on banks.
    /// </summary>
    public interface IBLBanco : IBLStructure
    {
        IBanco Banco { get; set; }
        IBanco GetBancoByID(int bancoID);
    }
}
