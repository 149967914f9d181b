/*
 * Business contract for LimitacaoRota that, unlike the other IBL interfaces shown, extends no
 * IBLStructure and declares IsValid and Validate itself; it reads by prova and vehicle and updates
 * a whole list per prova and etapa.
 */
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Provas;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on LimitacaoRota.
    /// </summary>
    public interface IBLLimitacaoRota
    {
        ILimitacaoRota LimitacaoRota { get; set; }
        bool IsValid { get; }
        bool Validate();
        ArrayList GetLimitacaoRotaByVeiculoID(int provaID, int veiculoID);
        void Update(List<ILimitacaoRota> nova, int provaID, int etapaID);
    }
}
