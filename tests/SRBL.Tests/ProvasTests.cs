/*
 * Tests that drive the race and stage business classes, and the lookup tables around them, against
 * stored rows and then read the results back through the same classes' getters. Most tests follow
 * one cycle: insert or create through a Dados helper, read back by ID, update through a second BL
 * instance set up with an object initializer, list with GetAllObjects, delete, and confirm that
 * the lookup returns null. The validation tests change one field at a time, so each required field
 * is shown to give ArgumentNullException when null and ArgumentException when empty. Lists may
 * also hold rows from other tests, so most checks use Contains rather than an exact match.
 */
using System;
using System.Collections;
using System.Linq;
using SRBL.Provas;
using SRODL.ClassDefinition.Anexos;
using SRODL.ClassDefinition.Pessoas;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Races, stages, their states and the race lookup tables, through the business classes.
    /// </summary>
    public class ProvasTests
    {
        /// <summary>
        /// Full cycle for a race. The first read-back expects the race returned by Dados.NovaProva
        /// to be stored already, because the test never calls Insert here.
        /// </summary>
        [Fact]
        public void Prova_InsereLeActualizaListaEApaga()
        {
            Prova prova = Dados.NovaProva();
            BLProva bl = new BLProva(prova);
            Assert.Equal(prova.Nome, bl.GetProvaByID(prova.ProvaID).Nome);

            prova.Localizacao = "Porto";
            // The update goes through a separate BLProva that is given the same object through its
            // Prova property. The change must still appear in bl's list, so the stored row is what
            // changes and not some state held by one BL instance.
            new BLProva { Prova = prova }.Update();
            Assert.Contains(bl.GetAllObjects().Cast<Prova>(), p => p.ProvaID == prova.ProvaID && p.Localizacao == "Porto");

            // After bl deletes the race it was built with, GetProvaByID is expected to return null
            // for that ID rather than throw.
            bl.Delete();
            Assert.Null(bl.GetProvaByID(prova.ProvaID));
        }

        [Fact]
        public void Prova_GetProvaByEstadoDevolveSoAsDesseEstado()
        {
            Prova emCurso = Dados.NovaProva();
            // The state is set after creation and saved with Update. semEstado keeps whatever
            // state Dados.NovaProva gave it, and the assertions below require that state not to be
            // EmCurso.
            emCurso.EstadoEtapaProvaID = (int)EstadoEtapaProvaEnum.EmCurso;
            new BLProva(emCurso).Update();
            Prova semEstado = Dados.NovaProva();

            // GetProvaByEstado takes the enum value and returns an untyped ArrayList, so each
            // check casts the items to Prova first.
            ArrayList lista = new BLProva().GetProvaByEstado(EstadoEtapaProvaEnum.EmCurso);

            Assert.Contains(lista.Cast<Prova>(), p => p.ProvaID == emCurso.ProvaID);
            Assert.DoesNotContain(lista.Cast<Prova>(), p => p.ProvaID == semEstado.ProvaID);
        }

        [Fact]
        public void Prova_ValidarProvaExigeSafetyBox()
        {
            ParticipacaoProva participacao = new ParticipacaoProva();
            BLProva bl = new BLProva();
            // A participation with no SafetyBoxID set makes ValidarProva return false instead of
            // throwing. Once the participation points at a stored safety box, the same call
            // returns true.
            Assert.False(bl.ValidarProva(participacao));

            participacao.SafetyBoxID = Dados.NovaSafetyBox().SafetyBoxID;
            Assert.True(bl.ValidarProva(participacao));
        }

        [Fact]
        public void Prova_NomeELocalizacaoObrigatorios()
        {
            Prova prova = new Prova();
            // Localizacao is filled first so that only Nome is missing. Later the roles are
            // swapped with a valid Nome, which shows that each field is checked on its own.
            prova.Localizacao = "Lisboa";
            Assert.Throws<ArgumentNullException>(() => new BLProva(prova).Insert());
            prova.Nome = "";
            Assert.Throws<ArgumentException>(() => new BLProva(prova).Insert());

            prova.Nome = Dados.Unico("Prova ");
            prova.Localizacao = null;
            Assert.Throws<ArgumentNullException>(() => new BLProva(prova).Insert());
            prova.Localizacao = "";
            Assert.Throws<ArgumentException>(() => new BLProva(prova).Insert());
        }

        [Fact]
        public void Prova_ApagarComEtapasDaErroEmPortugues()
        {
            Prova prova = Dados.NovaProva();
            Dados.NovaEtapa(prova.ProvaID);

            // A race that still has a stage cannot be deleted. The failure arrives as a
            // DBException whose message is Portuguese text about the record being used by another
            // record or referring to one that does not exist, and the race is still readable
            // afterwards.
            DBException erro = Assert.Throws<DBException>(() => new BLProva(prova).Delete());

            Assert.Equal("O registo está a ser usado noutro registo, ou o registo a que se refere não existe.", erro.Message);
            Assert.NotNull(new BLProva().GetProvaByID(prova.ProvaID));
        }

        [Fact]
        public void Etapa_InsereLeActualizaListaEApaga()
        {
            Prova prova = Dados.NovaProva();
            Etapa etapa = Dados.NovaEtapa(prova.ProvaID);
            BLEtapa bl = new BLEtapa(etapa);
            // GetEtapaByID needs both the race ID and the stage ID. The same stage ID asked for
            // under a newly created race gives null, so a stage is only found through its own
            // race.
            Assert.Equal(etapa.Nome, bl.GetEtapaByID(prova.ProvaID, etapa.EtapaID).Nome);
            Assert.Null(bl.GetEtapaByID(Dados.NovaProva().ProvaID, etapa.EtapaID));

            etapa.Nome = Dados.Unico("Etapa ");
            // As with the race, the update goes through a second BLEtapa, and bl's list must then
            // show the new Nome.
            new BLEtapa { Etapa = etapa }.Update();
            Assert.Contains(bl.GetAllObjects().Cast<Etapa>(), e => e.EtapaID == etapa.EtapaID && e.Nome == etapa.Nome);

            bl.Delete();
            Assert.Null(bl.GetEtapaByID(prova.ProvaID, etapa.EtapaID));
        }

        [Fact]
        public void Etapa_ConsultasPorProvaEstadoEVirtual()
        {
            // Two stages share one race. The virtual one is inserted directly so that it also
            // starts in the EmCurso state, and a third stage is created under a different race so
            // the per-race queries have something to exclude.
            Prova prova = Dados.NovaProva();
            Etapa normal = Dados.NovaEtapa(prova.ProvaID);
            Etapa virtualEmCurso = new Etapa();
            virtualEmCurso.ProvaID = prova.ProvaID;
            virtualEmCurso.Nome = Dados.Unico("Etapa ");
            virtualEmCurso.Virtual = true;
            virtualEmCurso.EstadoEtapaProvaID = (int)EstadoEtapaProvaEnum.EmCurso;
            new BLEtapa(virtualEmCurso).Insert();
            Dados.NovaEtapa(Dados.NovaProva().ProvaID);
            BLEtapa bl = new BLEtapa();

            // Only this race's two stages are expected, in the order they were created. The stage
            // of the other race must not appear.
            Assert.Equal(new int[] { normal.EtapaID, virtualEmCurso.EtapaID }, bl.GetEtapasByProvaID(prova.ProvaID).Cast<Etapa>().Select(e => e.EtapaID));
            ArrayList emCurso = bl.GetEtapasByProvaIDAndEstado(prova.ProvaID, EstadoEtapaProvaEnum.EmCurso);
            // Only the virtual stage was set to EmCurso, so the filtered list must hold exactly
            // that one stage. This also requires the stage made by Dados.NovaEtapa to be in some
            // other state.
            Assert.Equal(virtualEmCurso.EtapaID, Assert.Single(emCurso.Cast<Etapa>()).EtapaID);
            Assert.Equal(virtualEmCurso.EtapaID, bl.GetEtapaVirtual(prova.ProvaID).EtapaID);
            // GetEtapaVirtual returns null, not an exception, for a race that has no virtual
            // stage.
            Assert.Null(bl.GetEtapaVirtual(Dados.NovaProva().ProvaID));
        }

        [Fact]
        public void Etapa_NomeEProvaObrigatorios()
        {
            Etapa etapa = new Etapa();
            etapa.ProvaID = Dados.NovaProva().ProvaID;
            // Nome is checked first, so Nome null or empty fails while ProvaID is still valid.
            Assert.Throws<ArgumentNullException>(() => new BLEtapa(etapa).Insert());
            etapa.Nome = "";
            Assert.Throws<ArgumentException>(() => new BLEtapa(etapa).Insert());

            etapa.Nome = Dados.Unico("Etapa ");
            // With a valid Nome, a ProvaID of Int32.MinValue is rejected like an absent value,
            // with ArgumentNullException. A ProvaID of 0 counts as present but not allowed, and
            // gives ArgumentException.
            etapa.ProvaID = Int32.MinValue;
            Assert.Throws<ArgumentNullException>(() => new BLEtapa(etapa).Insert());
            etapa.ProvaID = 0;
            Assert.Throws<ArgumentException>(() => new BLEtapa(etapa).Insert());
        }

        [Fact]
        public void EstadoEtapaProva_InsereLeActualizaListaEApaga()
        {
            EstadoEtapaProva estado = new EstadoEtapaProva();
            estado.Estado = Dados.Unico("Estado ");
            BLEstadoEtapaProva bl = new BLEstadoEtapaProva(estado);
            // Insert writes the new EstadoEtapaProvaID back into the object, which is what lets
            // the next line look the row up by it.
            bl.Insert();
            Assert.Equal(estado.Estado, bl.GetEstadoEtapaProvaByID(estado.EstadoEtapaProvaID).Estado);
            // The enum overload reads the row already stored for EmCurso, whose text must be "Em
            // curso". This test therefore depends on that lookup row existing in the database.
            Assert.Equal("Em curso", bl.GetEstadoEtapaProvaByID(EstadoEtapaProvaEnum.EmCurso).Estado);

            estado.Estado = Dados.Unico("Estado ");
            new BLEstadoEtapaProva { EstadoEtapaProva = estado }.Update();
            Assert.Contains(bl.GetAllObjects().Cast<EstadoEtapaProva>(), e => e.EstadoEtapaProvaID == estado.EstadoEtapaProvaID && e.Estado == estado.Estado);

            bl.Delete();
            Assert.Null(bl.GetEstadoEtapaProvaByID(estado.EstadoEtapaProvaID));
        }

        [Fact]
        public void EstadoParticipacao_InsereLeActualizaListaEApaga()
        {
            EstadoParticipacao estado = new EstadoParticipacao();
            estado.Estado = Dados.Unico("Estado ");
            BLEstadoParticipacao bl = new BLEstadoParticipacao(estado);
            bl.Insert();
            Assert.Equal(estado.Estado, bl.GetEstadoParticipacaoByID(estado.EstadoParticipacaoID).Estado);

            estado.Estado = Dados.Unico("Estado ");
            new BLEstadoParticipacao { EstadoParticipacao = estado }.Update();
            // The new row's int ID is cast to EstadoParticipacaoEnum to reach the enum overload,
            // which must find the same row as the int overload.
            Assert.Equal(estado.Estado, bl.GetEstadoParticipacaoByID((EstadoParticipacaoEnum)estado.EstadoParticipacaoID).Estado);
            Assert.Contains(bl.GetAllObjects().Cast<EstadoParticipacao>(), e => e.EstadoParticipacaoID == estado.EstadoParticipacaoID);

            bl.Delete();
            Assert.Null(bl.GetEstadoParticipacaoByID(estado.EstadoParticipacaoID));
        }

        [Fact]
        public void ModoFuncionamento_InsereLeActualizaListaEApaga()
        {
            ModoFuncionamento modo = new ModoFuncionamento();
            modo.Modo = Dados.Unico("Modo ");
            BLModoFuncionamento bl = new BLModoFuncionamento(modo);
            bl.Insert();
            Assert.Equal(modo.Modo, bl.GetModoFuncionamentoByID(modo.ModoFuncionamentoID).Modo);

            modo.Modo = Dados.Unico("Modo ");
            new BLModoFuncionamento { ModoFuncionamento = modo }.Update();
            // Same check for operating modes: the enum overload, given the cast ID of the fresh
            // row, returns the updated Modo.
            Assert.Equal(modo.Modo, bl.GetModoFuncionamentoByID((ModoFuncionamentoEnum)modo.ModoFuncionamentoID).Modo);
            Assert.Contains(bl.GetAllObjects().Cast<ModoFuncionamento>(), m => m.ModoFuncionamentoID == modo.ModoFuncionamentoID);

            bl.Delete();
            Assert.Null(bl.GetModoFuncionamentoByID(modo.ModoFuncionamentoID));
        }

        [Fact]
        public void Organizador_InsereLeActualizaListaEApaga()
        {
            Organizador organizador = new Organizador();
            organizador.Nome = Dados.Unico("Organizador ");
            BLOrganizador bl = new BLOrganizador(organizador);
            bl.Insert();
            Assert.Equal(organizador.Nome, bl.GetOrganizadorByID(organizador.OrganizadorID).Nome);

            organizador.Nome = Dados.Unico("Organizador ");
            new BLOrganizador { Organizador = organizador }.Update();
            Assert.Contains(bl.GetAllObjects().Cast<Organizador>(), o => o.OrganizadorID == organizador.OrganizadorID && o.Nome == organizador.Nome);

            bl.Delete();
            Assert.Null(bl.GetOrganizadorByID(organizador.OrganizadorID));
        }

        [Fact]
        public void Indicativo_InsereLeActualizaListaEApaga()
        {
            Indicativo indicativo = new Indicativo();
            // Both Codigo and Pais are required. Pais is given a distinct value so the row can be
            // recognised, and the update changes only Codigo.
            indicativo.Codigo = "+351";
            indicativo.Pais = Dados.Unico("Portugal ");
            BLIndicativo bl = new BLIndicativo(indicativo);
            bl.Insert();
            Assert.Equal(indicativo.Pais, bl.GetIndicativoByID(indicativo.IndicativoID).Pais);

            indicativo.Codigo = "+34";
            new BLIndicativo { Indicativo = indicativo }.Update();
            Assert.Contains(bl.GetAllObjects().Cast<Indicativo>(), i => i.IndicativoID == indicativo.IndicativoID && i.Codigo == "+34");

            bl.Delete();
            Assert.Null(bl.GetIndicativoByID(indicativo.IndicativoID));
        }

        [Fact]
        public void TabelasAuxiliares_TextosObrigatorios()
        {
            // Each lookup table rejects its text field when it is null or empty, before anything
            // is stored. For Indicativo, each of its two fields is tested while the other one is
            // valid.
            EstadoEtapaProva estadoEtapa = new EstadoEtapaProva();
            Assert.Throws<ArgumentNullException>(() => new BLEstadoEtapaProva(estadoEtapa).Insert());
            estadoEtapa.Estado = "";
            Assert.Throws<ArgumentException>(() => new BLEstadoEtapaProva(estadoEtapa).Insert());

            EstadoParticipacao estadoParticipacao = new EstadoParticipacao();
            Assert.Throws<ArgumentNullException>(() => new BLEstadoParticipacao(estadoParticipacao).Insert());
            estadoParticipacao.Estado = "";
            Assert.Throws<ArgumentException>(() => new BLEstadoParticipacao(estadoParticipacao).Insert());

            ModoFuncionamento modo = new ModoFuncionamento();
            Assert.Throws<ArgumentNullException>(() => new BLModoFuncionamento(modo).Insert());
            modo.Modo = "";
            Assert.Throws<ArgumentException>(() => new BLModoFuncionamento(modo).Insert());

            Organizador organizador = new Organizador();
            Assert.Throws<ArgumentNullException>(() => new BLOrganizador(organizador).Insert());
            organizador.Nome = "";
            Assert.Throws<ArgumentException>(() => new BLOrganizador(organizador).Insert());

            Indicativo indicativo = new Indicativo();
            indicativo.Pais = "Portugal";
            Assert.Throws<ArgumentNullException>(() => new BLIndicativo(indicativo).Insert());
            indicativo.Codigo = "";
            Assert.Throws<ArgumentException>(() => new BLIndicativo(indicativo).Insert());
            indicativo.Codigo = "+351";
            indicativo.Pais = null;
            Assert.Throws<ArgumentNullException>(() => new BLIndicativo(indicativo).Insert());
            indicativo.Pais = "";
            Assert.Throws<ArgumentException>(() => new BLIndicativo(indicativo).Insert());
        }

        [Fact]
        public void ConfigSB_ConfigSBDetalhe_InsereActualizaListaEApaga()
        {
            // Neither a ConfigSB nor a ConfigSBDetalhe needs any field set for Insert to succeed.
            // Their links to a race and to each other are added later through Update.
            ConfigSB config = new ConfigSB();
            BLConfigSB blConfig = new BLConfigSB(config);
            blConfig.Insert();
            ConfigSBDetalhe detalhe = new ConfigSBDetalhe();
            BLConfigSBDetalhe blDetalhe = new BLConfigSBDetalhe(detalhe);
            blDetalhe.Insert();

            config.ProvaID = Dados.NovaProva().ProvaID;
            new BLConfigSB { ConfigSB = config }.Update();
            detalhe.ConfigSBID = config.ConfigSBID;
            new BLConfigSBDetalhe { ConfigSBDetalhe = detalhe }.Update();
            Assert.Contains(blConfig.GetAllObjects().Cast<ConfigSB>(), c => c.ConfigSBID == config.ConfigSBID && c.ProvaID == config.ProvaID);
            Assert.Contains(blDetalhe.GetAllObjects().Cast<ConfigSBDetalhe>(), d => d.ConfigSBDetalheID == detalhe.ConfigSBDetalheID && d.ConfigSBID == config.ConfigSBID);

            // The detail, which points at the config through ConfigSBID, is deleted before the
            // config itself. Afterwards neither list may contain its row.
            blDetalhe.Delete();
            blConfig.Delete();
            Assert.DoesNotContain(blDetalhe.GetAllObjects().Cast<ConfigSBDetalhe>(), d => d.ConfigSBDetalheID == detalhe.ConfigSBDetalheID);
            Assert.DoesNotContain(blConfig.GetAllObjects().Cast<ConfigSB>(), c => c.ConfigSBID == config.ConfigSBID);
        }

        [Fact]
        public void FuncaoProva_InsereActualizaListaEApaga()
        {
            FuncaoProva funcao = new FuncaoProva();
            funcao.ProvaID = Dados.NovaProva().ProvaID;
            BLFuncaoProva bl = new BLFuncaoProva(funcao);
            bl.Insert();
            // Insert fills FuncaoProvaID, and the role is then found through the race it belongs
            // to.
            Assert.Contains(bl.GetFuncaoProvaByProvaID(funcao.ProvaID).Cast<FuncaoProva>(), f => f.FuncaoProvaID == funcao.FuncaoProvaID);

            int provaAntiga = funcao.ProvaID;
            funcao.ProvaID = Dados.NovaProva().ProvaID;
            // Moving the role to another race through Update must empty the old race's list and
            // make the role appear under the new race.
            new BLFuncaoProva { FuncaoProva = funcao }.Update();
            Assert.Empty(bl.GetFuncaoProvaByProvaID(provaAntiga));
            Assert.Contains(bl.GetFuncaoProvaByProvaID(funcao.ProvaID).Cast<FuncaoProva>(), f => f.FuncaoProvaID == funcao.FuncaoProvaID);
            Assert.Contains(bl.GetAllObjects().Cast<FuncaoProva>(), f => f.FuncaoProvaID == funcao.FuncaoProvaID);

            bl.Delete();
            Assert.Empty(bl.GetFuncaoProvaByProvaID(funcao.ProvaID));
        }
    }
}
