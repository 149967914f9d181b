using System;

namespace SRODL.ClassDefinition
{
    /// <summary>
    /// Lista de configurações de um protocolo para um grupo de operador.
    /// </summary>
    public class ListaConfiguracoes : IListaConfiguracoes
    {
        public int ListaID { get; set; } = Int32.MinValue;
        public int ProtocoloID { get; set; } = Int32.MinValue;
        public int GrupoOperadorID { get; set; } = Int32.MinValue;
    }
}
