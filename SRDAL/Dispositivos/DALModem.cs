using System;
using System.Collections;
using System.Collections.Generic;
using SRDAL.Cartoes;
using SRODL.ClassDefinition.Cartoes;
using SRODL.ClassDefinition.Dispositivos;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;
using SRODL.Interfaces.Dispositivos;

namespace SRDAL.Dispositivos
{
    /// <summary>
    /// Data access of the headquarters modems (table Modem).
    /// </summary>
    public class DALModem : DALBase, IDALModem
    {
        public DALModem(IModem modem)
            : base(modem, typeof(Modem), "Modem", "ModemID")
        {
        }

        public IModem GetModemByIMEI(string imei)
        {
            return (IModem)Primeiro("SELECT * FROM Modem WHERE IMEI = $1 ORDER BY ModemID", imei);
        }

        public IModem GetModemByID(int ModemID)
        {
            return (IModem)Primeiro("SELECT * FROM Modem WHERE ModemID = $1", ModemID);
        }

        /// <summary>
        /// Each baud rate in use, with the number of modems using it.
        /// </summary>
        public Dictionary<int, int> GetArrayDistinctBaudrates()
        {
            Dictionary<int, int> baudrates = new Dictionary<int, int>();
            Ler(linha => baudrates.Add(linha.GetInt32(0), Convert.ToInt32(linha.GetInt64(1))), "SELECT CAST(Baudrate AS integer) AS Baudrate, COUNT(*) FROM Modem GROUP BY CAST(Baudrate AS integer) ORDER BY 1");
            return baudrates;
        }

        /// <summary>
        /// The modems configured in a race that is under way, keyed by IMEI.
        /// </summary>
        public Dictionary<string, IModem> GetActiveModems()
        {
            Dictionary<string, IModem> modems = new Dictionary<string, IModem>();
            foreach (IModem modem in Lista("SELECT * FROM Modem m WHERE EXISTS (SELECT 1 FROM ConfigModem c JOIN Prova p ON p.ProvaID = c.ProvaID WHERE c.ModemID = m.ModemID AND p.EstadoEtapaProvaID = $1) ORDER BY m.ModemID", EstadoEtapaProvaEnum.EmCurso))
            {
                modems[modem.IMEI] = modem;
            }
            return modems;
        }

        /// <summary>
        /// The modems that no race other than this one has configured.
        /// </summary>
        public ArrayList GetFreeModems(int ProvaID)
        {
            return Lista("SELECT * FROM Modem m WHERE NOT EXISTS (SELECT 1 FROM ConfigModem c WHERE c.ModemID = m.ModemID AND c.ProvaID <> $1) ORDER BY m.ModemID", ProvaID);
        }

        /// <summary>
        /// Inserts the modem and its links to SIM cards, which take its ID, in one transaction.
        /// </summary>
        public void InsertWithCards(List<ICartaoGrupo> cartoes)
        {
            EmTransaccao(() =>
            {
                Insert();
                DALCartaoGrupo.InserirLigacoes(((IModem)entidade).ModemID, cartoes);
            });
        }

        /// <summary>
        /// The race's modem configurations, keyed by modem ID.
        /// </summary>
        public Dictionary<int, IConfigModem> GetProvaModems(int provaID)
        {
            Dictionary<int, IConfigModem> configuracoes = new Dictionary<int, IConfigModem>();
            foreach (IConfigModem configuracao in ListaDe(typeof(ConfigModem), "SELECT * FROM ConfigModem WHERE ProvaID = $1 ORDER BY ModemID", provaID))
            {
                configuracoes.Add(configuracao.ModemID, configuracao);
            }
            return configuracoes;
        }

        /// <summary>
        /// The modems that no modem configuration of the race uses.
        /// </summary>
        public ArrayList GetModemsNotInProva(int provaID)
        {
            return Lista("SELECT * FROM Modem m WHERE NOT EXISTS (SELECT 1 FROM ConfigModem c WHERE c.ProvaID = $1 AND c.ModemID = m.ModemID) ORDER BY m.ModemID", provaID);
        }

        /// <summary>
        /// The modems that no modem configuration of the race uses, and the one given.
        /// </summary>
        public ArrayList GetModemsNotInProva(int provaID, int modemID)
        {
            return Lista("SELECT * FROM Modem m WHERE m.ModemID = $2 OR NOT EXISTS (SELECT 1 FROM ConfigModem c WHERE c.ProvaID = $1 AND c.ModemID = m.ModemID) ORDER BY m.ModemID", provaID, modemID);
        }
    }
}
