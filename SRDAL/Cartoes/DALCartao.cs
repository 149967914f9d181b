using System;
using System.Collections;
using SRODL.ClassDefinition.Cartoes;
using SRODL.Interfaces.Cartoes;

namespace SRDAL.Cartoes
{
    /// <summary>
    /// Data access of the SIM cards (table CartaoSIM).
    /// </summary>
    public class DALCartao : DALBase, IDALCartao
    {
        public DALCartao(ICartaoSIM cartao)
            : base(cartao, typeof(CartaoSIM), "CartaoSIM", "CartaoSIMID")
        {
        }

        /// <summary>
        /// Inserts numTotal cards with consecutive 9-digit numbers from numeroInicial, named nome
        /// followed by a counter from nomeCounter, with that pin and state, in one transaction.
        /// </summary>
        public void InserirGama(string numeroInicial, int numTotal, string nome, int nomeCounter, bool hasPin, string pin, int estado)
        {
            long numero = Int64.Parse(numeroInicial);
            EmTransaccao(() =>
            {
                for (int i = 0; i < numTotal; i++)
                {
                    CartaoSIM cartao = new CartaoSIM();
                    cartao.Numero = (numero + i).ToString("D9");
                    cartao.Nome = nome + (nomeCounter + i);
                    cartao.HasPin = hasPin;
                    cartao.Pin = pin;
                    cartao.EstadoCartaoSIMID = estado;
                    Inserir(cartao);
                }
            });
        }

        public ICartaoSIM GetCartaoByID(int ID)
        {
            return (ICartaoSIM)Primeiro("SELECT * FROM CartaoSIM WHERE CartaoSIMID = $1", ID);
        }
    }
}
