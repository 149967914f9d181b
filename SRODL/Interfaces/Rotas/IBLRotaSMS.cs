/*
 * Business contract for RotaSMS: a list per prova and etapa, and ObterUltimasPosicoes, which
 * returns a dictionary keyed by Int32 for one prova, etapa and EstadoParticipacaoEnum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;
using SRODL.Enums;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on SMS route positions.
    /// </summary>
    public interface IBLRotaSMS : IBLStructure
    {
        IRotaSMS Rota { get; set; }
        Dictionary<Int32, IRotaSMS> ObterUltimasPosicoes(int provaID, int etapaID, EstadoParticipacaoEnum estado);
        ArrayList GetByProvaEtapaID(Int32 provaID, Int32 etapaID);
    }
}
