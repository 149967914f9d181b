/*
 * Exercises BLPendente against the database, relying on each race from Dados.NovaProva starting
 * with empty queues, so counts and pops see only the items the test adds through Novo. The four
 * queues (Voz, Dados, Rotas, GPRS) are driven through parallel arrays of bound methods, indexed
 * the same way as the queue names. The tests check that pops take the oldest item of their own
 * queue, that counts and clears stay within one race, that concurrent pops take each item once,
 * and that ProvaID is validated and database errors are translated.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using SRODL;
using SRODL.ClassDefinition.Pendente;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// The pending queues of a race through BLPendente.
    /// </summary>
    public class PendenteTests
    {
        /// <summary>
        /// The Portuguese text of a missing parent or a row still referenced (23503).
        /// </summary>
        public const string Referenciado = "O registo está a ser usado noutro registo, ou o registo a que se refere não existe.";

        /// <summary>
        /// Inserts an item for the given race and queue and returns the same object; callers read
        /// PendenteID from it afterwards, so the tests rely on Insert writing the new ID back onto
        /// the object.
        /// </summary>
        private static Pendente Novo(int provaID, string fila)
        {
            Pendente pendente = new Pendente();
            pendente.ProvaID = provaID;
            pendente.Fila = fila;
            new BLPendente(pendente).Insert();
            return pendente;
        }

        /// <summary>
        /// Finds an item by scanning the full list rather than by ID, so a null after Delete means
        /// the row is gone from the list itself.
        /// </summary>
        private static IPendente NaLista(int pendenteID)
        {
            return new BLPendente().GetAllObjects().Cast<IPendente>().FirstOrDefault(p => p.PendenteID == pendenteID);
        }

        [Fact]
        public void Pendente_InsertUpdateListDelete()
        {
            Pendente pendente = Novo(Dados.NovaProva().ProvaID, FilaPendente.Voz);
            Assert.Equal(FilaPendente.Voz, NaLista(pendente.PendenteID).Fila);

            pendente.Fila = FilaPendente.Dados;
            // bl is built from the same object before the update and used only for the final
            // Delete, so both the constructor and the Pendente property setter are exercised on
            // one row.
            BLPendente bl = new BLPendente(pendente);
            new BLPendente { Pendente = pendente }.Update();
            Assert.Equal(FilaPendente.Dados, NaLista(pendente.PendenteID).Fila);

            bl.Delete();
            Assert.Null(NaLista(pendente.PendenteID));
        }

        [Fact]
        public void Pendente_PopTiraOMaisAntigoDaSuaFilaEDepoisNull()
        {
            int provaID = Dados.NovaProva().ProvaID;
            BLPendente bl = new BLPendente();
            // pops and filas are paired by index; reordering one without the other would make each
            // pop read a queue it did not fill.
            Func<int, IPendente>[] pops = new Func<int, IPendente>[] { bl.PopVoz, bl.PopDados, bl.PopRotas, bl.PopGPRS };
            string[] filas = new string[] { FilaPendente.Voz, FilaPendente.Dados, FilaPendente.Rotas, FilaPendente.GPRS };
            int[] primeiros = new int[4];
            int[] segundos = new int[4];
            for (int i = 0; i < 4; i++)
            {
                primeiros[i] = Novo(provaID, filas[i]).PendenteID;
                segundos[i] = Novo(provaID, filas[i]).PendenteID;
            }
            for (int i = 0; i < 4; i++)
            {
                // Each queue holds two items, so the first pop must return the first inserted ID,
                // the second pop the next one, and a third pop null. Since all four queues hold
                // items for this race, that null also shows a pop never takes items from another
                // queue.
                Assert.Equal(primeiros[i], pops[i](provaID).PendenteID);
                Assert.Equal(segundos[i], pops[i](provaID).PendenteID);
                Assert.Null(pops[i](provaID));
            }
        }

        [Fact]
        public void Pendente_CountEClearActuamNumaFilaEClearAllEmTodasDaProva()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int outraProvaID = Dados.NovaProva().ProvaID;
            BLPendente bl = new BLPendente();
            Func<int, int>[] counts = new Func<int, int>[] { bl.CountVoz, bl.CountDados, bl.CountRotas, bl.CountGPRS };
            Action<int>[] clears = new Action<int>[] { bl.ClearVoz, bl.ClearDados, bl.ClearRotas, bl.ClearGPRS };
            string[] filas = new string[] { FilaPendente.Voz, FilaPendente.Dados, FilaPendente.Rotas, FilaPendente.GPRS };
            for (int i = 0; i < 4; i++)
            {
                Novo(provaID, filas[i]);
                Novo(provaID, filas[i]);
                // The other race gets one item per queue so each count and clear can be checked
                // not to reach beyond its own race.
                Novo(outraProvaID, filas[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                // Expected per queue: 2 before the clear, 0 after it, while the other race keeps
                // its 1.
                Assert.Equal(2, counts[i](provaID));
                clears[i](provaID);
                Assert.Equal(0, counts[i](provaID));
                Assert.Equal(1, counts[i](outraProvaID));
            }

            Novo(provaID, FilaPendente.Voz);
            Novo(provaID, FilaPendente.GPRS);
            // ClearAll empties every queue of this race; the other race still holding 1 in GPRS
            // shows it stays within the race.
            bl.ClearAll(provaID);
            Assert.Equal(0, bl.CountVoz(provaID));
            Assert.Equal(0, bl.CountGPRS(provaID));
            Assert.Equal(1, bl.CountGPRS(outraProvaID));
        }

        [Fact]
        public async Task Pendente_PopsConcorrentesTiramCadaItemUmaVez()
        {
            int provaID = Dados.NovaProva().ProvaID;
            // 20 items shared by 4 tasks of 5 pops each gives exactly as many pops as items, so
            // any null (recorded as 0) or any ID taken twice leaves fewer than 20 distinct IDs.
            for (int i = 0; i < 20; i++)
            {
                Novo(provaID, FilaPendente.Dados);
            }
            ConcurrentBag<int> tirados = new ConcurrentBag<int>();
            Task[] tarefas = new Task[4];
            for (int t = 0; t < tarefas.Length; t++)
            {
                // LongRunning asks for dedicated threads so the pops overlap; each task builds its
                // own BLPendente, so no instance is shared between threads.
                tarefas[t] = Task.Factory.StartNew(() =>
                {
                    BLPendente bl = new BLPendente();
                    for (int i = 0; i < 5; i++)
                    {
                        IPendente item = bl.PopDados(provaID);
                        tirados.Add(item == null ? 0 : item.PendenteID);
                    }
                }, TaskCreationOptions.LongRunning);
            }
            await Task.WhenAll(tarefas);

            Assert.DoesNotContain(0, tirados);
            Assert.Equal(20, tirados.Distinct().Count());
        }

        [Fact]
        public void Pendente_ValidaProvaETraduzErros()
        {
            Pendente pendente = new Pendente();
            pendente.Fila = FilaPendente.Voz;
            // A ProvaID never assigned is reported as missing (ArgumentNullException), while 0 and
            // negative values are out of range (ArgumentException); Update applies the same check.
            Assert.Throws<ArgumentNullException>(() => new BLPendente(pendente).Insert());
            pendente.ProvaID = 0;
            Assert.Throws<ArgumentException>(() => new BLPendente(pendente).Insert());
            pendente.ProvaID = -3;
            Assert.Throws<ArgumentException>(() => new BLPendente(pendente).Update());

            // Int32.MaxValue passes validation, so the failure comes from the database; the test
            // relies on no race having that ID and expects the translated message.
            pendente.ProvaID = Int32.MaxValue;
            DBException semProva = Assert.Throws<DBException>(() => new BLPendente(pendente).Insert());
            Assert.Equal(Referenciado, semProva.Message);
        }
    }
}
