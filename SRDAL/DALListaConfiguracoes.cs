/*
 * Binds DALBase to ListaConfiguracoes keyed by ListaID alone. It reads one list by ID and
 * protocol, or lists a protocol's lists for one operator group.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition;
using SRODL.Interfaces.Gestao;

namespace SRDAL
{
    /// <summary>
    /// Data access of the configuration lists (table ListaConfiguracoes).
    /// </summary>
    public class DALListaConfiguracoes : DALBase, IDALListaConfiguracoes
    {
        public DALListaConfiguracoes(IListaConfiguracoes listaConfiguracoes)
            : base(listaConfiguracoes, typeof(ListaConfiguracoes), "ListaConfiguracoes", "ListaID")
        {
        }

        public IListaConfiguracoes GetListaConfiguracoesByID(int ListaID, int ProtocoloID)
        {
            // The base key is only ListaID, yet this read also requires ProtocoloID to match, so a
            // list under another protocol is not found.
            return (IListaConfiguracoes)Primeiro("SELECT * FROM ListaConfiguracoes WHERE ListaID = $1 AND ProtocoloID = $2", ListaID, ProtocoloID);
        }

        public ArrayList GetListaConfiguracoesByOperadorID(int ProtocoloID, int GrupoOperadorID)
        {
            // Results are ordered by ListaID.
            return Lista("SELECT * FROM ListaConfiguracoes WHERE ProtocoloID = $1 AND GrupoOperadorID = $2 ORDER BY ListaID", ProtocoloID, GrupoOperadorID);
        }
    }
}
