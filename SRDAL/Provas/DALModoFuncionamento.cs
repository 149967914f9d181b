/*
 * Reads operating modes by key. The ModoFuncionamentoEnum overload casts to int and delegates to
 * the int overload, so both use the same query.
 */
using System;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of the operating modes (table ModoFuncionamento).
    /// </summary>
    public class DALModoFuncionamento : DALBase, IDALModoFuncionamento
    {
        public DALModoFuncionamento(IModoFuncionamento modoFuncionamento)
            : base(modoFuncionamento, typeof(ModoFuncionamento), "ModoFuncionamento", "ModoFuncionamentoID")
        {
        }

        public IModoFuncionamento GetModoFuncionamentoByID(ModoFuncionamentoEnum modoID)
        {
            // The enum member's numeric value is the ModoFuncionamentoID searched for.
            return GetModoFuncionamentoByID((int)modoID);
        }

        public IModoFuncionamento GetModoFuncionamentoByID(int modoID)
        {
            return (IModoFuncionamento)Primeiro("SELECT * FROM ModoFuncionamento WHERE ModoFuncionamentoID = $1", modoID);
        }
    }
}
