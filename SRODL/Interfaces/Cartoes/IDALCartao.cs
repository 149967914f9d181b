/*
 * Declares the SIM card data calls: the four basic jobs that IBLStructure also lists, plus
 * InserirGama and GetCartaoByID with the same signatures as IBLCartao.
 */
using System.Collections;
using SRODL.ClassDefinition.Cartoes;

namespace SRODL.Interfaces.Cartoes
{
    /// <summary>
    /// Data access of the SIM cards.
    /// </summary>
    public interface IDALCartao
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        void InserirGama(string numeroInicial, int numTotal, string nome, int nomeCounter, bool hasPin, string pin, int estado);
        ICartaoSIM GetCartaoByID(int ID);
    }
}
