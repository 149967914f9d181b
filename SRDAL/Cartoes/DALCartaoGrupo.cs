using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition.Cartoes;
using SRODL.Interfaces.Cartoes;

namespace SRDAL.Cartoes
{
    /// <summary>
    /// Data access of the links between a device, an operator group and a SIM card (table CartaoGrupo).
    /// </summary>
    public class DALCartaoGrupo : DALBase, IDALCartaoGrupo
    {
        public DALCartaoGrupo(ICartaoGrupo cartaoGrupo)
            : base(cartaoGrupo, typeof(CartaoGrupo), "CartaoGrupo", "DispositivoID", "GrupoOperadorID")
        {
        }

        public ICartaoGrupo GetCartaoGrupoByIDAndGrupo(int dispositivoID, int grupoID)
        {
            return (ICartaoGrupo)Primeiro("SELECT * FROM CartaoGrupo WHERE DispositivoID = $1 AND GrupoOperadorID = $2", dispositivoID, grupoID);
        }

        public ArrayList GetCartaoGrupoByID(int dispositivoID)
        {
            return Lista("SELECT * FROM CartaoGrupo WHERE DispositivoID = $1 ORDER BY GrupoOperadorID", dispositivoID);
        }

        /// <summary>
        /// Inserts a device's links to SIM cards, which take its ID.
        /// </summary>
        internal static void InserirLigacoes(int dispositivoID, List<ICartaoGrupo> cartoes)
        {
            foreach (ICartaoGrupo cartao in cartoes)
            {
                cartao.DispositivoID = dispositivoID;
                new DALCartaoGrupo(cartao).Insert();
            }
        }
    }
}
