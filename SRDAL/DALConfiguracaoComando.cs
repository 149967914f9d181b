using System;
using System.Collections;
using System.Collections.Generic;
using SRODL.ClassDefinition;
using SRODL.Common;
using SRODL.Interfaces;

namespace SRDAL
{
    /// <summary>
    /// Data access of the commands of the configuration lists (table ConfiguracaoComando).
    /// </summary>
    public class DALConfiguracaoComando : DALBase, IDALConfiguracaoComando
    {
        public DALConfiguracaoComando(IConfiguracaoComando configuracaoComando)
            : base(configuracaoComando, typeof(ConfiguracaoComando), "ConfiguracaoComando", "ListaID", "ProtocoloID", "ComandoID")
        {
        }

        public ArrayList GetConfiguracaoComandoByConfigID(int ListaID, int ProtocoloID)
        {
            return Lista("SELECT * FROM ConfiguracaoComando WHERE ListaID = $1 AND ProtocoloID = $2 ORDER BY ComandoID", ListaID, ProtocoloID);
        }

        /// <summary>
        /// Inserts the command configuration and then its parameters, in one transaction.
        /// </summary>
        public void SafeInsertWithParameters(List<IConfiguracaoParametro> parameters)
        {
            EmTransaccao(() =>
            {
                Insert();
                InserirParametros(parameters);
            });
        }

        /// <summary>
        /// Updates the command configuration and replaces its parameters with the list, in one
        /// transaction.
        /// </summary>
        public void SafeUpdateWithParameters(List<IConfiguracaoParametro> parameters)
        {
            IConfiguracaoComando configuracao = (IConfiguracaoComando)entidade;
            EmTransaccao(() =>
            {
                Update();
                Executar("DELETE FROM ConfiguracaoParametro WHERE ListaID = $1 AND ProtocoloID = $2 AND ComandoID = $3", configuracao.ListaID, configuracao.ProtocoloID, configuracao.ComandoID);
                InserirParametros(parameters);
            });
        }

        /// <summary>
        /// Inserts the parameters, which take this command configuration's list, protocol and
        /// command IDs.
        /// </summary>
        private void InserirParametros(List<IConfiguracaoParametro> parameters)
        {
            IConfiguracaoComando configuracao = (IConfiguracaoComando)entidade;
            foreach (IConfiguracaoParametro parametro in parameters)
            {
                parametro.ListaID = configuracao.ListaID;
                parametro.ProtocoloID = configuracao.ProtocoloID;
                parametro.ComandoID = configuracao.ComandoID;
                new DALConfiguracaoParametro(parametro).Insert();
            }
        }
    }
}
