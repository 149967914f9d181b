using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Data access calls on LimitacaoRota that the business layer makes.
    /// </summary>
    public interface IDALLimitacaoRota
    {
        ArrayList GetLimitacaoRotaByVeiculoID(int provaID, int veiculoID);
        void Update(List<ILimitacaoRota> nova, int provaID, int etapaID);
    }
}
