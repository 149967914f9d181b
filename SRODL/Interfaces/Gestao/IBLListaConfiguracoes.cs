/*
 * Declares the configuration list business calls over IBLStructure. IDALListaConfiguracoes
 * declares the same two lookups, and both of them take a protocol ID.
 */
using System.Collections;
using SRODL.ClassDefinition;

namespace SRODL.Interfaces.Gestao
{
    /// <summary>
    /// Business access to the configuration lists.
    /// </summary>
    public interface IBLListaConfiguracoes : IBLStructure
    {
        IListaConfiguracoes ListaConfiguracoes { get; set; }
        IListaConfiguracoes GetListaConfiguracoesByID(int ListaID, int ProtocoloID);
        ArrayList GetListaConfiguracoesByOperadorID(int ProtocoloID, int GrupoOperadorID);
    }
}
