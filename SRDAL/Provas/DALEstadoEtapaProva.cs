/*
 * Reads the states that races and stages can be in. The enum overload converts to int and defers
 * to the int overload, so both share one query.
 */
using System;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of the states of races and stages (table EstadoEtapaProva).
    /// </summary>
    public class DALEstadoEtapaProva : DALBase, IDALEstadoEtapaProva
    {
        public DALEstadoEtapaProva(IEstadoEtapaProva estadoEtapaProva)
            : base(estadoEtapaProva, typeof(EstadoEtapaProva), "EstadoEtapaProva", "EstadoEtapaProvaID")
        {
        }

        public IEstadoEtapaProva GetEstadoEtapaProvaByID(EstadoEtapaProvaEnum estadoEtapaProvaID)
        {
            // The numeric value of the enum member is the EstadoEtapaProvaID looked up.
            return GetEstadoEtapaProvaByID((int)estadoEtapaProvaID);
        }

        public IEstadoEtapaProva GetEstadoEtapaProvaByID(int estadoEtapaProvaID)
        {
            return (IEstadoEtapaProva)Primeiro("SELECT * FROM EstadoEtapaProva WHERE EstadoEtapaProvaID = $1", estadoEtapaProvaID);
        }
    }
}
