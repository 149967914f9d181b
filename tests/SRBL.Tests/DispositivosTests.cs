/*
 * Tests the device business classes against the database. It covers validation and storage of
 * device brands, modems, safety boxes and data loggers; the queries that list the devices of a
 * race or those still free for it; and the writes that store a device together with its SIM card
 * links. Tests build their own rows through the private helpers, Dados and CartoesTests, so the
 * assertions check for the presence or absence of those rows rather than whole-table counts. The
 * last test checks that a failing device write with cards leaves neither the device nor any link
 * stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SRBL.Cartoes;
using SRBL.Dispositivos;
using SRBL.Provas;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Device brands, modems, safety boxes and data loggers, with their SIM cards and races.
    /// </summary>
    public class DispositivosTests
    {
        private static Modem NovoModem(string baudrate)
        {
            Modem modem = new Modem();
            modem.Designacao = Dados.Unico("Modem ");
            modem.MarcaID = Dados.NovaMarca().MarcaID;
            // The IMEI is the time as six digits plus the counter padded to nine, giving the
            // fifteen characters that validation accepts; at 14:03:07 with counter 52502 it is
            // "140307000052502".
            modem.IMEI = DateTime.Now.ToString("HHmmss") + Dados.Unico("").PadLeft(9, '0');
            modem.Baudrate = baudrate;
            modem.Handler = 1;
            return modem;
        }

        private static Modem ModemGravado()
        {
            Modem modem = NovoModem("9600");
            new BLModem(modem).Insert();
            return modem;
        }

        private static DataLogger NovoDataLogger()
        {
            DataLogger dataLogger = new DataLogger();
            dataLogger.Designacao = Dados.Unico("DL ");
            dataLogger.MarcaID = Dados.NovaMarca().MarcaID;
            return dataLogger;
        }

        private static SafetyBox NovaSafetyBoxPorGravar()
        {
            // Unlike Dados.NovaSafetyBox, this leaves the box unstored, so a test can store it
            // through InsertWithCards.
            SafetyBox safetyBox = new SafetyBox();
            safetyBox.Designacao = Dados.Unico("SB ");
            safetyBox.MarcaID = Dados.NovaMarca().MarcaID;
            safetyBox.Password = "segredo";
            safetyBox.UnitID = "U1";
            return safetyBox;
        }

        private static void Configurar(int provaID, int modemID)
        {
            ConfigModem configuracao = new ConfigModem();
            configuracao.ProvaID = provaID;
            configuracao.ModemID = modemID;
            new BLConfigModem(configuracao).Insert();
        }

        private static List<int> CartoesDe(int dispositivoID)
        {
            // Lists the SIM card IDs linked to the device in the order the query returns them. The
            // tests compare against arrays, so order counts.
            return new BLCartaoGrupo().GetCartaoGrupoByID(dispositivoID).Cast<ICartaoGrupo>().Select(l => l.CartaoSIMID).ToList();
        }

        private static List<int> Ids<T>(ArrayList lista, Func<T, int> id)
        {
            return lista.Cast<T>().Select(id).ToList();
        }

        private static bool TemDesignacao(ArrayList dispositivos, string designacao)
        {
            // Data loggers and safety boxes are both read as IDispositivoComunicacao, so one check
            // serves both listings.
            return dispositivos.Cast<IDispositivoComunicacao>().Any(d => d.Designacao == designacao);
        }

        [Fact]
        public void DispositivoComunicacao_ValidaDesignacaoEMarcaENaoGrava()
        {
            DataLogger dispositivo = new DataLogger();
            BLDispositivoComunicacao bl = new BLDispositivoComunicacao(dispositivo);
            // A new data logger has no designation, so validation throws ArgumentNullException; an
            // empty designation gives ArgumentException instead.
            Assert.Throws<ArgumentNullException>(() => bl.Validate());
            dispositivo.Designacao = "";
            Assert.Throws<ArgumentException>(() => bl.Validate());
            // BLDataLogger.Insert runs the same check and throws before writing.
            Assert.Throws<ArgumentException>(() => new BLDataLogger(dispositivo).Insert());
            dispositivo.Designacao = "Dispositivo";
            dispositivo.MarcaID = 0;
            Assert.Throws<ArgumentException>(() => bl.Validate());
            dispositivo.MarcaID = 1;
            // A designation and a non-zero brand are enough for the base class to count the device
            // as valid.
            Assert.True(bl.IsValid);

            // The base class validates but does not persist: each write and the full listing throw
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => bl.Insert());
            Assert.Throws<NotSupportedException>(() => bl.Update());
            Assert.Throws<NotSupportedException>(() => bl.Delete());
            Assert.Throws<NotSupportedException>(() => bl.GetAllObjects());
        }

        [Fact]
        public void Marca_InsereLeActualizaListaEApaga()
        {
            Marca marca = Dados.NovaMarca();
            BLMarca bl = new BLMarca(marca);
            Assert.Equal(marca.MarcaValue, bl.GetMarcaByID(marca.MarcaID).MarcaValue);

            marca.MarcaValue = Dados.Unico("Siemens ");
            new BLMarca { Marca = marca }.Update();
            Assert.Equal(marca.MarcaValue, bl.GetMarcaByID(marca.MarcaID).MarcaValue);
            Assert.Contains(bl.GetAllObjects().Cast<IMarca>(), m => m.MarcaID == marca.MarcaID);

            bl.Delete();
            Assert.Null(bl.GetMarcaByID(marca.MarcaID));
        }

        [Fact]
        public void Marca_ValidaValorEApagarMarcaEmUsoDaErroEmPortugues()
        {
            Marca marca = new Marca();
            BLMarca bl = new BLMarca(marca);
            // Validation runs on both Insert and Update: a null value throws
            // ArgumentNullException, an empty one ArgumentException.
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            marca.MarcaValue = "";
            Assert.Throws<ArgumentException>(() => bl.Update());

            DataLogger dataLogger = NovoDataLogger();
            new BLDataLogger(dataLogger).Insert();
            // The brand is read back from the database, so the BL holds the stored row that the
            // data logger refers to.
            BLMarca emUso = new BLMarca(new BLMarca().GetMarcaByID(dataLogger.MarcaID));
            DBException erro = Assert.Throws<DBException>(() => emUso.Delete());
            // Deleting a referenced brand surfaces as a DBException carrying this fixed Portuguese
            // text.
            Assert.Equal("O registo está a ser usado noutro registo, ou o registo a que se refere não existe.", erro.Message);
        }

        [Fact]
        public void Modem_InsereLeActualizaListaEApaga()
        {
            Modem modem = NovoModem("9600");
            BLModem bl = new BLModem(modem);
            bl.Insert();
            Assert.Equal(modem.IMEI, bl.GetModemByID(modem.ModemID).IMEI);

            modem.Handler = 2;
            new BLModem { Modem = modem }.Update();
            // The update is read back by IMEI rather than by ID, which also checks that lookup.
            Assert.Equal(2, bl.GetModemByIMEI(modem.IMEI).Handler);
            Assert.Contains(bl.GetAllObjects().Cast<IModem>(), m => m.ModemID == modem.ModemID);

            bl.Delete();
            Assert.Null(bl.GetModemByID(modem.ModemID));
        }

        [Fact]
        public void Modem_ValidaImeiBaudrateEHandler()
        {
            Modem modem = NovoModem("9600");
            BLModem bl = new BLModem(modem);
            // Each step makes one field wrong while the earlier ones are valid, so each exception
            // comes from that field's check.
            modem.MarcaID = 0;
            Assert.Throws<ArgumentException>(() => bl.Insert());
            modem.MarcaID = 1;
            modem.IMEI = null;
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            modem.IMEI = "";
            Assert.Throws<ArgumentException>(() => bl.Insert());
            // Fourteen digits are rejected, on Update as well as Insert; the fifteen digits set
            // next are accepted.
            modem.IMEI = "35209900176148";
            Assert.Throws<ArgumentException>(() => bl.Update());
            modem.IMEI = "352099001761481";
            modem.Baudrate = null;
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            modem.Baudrate = "";
            Assert.Throws<ArgumentException>(() => bl.Insert());
            modem.Baudrate = "9600";
            // Int32.MinValue counts as a missing handler and throws ArgumentNullException, while 0
            // is valid.
            modem.Handler = Int32.MinValue;
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            modem.Handler = 0;
            Assert.True(bl.IsValid);
        }

        [Fact]
        public void Modem_GetDistinctBaudratesContaOsModemsDeCadaBaudrate()
        {
            // A unique number text such as "952503" gives a baudrate that no other modem of this
            // run uses. The count before is still read, defaulting to 0 when the key is absent,
            // because stored rows from earlier runs may use the same value.
            string baudrate = Dados.Unico("9");
            int antes = new BLModem().GetDistinctBaudrates().GetValueOrDefault(Int32.Parse(baudrate));
            new BLModem(NovoModem(baudrate)).Insert();
            new BLModem(NovoModem(baudrate)).Insert();

            // The result maps each baudrate to its number of modems, so two inserts raise the
            // count by exactly two.
            Assert.Equal(antes + 2, new BLModem().GetDistinctBaudrates()[Int32.Parse(baudrate)]);
        }

        [Fact]
        public void Modem_ListasDosModemsDeUmaProva()
        {
            Prova prova = Dados.NovaProva();
            // Only this race is set in progress. The other race keeps its initial state, so its
            // modem must not count as active.
            prova.EstadoEtapaProvaID = (int)EstadoEtapaProvaEnum.EmCurso;
            new BLProva(prova).Update();
            Modem daProva = ModemGravado();
            Configurar(prova.ProvaID, daProva.ModemID);
            Modem deOutra = ModemGravado();
            Configurar(Dados.NovaProva().ProvaID, deOutra.ModemID);
            int livre = ModemGravado().ModemID;
            BLModem bl = new BLModem();

            // Active modems are keyed by IMEI, while the race's modems below are keyed by modem
            // ID.
            Dictionary<string, IModem> activos = bl.GetActiveModems();
            Assert.Equal(daProva.ModemID, activos[daProva.IMEI].ModemID);
            Assert.False(activos.ContainsKey(deOutra.IMEI));

            Dictionary<int, IConfigModem> daProvaPorModem = bl.GetProvaModems(prova.ProvaID);
            Assert.Equal(prova.ProvaID, daProvaPorModem[daProva.ModemID].ProvaID);
            Assert.False(daProvaPorModem.ContainsKey(deOutra.ModemID));

            // The free modems for this race include its own configured modem and unconfigured
            // ones, but not a modem configured in another race.
            List<int> livres = Ids<IModem>(bl.GetFreeModems(prova.ProvaID), m => m.ModemID);
            Assert.Contains(daProva.ModemID, livres);
            Assert.Contains(livre, livres);
            Assert.DoesNotContain(deOutra.ModemID, livres);

            // GetModemsNotInProva leaves out this race's modem unless that modem's ID is passed as
            // the second argument, which puts it back.
            List<int> foraDaProva = Ids<IModem>(bl.GetModemsNotInProva(prova.ProvaID), m => m.ModemID);
            Assert.Contains(deOutra.ModemID, foraDaProva);
            Assert.Contains(livre, foraDaProva);
            Assert.DoesNotContain(daProva.ModemID, foraDaProva);
            Assert.Contains(daProva.ModemID, Ids<IModem>(bl.GetModemsNotInProva(prova.ProvaID, daProva.ModemID), m => m.ModemID));
        }

        [Fact]
        public void Dispositivos_InsertEUpdateWithCardsGravamAsLigacoes()
        {
            Modem modem = NovoModem("9600");
            CartaoGrupo primeira = CartoesTests.NovaLigacao();
            CartaoGrupo segunda = CartoesTests.NovaLigacao();
            // The same link objects are reused for the modem, the data logger and the safety box,
            // and each insert links their cards to the new device's ID.
            new BLModem(modem).InsertWithCards(new List<ICartaoGrupo> { primeira, segunda });
            Assert.NotNull(new BLModem().GetModemByID(modem.ModemID));
            Assert.Equal(new int[] { primeira.CartaoSIMID, segunda.CartaoSIMID }, CartoesDe(modem.ModemID));

            DataLogger dataLogger = NovoDataLogger();
            new BLDataLogger(dataLogger).InsertWithCards(new List<ICartaoGrupo> { primeira });
            Assert.NotNull(new BLDataLogger().GetDataLoggerByID(dataLogger.DataLoggerID));
            Assert.Equal(new int[] { primeira.CartaoSIMID }, CartoesDe(dataLogger.DataLoggerID));

            SafetyBox safetyBox = NovaSafetyBoxPorGravar();
            BLSafetyBox bl = new BLSafetyBox(safetyBox);
            bl.InsertWithCards(new List<ICartaoGrupo> { primeira });
            Assert.Equal(new int[] { primeira.CartaoSIMID }, CartoesDe(safetyBox.SafetyBoxID));
            safetyBox.UnitID = "U2";
            // UpdateWithCards writes the changed UnitID and replaces the links: afterwards only
            // the second card is linked, not both.
            bl.UpdateWithCards(new List<ICartaoGrupo> { segunda });
            Assert.Equal("U2", bl.GetSafetyBoxByID(safetyBox.SafetyBoxID).UnitID);
            Assert.Equal(new int[] { segunda.CartaoSIMID }, CartoesDe(safetyBox.SafetyBoxID));
        }

        [Fact]
        public void SafetyBox_InsereLeActualizaListaEApaga()
        {
            SafetyBox safetyBox = Dados.NovaSafetyBox();
            BLSafetyBox bl = new BLSafetyBox(safetyBox);
            Assert.Equal(safetyBox.UnitID, bl.GetSafetyBoxByID(safetyBox.SafetyBoxID).UnitID);

            // ApagarPosicoes is flipped so that the read-back shows Update writes it.
            safetyBox.ApagarPosicoes = true;
            new BLSafetyBox { SafetyBox = safetyBox }.Update();
            Assert.True(bl.GetSafetyBoxByID(safetyBox.SafetyBoxID).ApagarPosicoes);
            Assert.Contains(bl.GetAllObjects().Cast<ISafetyBox>(), s => s.SafetyBoxID == safetyBox.SafetyBoxID);

            bl.Delete();
            Assert.Null(bl.GetSafetyBoxByID(safetyBox.SafetyBoxID));
        }

        [Fact]
        public void SafetyBox_ValidaPasswordEUnitID()
        {
            SafetyBox safetyBox = new SafetyBox();
            safetyBox.MarcaID = 1;
            BLSafetyBox bl = new BLSafetyBox(safetyBox);
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            safetyBox.Designacao = "SB";
            Assert.Throws<ArgumentNullException>(() => bl.Insert());
            safetyBox.Password = "";
            Assert.Throws<ArgumentException>(() => bl.Insert());
            safetyBox.Password = "segredo";
            // With the password now valid, the missing UnitID is the next field checked, and
            // Update checks it too.
            Assert.Throws<ArgumentNullException>(() => bl.Update());
            safetyBox.UnitID = "";
            Assert.Throws<ArgumentException>(() => bl.Update());
        }

        [Fact]
        public void SafetyBox_GetSafetyBoxNotInProvaExcluiAsDaProva()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int daProva = Dados.NovaParticipacao(provaID).SafetyBoxID;
            int deOutra = Dados.NovaParticipacao(Dados.NovaProva().ProvaID).SafetyBoxID;
            BLSafetyBox bl = new BLSafetyBox();

            // The safety box of a participation in this race is left out of the free list, while
            // one in another race stays in. Passing its ID as the second argument puts it back.
            List<int> livres = Ids<ISafetyBox>(bl.GetSafetyBoxNotInProva(provaID), s => s.SafetyBoxID);
            Assert.Contains(deOutra, livres);
            Assert.DoesNotContain(daProva, livres);
            Assert.Contains(daProva, Ids<ISafetyBox>(bl.GetSafetyBoxNotInProva(provaID, daProva), s => s.SafetyBoxID));
        }

        [Fact]
        public void DataLogger_InsereLeActualizaListaEApaga()
        {
            DataLogger dataLogger = NovoDataLogger();
            BLDataLogger bl = new BLDataLogger(dataLogger);
            bl.Insert();
            Assert.Equal(dataLogger.Designacao, bl.GetDataLoggerByID(dataLogger.DataLoggerID).Designacao);

            dataLogger.Designacao = Dados.Unico("DL ");
            new BLDataLogger { DataLogger = dataLogger }.Update();
            Assert.Equal(dataLogger.Designacao, bl.GetDataLoggerByID(dataLogger.DataLoggerID).Designacao);
            Assert.True(TemDesignacao(bl.GetAllObjects(), dataLogger.Designacao));

            bl.Delete();
            Assert.Null(bl.GetDataLoggerByID(dataLogger.DataLoggerID));
        }

        [Fact]
        public void DataLogger_GetDataLoggerNotInProvaExcluiOsDaProva()
        {
            int provaID = Dados.NovaProva().ProvaID;
            DataLogger usado = NovoDataLogger();
            BLDataLogger bl = new BLDataLogger(usado);
            bl.Insert();
            ParticipacaoProva participacao = new ParticipacaoProva();
            participacao.ProvaID = provaID;
            participacao.VeiculoID = Dados.NovoVeiculo().VeiculoID;
            // The participation refers to the logger directly, and that is what makes the logger
            // count as used in the race.
            participacao.DataLoggerID = usado.DataLoggerID;
            new BLParticipacaoProva(participacao).Insert();
            DataLogger livre = NovoDataLogger();
            new BLDataLogger(livre).Insert();

            List<int> livres = Ids<IDataLogger>(bl.GetDataLoggerNotInProva(provaID), d => d.DataLoggerID);
            Assert.Contains(livre.DataLoggerID, livres);
            Assert.DoesNotContain(usado.DataLoggerID, livres);
            Assert.Contains(usado.DataLoggerID, Ids<IDataLogger>(bl.GetDataLoggerNotInProva(provaID, usado.DataLoggerID), d => d.DataLoggerID));
        }

        [Fact]
        public void Dispositivos_EscritaComCartoesQueFalhaNaoGravaNada()
        {
            // The second link repeats the operator group of the first, so its insert fails.
            CartaoGrupo ligacao = CartoesTests.NovaLigacao();
            List<ICartaoGrupo> repetidas = new List<ICartaoGrupo> { ligacao, ligacao };

            Modem modem = NovoModem("9600");
            // The modem write is undone along with the failing link, so no modem with its IMEI
            // remains.
            DBException erro = Assert.Throws<DBException>(() => new BLModem(modem).InsertWithCards(repetidas));
            Assert.Equal("Já existe um registo com estes dados.", erro.Message);
            Assert.Null(new BLModem().GetModemByIMEI(modem.IMEI));

            DataLogger dataLogger = NovoDataLogger();
            Assert.Throws<DBException>(() => new BLDataLogger(dataLogger).InsertWithCards(repetidas));
            Assert.False(TemDesignacao(new BLDataLogger().GetAllObjects(), dataLogger.Designacao));

            SafetyBox nova = NovaSafetyBoxPorGravar();
            Assert.Throws<DBException>(() => new BLSafetyBox(nova).InsertWithCards(repetidas));
            Assert.False(TemDesignacao(new BLSafetyBox().GetAllObjects(), nova.Designacao));

            SafetyBox safetyBox = Dados.NovaSafetyBox();
            BLSafetyBox bl = new BLSafetyBox(safetyBox);
            string designacao = safetyBox.Designacao;
            safetyBox.Designacao = Dados.Unico("SB ");
            // The designation was changed only in memory. After the failed update, the stored
            // designation is still the old one and the box has no links.
            Assert.Throws<DBException>(() => bl.UpdateWithCards(repetidas));
            Assert.Equal(designacao, bl.GetSafetyBoxByID(safetyBox.SafetyBoxID).Designacao);
            Assert.Empty(CartoesDe(safetyBox.SafetyBoxID));
        }
    }
}
