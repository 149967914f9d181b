using System;
using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;
using SRODL.Interfaces.RecursosHumanos;

namespace SRDAL.RecursosHumanos
{
    /// <summary>
    /// Data access of staff (table Funcionario, IDs from the shared person sequence).
    /// </summary>
    public class DALFuncionario : DALBase, IDALFuncionario
    {
        public DALFuncionario(IFuncionario funcionario)
            : base(funcionario, typeof(Funcionario), "Funcionario", "FuncionarioID")
        {
        }

        public IFuncionario GetFuncionarioByID(int FuncionarioID)
        {
            return (IFuncionario)Primeiro("SELECT * FROM Funcionario WHERE FuncionarioID = $1", FuncionarioID);
        }
    }
}
