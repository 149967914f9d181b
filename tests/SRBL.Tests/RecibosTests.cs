/*
 * Tests for the receipt business classes: banks, cheques and the deposits that link a race and a
 * vehicle to a cheque. Each entity goes through insert, read, update, list and delete. The cheque
 * and deposit tests build several rows that differ in race, date or cheque, so that the filtering
 * queries have rows to leave out.
 */
using System;
using System.Linq;
using SRBL.Recibos;
using SRODL.ClassDefinition.Provas;
using SRODL.ClassDefinition.Recibos;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Banks, cheques and deposits through their business classes.
    /// </summary>
    public class RecibosTests
    {
        /// <summary>
        /// Stores a cheque for a race with the given date and returns the object with ChequeID
        /// filled in by Insert.
        /// </summary>
        private static Cheque NovoCheque(int provaID, DateTime data)
        {
            Cheque cheque = new Cheque();
            cheque.ProvaID = provaID;
            cheque.Data = data;
            new BLCheque(cheque).Insert();
            return cheque;
        }

        [Fact]
        public void Banco_InsereLeActualizaListaEApaga()
        {
            Banco banco = new Banco();
            banco.Nome = Dados.Unico("Banco ");
            BLBanco bl = new BLBanco(banco);
            bl.Insert();
            Assert.Equal(banco.Nome, bl.GetBancoByID(banco.BancoID).Nome);

            // The update goes through a second BLBanco, and the read through bl must return the
            // new Nome.
            banco.Nome = Dados.Unico("Novo ");
            new BLBanco { Banco = banco }.Update();
            Assert.Equal(banco.Nome, bl.GetBancoByID(banco.BancoID).Nome);
            Assert.Contains(bl.GetAllObjects().Cast<Banco>(), b => b.BancoID == banco.BancoID);

            bl.Delete();
            Assert.Null(bl.GetBancoByID(banco.BancoID));
        }

        [Fact]
        public void Banco_Validacao_NomeObrigatorio()
        {
            Banco banco = new Banco();
            // An unset Nome gives ArgumentNullException, and an empty one gives ArgumentException.
            Assert.Throws<ArgumentNullException>(() => new BLBanco(banco).Insert());
            banco.Nome = "";
            Assert.Throws<ArgumentException>(() => new BLBanco(banco).Insert());
        }

        [Fact]
        public void Cheque_InsereLeActualizaListaEApaga()
        {
            Cheque cheque = NovoCheque(Dados.NovaProva().ProvaID, DateTime.Today);
            BLCheque bl = new BLCheque(cheque);
            // The stored date comes back equal to DateTime.Today, so a midnight value is stored
            // without shifting.
            Assert.Equal(DateTime.Today, bl.GetChequeByID(cheque.ChequeID).Data);

            cheque.Data = DateTime.Today.AddDays(-2);
            new BLCheque { Cheque = cheque }.Update();
            Assert.Equal(cheque.Data, bl.GetChequeByID(cheque.ChequeID).Data);
            Assert.Contains(bl.GetAllObjects().Cast<Cheque>(), c => c.ChequeID == cheque.ChequeID);

            bl.Delete();
            Assert.Null(bl.GetChequeByID(cheque.ChequeID));
        }

        [Fact]
        public void Cheque_GetChequesValidos_DaProvaAteNDiasAntesDeHoje()
        {
            // Four cheques are made: today and today minus 5 for this race, today minus 6 for this
            // race, and today for a different race.
            int provaID = Dados.NovaProva().ProvaID;
            Cheque hoje = NovoCheque(provaID, DateTime.Today);
            Cheque limite = NovoCheque(provaID, DateTime.Today.AddDays(-5));
            NovoCheque(provaID, DateTime.Today.AddDays(-6));
            NovoCheque(Dados.NovaProva().ProvaID, DateTime.Today);

            // With 5 days, only the cheques dated today and today minus 5 are returned, so the
            // cutoff includes the boundary day. The cheque from 6 days ago and the one belonging
            // to another race are excluded, and the result is expected in this exact order.
            Assert.Equal(new int[] { hoje.ChequeID, limite.ChequeID }, new BLCheque().GetChequesValidos(provaID, 5).Cast<Cheque>().Select(c => c.ChequeID).ToArray());
        }

        [Fact]
        public void Caucao_InsereActualizaListaEApaga_EContaOsDoCheque()
        {
            Prova prova = Dados.NovaProva();
            ParticipacaoProva participacao = Dados.NovaParticipacao(prova.ProvaID);
            Cheque cheque = NovoCheque(prova.ProvaID, DateTime.Today);
            Cheque outroCheque = NovoCheque(prova.ProvaID, DateTime.Today);
            // Three deposits are made. Two belong to this race's participations and share one
            // cheque. A third uses the same cheque under a different race and has no vehicle set,
            // which shows that VeiculoID is not required on Insert.
            Caucao caucao = new Caucao();
            caucao.ProvaID = prova.ProvaID;
            caucao.VeiculoID = participacao.VeiculoID;
            caucao.ChequeID = cheque.ChequeID;
            BLCaucao bl = new BLCaucao(caucao);
            bl.Insert();
            Caucao outra = new Caucao();
            outra.ProvaID = prova.ProvaID;
            outra.VeiculoID = Dados.NovaParticipacao(prova.ProvaID).VeiculoID;
            outra.ChequeID = cheque.ChequeID;
            new BLCaucao(outra).Insert();
            Caucao noutraProva = new Caucao();
            noutraProva.ProvaID = Dados.NovaProva().ProvaID;
            noutraProva.ChequeID = cheque.ChequeID;
            new BLCaucao(noutraProva).Insert();

            // Only the two deposits of this race are listed, in creation order. The count for the
            // shared cheque is 2, because the deposit of the other race is not counted.
            Assert.Equal(new int[] { caucao.CaucaoID, outra.CaucaoID }, bl.GetCaucaoByProvaID(prova.ProvaID).Cast<Caucao>().Select(c => c.CaucaoID).ToArray());
            Assert.Equal(2, bl.GetParticipacaoProvaCountWithCheque(prova.ProvaID, cheque.ChequeID));

            caucao.ChequeID = outroCheque.ChequeID;
            // Moving one deposit to the second cheque splits the count to 1 for each cheque.
            new BLCaucao { Caucao = caucao }.Update();
            Assert.Equal(1, bl.GetParticipacaoProvaCountWithCheque(prova.ProvaID, cheque.ChequeID));
            Assert.Equal(1, bl.GetParticipacaoProvaCountWithCheque(prova.ProvaID, outroCheque.ChequeID));
            Assert.Contains(bl.GetAllObjects().Cast<Caucao>(), c => c.CaucaoID == caucao.CaucaoID);

            bl.Delete();
            // After deleting the first deposit, the race has only the other deposit left.
            Assert.Equal(new int[] { outra.CaucaoID }, bl.GetCaucaoByProvaID(prova.ProvaID).Cast<Caucao>().Select(c => c.CaucaoID).ToArray());
        }
    }
}
