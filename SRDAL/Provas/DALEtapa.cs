/*
 * Queries a race's stages in EtapaID order: all of them, those in one state, the virtual stage, or
 * one stage by race and stage ID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of race stages (table Etapa).
    /// </summary>
    public class DALEtapa : DALBase, IDALEtapa
    {
        public DALEtapa(IEtapa etapa)
            : base(etapa, typeof(Etapa), "Etapa", "EtapaID")
        {
        }

        public ArrayList GetEtapasByProvaID(int ProvaID)
        {
            return Lista("SELECT * FROM Etapa WHERE ProvaID = $1 ORDER BY EtapaID", ProvaID);
        }

        public ArrayList GetEtapasByProvaIDAndEstado(int ProvaID, EstadoEtapaProvaEnum estado)
        {
            // The estado enum is compared with the EstadoEtapaProvaID column.
            return Lista("SELECT * FROM Etapa WHERE ProvaID = $1 AND EstadoEtapaProvaID = $2 ORDER BY EtapaID", ProvaID, estado);
        }

        public IEtapa GetEtapaVirtual(int ProvaID)
        {
            // Virtual is used as a boolean condition. If a race has several virtual stages, ORDER
            // BY EtapaID puts the lowest ID first.
            return (IEtapa)Primeiro("SELECT * FROM Etapa WHERE ProvaID = $1 AND Virtual ORDER BY EtapaID", ProvaID);
        }

        public IEtapa GetEtapaByID(int provaID, int etapaID)
        {
            // EtapaID is matched together with ProvaID, so a stage is looked up within its race.
            return (IEtapa)Primeiro("SELECT * FROM Etapa WHERE ProvaID = $1 AND EtapaID = $2", provaID, etapaID);
        }
    }
}
