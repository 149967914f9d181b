/*
 * Gives data access to races through the shared base, with a lookup by ProvaID and a list of the
 * races in a given state, ordered by ProvaID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of races (table Prova).
    /// </summary>
    public class DALProva : DALBase, IDALProva
    {
        public DALProva(IProva prova)
            : base(prova, typeof(Prova), "Prova", "ProvaID")
        {
        }

        public IProva GetProvaByID(int ProvaID)
        {
            return (IProva)Primeiro("SELECT * FROM Prova WHERE ProvaID = $1", ProvaID);
        }

        public ArrayList GetProvaByEstado(EstadoEtapaProvaEnum estado)
        {
            // The estado enum is compared with the race's EstadoEtapaProvaID column.
            return Lista("SELECT * FROM Prova WHERE EstadoEtapaProvaID = $1 ORDER BY ProvaID", estado);
        }
    }
}
