using SRODL.ClassDefinition.Cartoes;

namespace SRODL.Interfaces.Cartoes
{
    /// <summary>
    /// Business layer of the SIM cards.
    /// </summary>
    public interface IBLCartao : IBLStructure
    {
        ICartaoSIM SimCard { get; set; }
        void InserirGama(string numeroInicial, int numTotal, string nome, int nomeCounter, bool hasPin, string pin, int estado);
        ICartaoSIM GetCartaoByID(int ID);
    }
}
