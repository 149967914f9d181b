/*
 * Tests protocols, command types, commands and parameters through their BL classes against the
 * database. The helpers build each entity with text from Dados.Unico: protocols and command types
 * are inserted at once, while commands and parameters are only built, so each test chooses Insert
 * or InsertWithParameters itself. List results come back as ArrayList and are turned into ID lists
 * by IDs, which keeps their order, so Assert.Equal on those lists also checks order. Later tests
 * cover lookups scoped by protocol and type, all-or-nothing inserts of a command with its
 * parameters, the translated error on deleting a protocol in use, and the validation rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRBL.Protocolos;
using SRODL.ClassDefinition.Protocolos;
using SRODL.Enums;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Protocols, command types, commands and their parameters, through their business classes.
    /// </summary>
    public class ProtocolosTests
    {
        /// <summary>
        /// This is the same translated message as in the other test classes, expected here when a
        /// protocol that still has commands is deleted.
        /// </summary>
        public const string Referenciado = "O registo está a ser usado noutro registo, ou o registo a que se refere não existe.";

        public static Protocolo NovoProtocolo()
        {
            Protocolo protocolo = new Protocolo();
            protocolo.Designacao = Dados.Unico("Protocolo ");
            // Handler 1 passes validation; the update test later changes it to 7.
            protocolo.Handler = 1;
            new BLProtocolo(protocolo).Insert();
            return protocolo;
        }

        public static TipoComando NovoTipoComando()
        {
            TipoComando tipo = new TipoComando();
            tipo.Designacao = Dados.Unico("Tipo ");
            new BLTipoComando(tipo).Insert();
            return tipo;
        }

        /// <summary>
        /// Builds the command without inserting it, so tests can choose Insert or
        /// InsertWithParameters and can build invalid commands for validation.
        /// </summary>
        public static Comando NovoComando(int protocoloID, int tipoComandoID)
        {
            Comando comando = new Comando();
            comando.ProtocoloID = protocoloID;
            comando.Designacao = Dados.Unico("Comando ");
            comando.CommandSTR = "AT+X";
            comando.TipoComando = tipoComandoID;
            return comando;
        }

        /// <summary>
        /// ProtocoloID and ComandoID are left unset: tests set them for a direct insert, and
        /// InsertWithParameters must fill them, as the read-back by command shows. TipoDados 0 is
        /// accepted by validation.
        /// </summary>
        private static Parametro NovoParametro(string nome)
        {
            Parametro parametro = new Parametro();
            parametro.Nome = nome;
            parametro.TipoDados = 0;
            return parametro;
        }

        /// <summary>
        /// Applies the selector to each item in list order; a selector whose cast does not fit the
        /// items throws InvalidCastException.
        /// </summary>
        public static List<int> IDs(ArrayList lista, Func<object, int> id)
        {
            List<int> ids = new List<int>();
            foreach (object item in lista)
            {
                ids.Add(id(item));
            }
            return ids;
        }

        [Fact]
        public void Protocolo_InsereLeActualizaListaEApaga()
        {
            Protocolo protocolo = NovoProtocolo();
            // No Insert is needed here because NovoProtocolo has already stored the protocol.
            BLProtocolo bl = new BLProtocolo(protocolo);
            Assert.Equal(protocolo.Designacao, bl.GetProtocoloByID(protocolo.ProtocoloID).Designacao);

            protocolo.Handler = 7;
            new BLProtocolo { Protocolo = protocolo }.Update();
            Assert.Equal(7, bl.GetProtocoloByID(protocolo.ProtocoloID).Handler);
            // GetAllObjects lists every protocol, so only the presence of the new ID is checked.
            Assert.Contains(protocolo.ProtocoloID, IDs(bl.GetAllObjects(), p => ((IProtocolo)p).ProtocoloID));

            bl.Delete();
            Assert.Null(bl.GetProtocoloByID(protocolo.ProtocoloID));
        }

        [Fact]
        public void TipoComando_InsereLeActualizaListaEApaga()
        {
            TipoComando tipo = NovoTipoComando();
            BLTipoComando bl = new BLTipoComando(tipo);
            Assert.Equal(tipo.Designacao, bl.GetTipoComandoByID(tipo.TipoComandoID).Designacao);

            tipo.Designacao = Dados.Unico("Outro tipo ");
            new BLTipoComando { TipoComando = tipo }.Update();
            // Reads through the TipoComandoEnum overload as well as the int one by casting the new
            // ID; the cast works for any int, even one with no named enum member.
            Assert.Equal(tipo.Designacao, bl.GetTipoComandoByID((TipoComandoEnum)tipo.TipoComandoID).Designacao);
            Assert.Contains(tipo.TipoComandoID, IDs(bl.GetAllObjects(), t => ((ITipoComando)t).TipoComandoID));

            bl.Delete();
            Assert.Null(bl.GetTipoComandoByID(tipo.TipoComandoID));
        }

        [Fact]
        public void Comando_InsereLeActualizaListaEApaga()
        {
            Protocolo protocolo = NovoProtocolo();
            Comando comando = NovoComando(protocolo.ProtocoloID, NovoTipoComando().TipoComandoID);
            BLComando bl = new BLComando(comando);
            bl.Insert();
            Assert.Equal(comando.CommandSTR, bl.GetComandoByID(comando.ComandoID, protocolo.ProtocoloID).CommandSTR);
            // A command is looked up by its own ID together with its protocol, so the same ID
            // under a different protocol returns null.
            Assert.Null(bl.GetComandoByID(comando.ComandoID, NovoProtocolo().ProtocoloID));

            comando.CommandSTR = "AT+Y";
            new BLComando { Comando = comando }.Update();
            Assert.Equal("AT+Y", bl.GetComandoByID(comando.ComandoID, protocolo.ProtocoloID).CommandSTR);
            Assert.Contains(comando.ComandoID, IDs(bl.GetAllObjects(), c => ((IComando)c).ComandoID));

            bl.Delete();
            Assert.Null(bl.GetComandoByID(comando.ComandoID, protocolo.ProtocoloID));
        }

        [Fact]
        public void Comando_ListaPorProtocoloEPorTipo()
        {
            Protocolo protocolo = NovoProtocolo();
            TipoComando tipoA = NovoTipoComando();
            Comando comandoA = NovoComando(protocolo.ProtocoloID, tipoA.TipoComandoID);
            new BLComando(comandoA).Insert();
            Comando comandoB = NovoComando(protocolo.ProtocoloID, NovoTipoComando().TipoComandoID);
            new BLComando(comandoB).Insert();
            // A third command shares type A but belongs to another protocol, so neither list may
            // include it.
            new BLComando(NovoComando(NovoProtocolo().ProtocoloID, tipoA.TipoComandoID)).Insert();
            BLComando bl = new BLComando();

            // By protocol the result is A then B, in that order. By protocol and type A it is only
            // A, since B has another type and the third command another protocol.
            Assert.Equal(new List<int> { comandoA.ComandoID, comandoB.ComandoID }, IDs(bl.GetComandosByProtocolo(protocolo.ProtocoloID), c => ((IComando)c).ComandoID));
            Assert.Equal(new List<int> { comandoA.ComandoID }, IDs(bl.GetComandosByTipo(protocolo.ProtocoloID, (TipoComandoEnum)tipoA.TipoComandoID), c => ((IComando)c).ComandoID));
        }

        [Fact]
        public void Parametro_InsereLeActualizaListaEApaga()
        {
            Comando comando = NovoComando(NovoProtocolo().ProtocoloID, NovoTipoComando().TipoComandoID);
            // The command must be stored before the parameter, which refers to it by ProtocoloID
            // and ComandoID.
            new BLComando(comando).Insert();
            Parametro parametro = NovoParametro("Velocidade");
            parametro.ProtocoloID = comando.ProtocoloID;
            parametro.ComandoID = comando.ComandoID;
            BLParametro bl = new BLParametro(parametro);
            bl.Insert();
            Assert.Equal("Velocidade", bl.GetParametroByID(comando.ProtocoloID, comando.ComandoID, parametro.ParametroID).Nome);

            parametro.TipoDados = 3;
            new BLParametro { Parametro = parametro }.Update();
            Assert.Equal(3, bl.GetParametroByID(comando.ProtocoloID, comando.ComandoID, parametro.ParametroID).TipoDados);
            Assert.Contains(parametro.ParametroID, IDs(bl.GetAllObjects(), p => ((IParametro)p).ParametroID));

            bl.Delete();
            Assert.Null(bl.GetParametroByID(comando.ProtocoloID, comando.ComandoID, parametro.ParametroID));
        }

        [Fact]
        public void Comando_InsertWithParametersGuardaOComandoEOsParametros()
        {
            Comando comando = NovoComando(NovoProtocolo().ProtocoloID, NovoTipoComando().TipoComandoID);
            // A command with parameter Outro is saved first in the same protocol, so the later
            // lookup must select by command and not just by protocol.
            new BLComando(NovoComando(comando.ProtocoloID, comando.TipoComando)).InsertWithParameters(new List<IParametro> { NovoParametro("Outro") });

            // InsertWithParameters stores the command and both parameters, and they come back as
            // Latitude then Longitude, the order given.
            new BLComando(comando).InsertWithParameters(new List<IParametro> { NovoParametro("Latitude"), NovoParametro("Longitude") });

            ArrayList parametros = new BLParametro().GetParametrosByComando(comando.ProtocoloID, comando.ComandoID);
            Assert.Equal(2, parametros.Count);
            Assert.Equal("Latitude", ((IParametro)parametros[0]).Nome);
            Assert.Equal("Longitude", ((IParametro)parametros[1]).Nome);
        }

        [Fact]
        public void Comando_InsertWithParametersComUmParametroInvalidoNaoGuardaNada()
        {
            Comando comando = NovoComando(NovoProtocolo().ProtocoloID, NovoTipoComando().TipoComandoID);

            // The null name is caught by the database rather than by argument validation and
            // surfaces as DBException with its translated message. Neither the command nor the
            // first parameter may be left behind, so the protocol must end with no commands.
            DBException erro = Assert.Throws<DBException>(() => new BLComando(comando).InsertWithParameters(new List<IParametro> { NovoParametro("Latitude"), NovoParametro(null) }));

            Assert.Equal("Falta preencher um valor obrigatório.", erro.Message);
            Assert.Empty(new BLComando().GetComandosByProtocolo(comando.ProtocoloID));
        }

        [Fact]
        public void Protocolo_ApagarUmProtocoloComComandosDaErroEmPortugues()
        {
            Protocolo protocolo = NovoProtocolo();
            new BLComando(NovoComando(protocolo.ProtocoloID, NovoTipoComando().TipoComandoID)).Insert();

            // The protocol still has one command, so Delete is refused with the translated message
            // and the protocol can still be read.
            DBException erro = Assert.Throws<DBException>(() => new BLProtocolo(protocolo).Delete());

            Assert.Equal(Referenciado, erro.Message);
            Assert.NotNull(new BLProtocolo().GetProtocoloByID(protocolo.ProtocoloID));
        }

        [Fact]
        public void Protocolo_ValidaDesignacaoEHandler()
        {
            Protocolo protocolo = new Protocolo();
            // bl keeps the protocolo object, so each field change below is seen by the next call
            // without building a new BL.
            BLProtocolo bl = new BLProtocolo(protocolo);
            protocolo.Handler = 1;
            // Designacao: null counts as missing and empty as invalid. Handler: Int32.MinValue
            // counts as missing, while 0 is accepted, and Validate returns true instead of
            // throwing once every field passes.
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            protocolo.Designacao = "";
            Assert.Throws<ArgumentException>(() => bl.Insert());
            protocolo.Designacao = "P";
            protocolo.Handler = Int32.MinValue;
            Assert.Throws<ArgumentNullException>(() => bl.Update());
            protocolo.Handler = 0;
            Assert.True(bl.Validate());
        }

        [Fact]
        public void TipoComando_ValidaDesignacao()
        {
            TipoComando tipo = new TipoComando();
            BLTipoComando bl = new BLTipoComando(tipo);
            // Insert and Update share the same Designacao check: null gives ArgumentNullException
            // and empty gives ArgumentException.
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            tipo.Designacao = "";
            Assert.Throws<ArgumentException>(() => bl.Update());
        }

        [Fact]
        public void Comando_ValidaDesignacaoComandoETipo()
        {
            // ProtocoloID stays Int32.MinValue, yet Validate returns true at the end, so it is not
            // part of this validation.
            Comando comando = NovoComando(Int32.MinValue, 1);
            BLComando bl = new BLComando(comando);
            comando.Designacao = null;
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            comando.Designacao = "";
            Assert.Throws<ArgumentException>(() => bl.Insert());
            comando.Designacao = "C";
            comando.CommandSTR = null;
            Assert.Throws<ArgumentNullException>(() => bl.Update());
            comando.CommandSTR = "";
            Assert.Throws<ArgumentException>(() => bl.Update());
            comando.CommandSTR = "AT";
            comando.TipoComando = Int32.MinValue;
            // InsertWithParameters validates the command first, so the null parameter list is
            // never reached: TipoComando Int32.MinValue counts as missing, 0 as invalid, and 1 as
            // valid.
            Assert.Throws<ArgumentNullException>(() => bl.InsertWithParameters(null));
            comando.TipoComando = 0;
            Assert.Throws<ArgumentException>(() => bl.InsertWithParameters(null));
            comando.TipoComando = 1;
            Assert.True(bl.Validate());
        }

        [Fact]
        public void Parametro_ValidaNomeETipoDados()
        {
            Parametro parametro = NovoParametro(null);
            BLParametro bl = new BLParametro(parametro);
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            parametro.Nome = "";
            Assert.Throws<ArgumentException>(() => bl.Insert());
            parametro.Nome = "N";
            // TipoDados Int32.MinValue counts as missing and -1 as invalid, but 0 is valid here,
            // unlike TipoComando, where 0 fails.
            parametro.TipoDados = Int32.MinValue;
            Assert.Throws<ArgumentNullException>(() => bl.Update());
            parametro.TipoDados = -1;
            Assert.Throws<ArgumentException>(() => bl.Update());
            parametro.TipoDados = 0;
            Assert.True(bl.Validate());
        }
    }
}
