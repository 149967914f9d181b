using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for simulated SMS route positions (table RotaSMSSimul).
    /// </summary>
    public interface IDALRotaSMSSimul
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        Dictionary<Int32, IRotaSMS> ObterUltimasPosicoes(int numRows);
    }
}
