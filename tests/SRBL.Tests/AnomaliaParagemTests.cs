/*
 * Checks BLAnomaliaParagem against the database. One test moves an AnomaliaParagem between two
 * etapas of a new prova and watches it enter and leave each per-etapa list. The other walks the
 * ProvaID and EtapaID validation and the way a database failure reaches the caller as a
 * DBException with a fixed message.
 */
using System;
using System.Collections;
using System.Linq;
using SRODL.ClassDefinition.Anomalias;
using SRODL.Exceptions.DAL;
using Xunit;

namespace SRBL.Tests
{
    /// <summary>
    /// Stop incidents of a race stage through BLAnomaliaParagem.
    /// </summary>
    public class AnomaliaParagemTests
    {
        /// <summary>
        /// Returns true when any element has the given ID. Cast throws if an element is not an
        /// IAnomaliaParagem.
        /// </summary>
        private static bool Contem(ArrayList anomalias, int id)
        {
            return anomalias.Cast<IAnomaliaParagem>().Any(a => a.AnomaliaParagemID == id);
        }

        [Fact]
        public void AnomaliaParagem_InsertPorEtapaUpdateListDelete()
        {
            int provaID = Dados.NovaProva().ProvaID;
            int etapaID = Dados.NovaEtapa(provaID).EtapaID;
            int outraEtapaID = Dados.NovaEtapa(provaID).EtapaID;
            AnomaliaParagem anomalia = new AnomaliaParagem();
            anomalia.ProvaID = provaID;
            anomalia.EtapaID = etapaID;
            BLAnomaliaParagem bl = new BLAnomaliaParagem(anomalia);
            bl.Insert();
            Assert.True(Contem(bl.GetAnomaliaParagemByProvaID(provaID, etapaID), anomalia.AnomaliaParagemID));
            Assert.False(Contem(bl.GetAnomaliaParagemByProvaID(provaID, outraEtapaID), anomalia.AnomaliaParagemID));

            // Moving the row to the other etapa must remove it from the first etapa's list and add
            // it to the second's.
            anomalia.EtapaID = outraEtapaID;
            new BLAnomaliaParagem { AnomaliaParagem = anomalia }.Update();
            Assert.True(Contem(bl.GetAnomaliaParagemByProvaID(provaID, outraEtapaID), anomalia.AnomaliaParagemID));
            Assert.False(Contem(bl.GetAnomaliaParagemByProvaID(provaID, etapaID), anomalia.AnomaliaParagemID));
            Assert.True(Contem(bl.GetAllObjects(), anomalia.AnomaliaParagemID));

            bl.Delete();
            Assert.False(Contem(bl.GetAllObjects(), anomalia.AnomaliaParagemID));
        }

        [Fact]
        public void AnomaliaParagem_ValidaProvaEEtapaETraduzErros()
        {
            AnomaliaParagem anomalia = new AnomaliaParagem();
            anomalia.EtapaID = 1;
            // ProvaID is never assigned here, so Insert reports it as missing. The later cases
            // show that -1 and 0 raise ArgumentException as invalid, that Int32.MinValue raises
            // ArgumentNullException as missing, and that Update applies the same checks.
            Assert.Throws<ArgumentNullException>(() => new BLAnomaliaParagem(anomalia).Insert());
            anomalia.ProvaID = -1;
            Assert.Throws<ArgumentException>(() => new BLAnomaliaParagem(anomalia).Insert());
            anomalia.ProvaID = Dados.NovaProva().ProvaID;
            anomalia.EtapaID = Int32.MinValue;
            Assert.Throws<ArgumentNullException>(() => new BLAnomaliaParagem(anomalia).Insert());
            anomalia.EtapaID = 0;
            Assert.Throws<ArgumentException>(() => new BLAnomaliaParagem(anomalia).Update());

            // Int32.MaxValue passes the range checks, so the call reaches the database and fails
            // there with the message held in PendenteTests.Referenciado.
            anomalia.EtapaID = Int32.MaxValue;
            DBException erro = Assert.Throws<DBException>(() => new BLAnomaliaParagem(anomalia).Insert());
            Assert.Equal(PendenteTests.Referenciado, erro.Message);
        }
    }
}
