/*
 * Gives data access to race organisers through the shared base, plus a lookup of one organiser by
 * OrganizadorID.
 */
using System;
using SRODL.ClassDefinition.Pessoas;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces.Pessoas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of race organisers (table Organizador).
    /// </summary>
    public class DALOrganizador : DALBase, IDALOrganizador
    {
        /// <summary>
        /// Passes the organiser, its class, the table and the key column to the base.
        /// </summary>
        public DALOrganizador(IOrganizador organizador)
            : base(organizador, typeof(Organizador), "Organizador", "OrganizadorID")
        {
        }

        public IOrganizador GetOrganizadorByID(int organizadorID)
        {
            return (IOrganizador)Primeiro("SELECT * FROM Organizador WHERE OrganizadorID = $1", organizadorID);
        }
    }
}
