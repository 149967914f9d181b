/*
 * Exercises the business classes for alerts, race alerts, configuration lists and command and
 * parameter configurations against the database. Each test builds its own rows through the private
 * helpers and the shared helpers of ProtocolosTests and Dados. NovaConfiguracao stores a protocol,
 * a command type, a command, an operator group and a list, and returns an unstored command
 * configuration keyed by list, protocol and command. NovoValor then stores a parameter of that
 * command and returns an unstored value for it. Parametros reads back the stored parameter IDs of
 * a configuration in the order the query returns them, so the list assertions also check order.
 * The last two tests check that the safe writes replace a whole parameter set and leave nothing
 * written when one value fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRBL.Cartoes;
using SRBL.Protocolos;
using SRODL.ClassDefinition;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Common;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Alerts, race alerts, configuration lists and their command and parameter configurations.
    /// </summary>
    public class ConfiguracoesTests
    {
        /// <summary>
        /// Stores a new operator group with a unique description and returns the ID that Insert
        /// sets on the object; a list needs a stored group to refer to.
        /// </summary>
        private static int NovoGrupo()
        {
            GrupoOperador grupo = new GrupoOperador();
            grupo.Description = Dados.Unico("Operador ");
            grupo.Smsc = "+351911616161";
            new BLGrupoOperador(grupo).Insert();
            return grupo.GrupoOperadorID;
        }

        /// <summary>
        /// Stores a list tied to both the protocol and the group and returns the object, whose
        /// ListaID Insert has filled.
        /// </summary>
        private static ListaConfiguracoes NovaLista(int protocoloID, int grupoID)
        {
            ListaConfiguracoes lista = new ListaConfiguracoes();
            lista.ProtocoloID = protocoloID;
            lista.GrupoOperadorID = grupoID;
            new BLListaConfiguracoes(lista).Insert();
            return lista;
        }

        /// <summary>
        /// A command configuration (not stored) of a new list, protocol and command.
        /// </summary>
        private static ConfiguracaoComando NovaConfiguracao()
        {
            // The command's protocol is reused for the list below, so the list, the configuration
            // and the command all share one protocol.
            Comando comando = ProtocolosTests.NovoComando(ProtocolosTests.NovoProtocolo().ProtocoloID, ProtocolosTests.NovoTipoComando().TipoComandoID);
            new BLComando(comando).Insert();
            ConfiguracaoComando configuracao = new ConfiguracaoComando();
            configuracao.ListaID = NovaLista(comando.ProtocoloID, NovoGrupo()).ListaID;
            configuracao.ProtocoloID = comando.ProtocoloID;
            configuracao.ComandoID = comando.ComandoID;
            return configuracao;
        }

        /// <summary>
        /// The value of a new parameter of the configured command (not stored).
        /// </summary>
        private static ConfiguracaoParametro NovoValor(IConfiguracaoComando configuracao)
        {
            // The parameter row itself is stored because a configured value must refer to an
            // existing parameter of the command. Only ParametroID is set on the value: callers
            // either copy the list, protocol and command keys by hand or let the safe writes store
            // it under the configuration's keys.
            Parametro parametro = new Parametro();
            parametro.ProtocoloID = configuracao.ProtocoloID;
            parametro.ComandoID = configuracao.ComandoID;
            parametro.Nome = Dados.Unico("P");
            parametro.TipoDados = 0;
            new BLParametro(parametro).Insert();
            ConfiguracaoParametro valor = new ConfiguracaoParametro();
            valor.ParametroID = parametro.ParametroID;
            return valor;
        }

        private static List<int> Parametros(IConfiguracaoComando configuracao)
        {
            List<int> ids = new List<int>();
            // This query takes command, protocol, list in that order, while
            // GetConfiguracaoParametroByID takes list, command, protocol, parameter.
            foreach (IConfiguracaoParametro valor in new BLConfiguracaoParametro().GetConfiguracaoParametrosByComandoID(configuracao.ComandoID, configuracao.ProtocoloID, configuracao.ListaID))
            {
                ids.Add(valor.ParametroID);
            }
            return ids;
        }

        [Fact]
        public void Alertas_InsereLeActualizaListaEApaga()
        {
            int protocoloID = ProtocolosTests.NovoProtocolo().ProtocoloID;
            Alertas alerta = new Alertas();
            alerta.ProtocoloID = protocoloID;
            alerta.Valor = "SOS";
            BLAlertas bl = new BLAlertas(alerta);
            bl.Insert();
            // Alerts are found by protocol and value together, so the same protocol with another
            // value gives null.
            Assert.NotNull(bl.GetAlertasByID(protocoloID, "SOS"));
            Assert.Null(bl.GetAlertasByID(protocoloID, "OK"));

            // Update runs on a second BL object given the alert through the Alertas property
            // instead of the constructor.
            new BLAlertas { Alertas = alerta }.Update();
            Assert.Contains(protocoloID, ProtocolosTests.IDs(bl.GetAllObjects(), a => ((IAlertas)a).ProtocoloID));
            Alertas outro = new Alertas();
            outro.ProtocoloID = ProtocolosTests.NovoProtocolo().ProtocoloID;
            outro.Valor = "SOS";
            new BLAlertas(outro).Insert();
            // The other alert has the same value on another protocol, so listing by protocol must
            // return only the first one.
            Assert.Equal(new List<int> { protocoloID }, ProtocolosTests.IDs(bl.GetAlertasByProtocoloID(protocoloID), a => ((IAlertas)a).ProtocoloID));

            bl.Delete();
            Assert.Null(bl.GetAlertasByID(protocoloID, "SOS"));
        }

        [Fact]
        public void AlertasProva_InsereLeActualizaListaEApaga()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int veiculoID = Dados.NovoVeiculo().VeiculoID;
            AlertasProva alerta = new AlertasProva();
            alerta.ProvaID = provaID;
            alerta.VeiculoID = veiculoID;
            alerta.Valor = "SOS";
            BLAlertasProva bl = new BLAlertasProva(alerta);
            bl.Insert();
            // A race alert is keyed by race, vehicle and value together.
            Assert.NotNull(bl.GetAlertasProvaByID(provaID, veiculoID, "SOS"));

            new BLAlertasProva { AlertasProva = alerta }.Update();
            Assert.Contains(provaID, ProtocolosTests.IDs(bl.GetAllObjects(), a => ((IAlertasProva)a).ProvaID));
            AlertasProva outro = new AlertasProva();
            outro.ProvaID = provaID;
            outro.VeiculoID = Dados.NovoVeiculo().VeiculoID;
            outro.Valor = "SOS";
            new BLAlertasProva(outro).Insert();
            // The vehicle ID is passed as the second argument. The other alert in the same race,
            // on another vehicle, must not be listed.
            Assert.Equal(new List<int> { veiculoID }, ProtocolosTests.IDs(bl.GetAlertasProvaByProvaAndSafetyBox(provaID, veiculoID), a => ((IAlertasProva)a).VeiculoID));

            bl.Delete();
            Assert.Null(bl.GetAlertasProvaByID(provaID, veiculoID, "SOS"));
        }

        [Fact]
        public void ListaConfiguracoes_InsereLeActualizaListaEApaga()
        {
            int protocoloID = ProtocolosTests.NovoProtocolo().ProtocoloID;
            int grupoID = NovoGrupo();
            ListaConfiguracoes lista = NovaLista(protocoloID, grupoID);
            BLListaConfiguracoes bl = new BLListaConfiguracoes(lista);
            Assert.Equal(grupoID, bl.GetListaConfiguracoesByID(lista.ListaID, protocoloID).GrupoOperadorID);
            // The lookup needs both list and protocol: the same list ID under a freshly made
            // protocol finds nothing.
            Assert.Null(bl.GetListaConfiguracoesByID(lista.ListaID, ProtocolosTests.NovoProtocolo().ProtocoloID));

            // Moving the list to a new group checks that Update writes GrupoOperadorID.
            lista.GrupoOperadorID = NovoGrupo();
            new BLListaConfiguracoes { ListaConfiguracoes = lista }.Update();
            Assert.Equal(lista.GrupoOperadorID, bl.GetListaConfiguracoesByID(lista.ListaID, protocoloID).GrupoOperadorID);
            Assert.Contains(lista.ListaID, ProtocolosTests.IDs(bl.GetAllObjects(), l => ((IListaConfiguracoes)l).ListaID));

            bl.Delete();
            Assert.Null(bl.GetListaConfiguracoesByID(lista.ListaID, protocoloID));
        }

        [Fact]
        public void ListaConfiguracoes_ListaPorProtocoloEGrupo()
        {
            int protocoloID = ProtocolosTests.NovoProtocolo().ProtocoloID;
            int grupoID = NovoGrupo();
            ListaConfiguracoes lista = NovaLista(protocoloID, grupoID);
            // Each of these two extra lists shares one key with the first list: one has the same
            // protocol with another group, the other the same group with another protocol. Only
            // the list that matches both keys must be returned.
            NovaLista(protocoloID, NovoGrupo());
            NovaLista(ProtocolosTests.NovoProtocolo().ProtocoloID, grupoID);

            ArrayList listas = new BLListaConfiguracoes().GetListaConfiguracoesByOperadorID(protocoloID, grupoID);

            Assert.Equal(new List<int> { lista.ListaID }, ProtocolosTests.IDs(listas, l => ((IListaConfiguracoes)l).ListaID));
        }

        [Fact]
        public void ConfiguracaoComando_InsereListaEApaga()
        {
            ConfiguracaoComando configuracao = NovaConfiguracao();
            BLConfiguracaoComando bl = new BLConfiguracaoComando(configuracao);
            bl.Insert();
            new BLConfiguracaoComando { ConfiguracaoComando = configuracao }.Update();
            // The list is new, so listing by list and protocol yields exactly the one command
            // configured here.
            Assert.Equal(new List<int> { configuracao.ComandoID }, ProtocolosTests.IDs(bl.GetConfiguracaoComandoByConfigID(configuracao.ListaID, configuracao.ProtocoloID), c => ((IConfiguracaoComando)c).ComandoID));
            Assert.Contains(configuracao.ComandoID, ProtocolosTests.IDs(bl.GetAllObjects(), c => ((IConfiguracaoComando)c).ComandoID));

            bl.Delete();
            // After Delete the list has no command configurations left, and the result is an empty
            // list, not null.
            Assert.Empty(bl.GetConfiguracaoComandoByConfigID(configuracao.ListaID, configuracao.ProtocoloID));
        }

        [Fact]
        public void ConfiguracaoParametro_InsereLeListaEApaga()
        {
            ConfiguracaoComando configuracao = NovaConfiguracao();
            new BLConfiguracaoComando(configuracao).Insert();
            ConfiguracaoParametro valor = NovoValor(configuracao);
            // Here the value is inserted directly, so its list, protocol and command keys are
            // copied from the configuration by hand.
            valor.ListaID = configuracao.ListaID;
            valor.ProtocoloID = configuracao.ProtocoloID;
            valor.ComandoID = configuracao.ComandoID;
            BLConfiguracaoParametro bl = new BLConfiguracaoParametro(valor);
            bl.Insert();
            new BLConfiguracaoParametro { ConfiguracaoParametro = valor }.Update();
            Assert.NotNull(bl.GetConfiguracaoParametroByID(valor.ListaID, valor.ComandoID, valor.ProtocoloID, valor.ParametroID));
            Assert.Equal(new List<int> { valor.ParametroID }, Parametros(configuracao));
            Assert.Contains(valor.ParametroID, ProtocolosTests.IDs(bl.GetAllObjects(), p => ((IConfiguracaoParametro)p).ParametroID));

            bl.Delete();
            Assert.Null(bl.GetConfiguracaoParametroByID(valor.ListaID, valor.ComandoID, valor.ProtocoloID, valor.ParametroID));
        }

        [Fact]
        public void ConfiguracaoComando_SafeInsertESafeUpdateGuardamOsParametros()
        {
            ConfiguracaoComando configuracao = NovaConfiguracao();
            ConfiguracaoParametro primeiro = NovoValor(configuracao);
            ConfiguracaoParametro segundo = NovoValor(configuracao);
            BLConfiguracaoComando bl = new BLConfiguracaoComando(configuracao);

            // SafeInsertWithParameters stores the command configuration and both values in one
            // call; the configuration was never inserted before this.
            bl.SafeInsertWithParameters(new List<IConfiguracaoParametro> { primeiro, segundo });
            Assert.Equal(new List<int> { primeiro.ParametroID, segundo.ParametroID }, Parametros(configuracao));

            ConfiguracaoParametro terceiro = NovoValor(configuracao);
            // SafeUpdateWithParameters replaces the whole set: afterwards only the third parameter
            // is stored, not the first two plus the third.
            bl.SafeUpdateWithParameters(new List<IConfiguracaoParametro> { terceiro });
            Assert.Equal(new List<int> { terceiro.ParametroID }, Parametros(configuracao));
        }

        [Fact]
        public void ConfiguracaoComando_UmParametroQueFalhaNaoDeixaNadaEscrito()
        {
            ConfiguracaoComando configuracao = NovaConfiguracao();
            ConfiguracaoParametro valido = NovoValor(configuracao);
            ConfiguracaoParametro inexistente = new ConfiguracaoParametro();
            // No parameter row has this ID, so storing its value breaks a reference and throws.
            inexistente.ParametroID = Int32.MaxValue;
            BLConfiguracaoComando bl = new BLConfiguracaoComando(configuracao);

            // The valid value comes first, so the empty result below shows that its write was
            // undone, together with the command configuration, when the second value failed.
            DBException erro = Assert.Throws<DBException>(() => bl.SafeInsertWithParameters(new List<IConfiguracaoParametro> { valido, inexistente }));
            Assert.Equal(ProtocolosTests.Referenciado, erro.Message);
            Assert.Empty(bl.GetConfiguracaoComandoByConfigID(configuracao.ListaID, configuracao.ProtocoloID));

            // With the configuration now stored holding only the valid value, a failing update
            // must leave that one value in place.
            bl.SafeInsertWithParameters(new List<IConfiguracaoParametro> { valido });
            Assert.Throws<DBException>(() => bl.SafeUpdateWithParameters(new List<IConfiguracaoParametro> { NovoValor(configuracao), inexistente }));
            Assert.Equal(new List<int> { valido.ParametroID }, Parametros(configuracao));
        }
    }
}
