using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Business operations on simulated SMS route positions.
    /// </summary>
    public interface IBLRotaSMSSimul : IBLStructure
    {
        IRotaSMS Rota { get; set; }
        Dictionary<Int32, IRotaSMS> ObterUltimasPosicoes(int numRows);
    }
}
