using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on ModoFuncionamento that the business layer makes.
    /// </summary>
    public interface IDALModoFuncionamento
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        IModoFuncionamento GetModoFuncionamentoByID(ModoFuncionamentoEnum modoID);
        IModoFuncionamento GetModoFuncionamentoByID(int modoID);
    }
}
