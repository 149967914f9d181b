/*
 * Declares the configuration list data calls: the four basic jobs without validation, plus the two
 * lookups that IBLListaConfiguracoes declares.
 */
using System.Collections;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces.Gestao
{
    /// <summary>
    /// Data access to the configuration lists.
    /// </summary>
    public interface IDALListaConfiguracoes
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        /// <summary>
        /// Takes two keys, a list ID and a protocol ID.
        /// </summary>
        IListaConfiguracoes GetListaConfiguracoesByID(int ListaID, int ProtocoloID);
        ArrayList GetListaConfiguracoesByOperadorID(int ProtocoloID, int GrupoOperadorID);
    }
}
