/*
 * Data access for RotaSMS: parameterless writes, the positions of one prova and etapa, and
 * ObterUltimasPosicoes, which gives an Int32-keyed dictionary for a prova, an etapa and an
 * EstadoParticipacaoEnum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;
using SRODL.Enums;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for SMS route positions.
    /// </summary>
    public interface IDALRotaSMS
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        Dictionary<Int32, IRotaSMS> ObterUltimasPosicoes(int provaID, int etapaID, EstadoParticipacaoEnum estado);
        ArrayList GetByProvaEtapaID(Int32 provaID, Int32 etapaID);
    }
}
