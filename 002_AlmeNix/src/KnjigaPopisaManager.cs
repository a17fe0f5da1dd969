using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Knjiga popisa (tablica KNJIGA_POPISA: ID, REDNI_BROJ u godini, DATUM, OPIS, ZADUZENJE,
    /// RAZDUZENJE). Primke zadužuju knjigu svojim maloprodajnim iznosom, zapisnici o promjeni
    /// cijene razlikom na stanju. Knjiženje se prepoznaje po opisu: primka ponovnim knjiženjem
    /// mijenja svoj iznos, a knjiženja zapisnika (i njihovi storni) se zbrajaju.
    /// </summary>
    public class KnjigaPopisaManager
    {
        private const string tableName = "KNJIGA_POPISA";

        /// <summary>
        /// Opis knjiženja primke: vrsta dokumenta bez oznake sinkronizacije, broj/godina.
        /// </summary>
        public string vratiOpisKnjizenjaPrimka(int broj, int godina, string vrstaDokumenta)
        {
            return (vrstaDokumenta ?? "").Replace(Konstante.SINKRONIZIRANO, "").Trim() + " " + broj + "/" + godina;
        }

        public string vratiOpisStornoPromijenaCijene(int redniBrojZapisnika, int godina)
        {
            return Konstante.GetTranslation("RegisterOfPriceChange") + " " + redniBrojZapisnika + "/" + godina;
        }

        /// <summary>
        /// Zaduženje primke: postojećem knjiženju s istim opisom postavlja iznos i datum, inače
        /// ga upisuje pod sljedećim id-jem i rednim brojem (ne manjim od zadanih, kad se naredbe
        /// skupljaju prije izvršavanja). Naredba se vraća, ne izvršava.
        /// </summary>
        public void upisiIliIzmjeniZaduzenje_PrimkeCommand(DateTime datum, string opis, double iznos, out string command, long sljedeciId = -1, long sljedeciRedniBroj = -1)
        {
            long id, redniBroj;
            command = napraviNaredbu(datum, opis, iznos, false, sljedeciId, sljedeciRedniBroj, out id, out redniBroj);
        }

        public void upisiIliIzmjeniZaduzenje_Primke(DateTime datum, string opis, double iznos)
        {
            string command;
            upisiIliIzmjeniZaduzenje_PrimkeCommand(datum, opis, iznos, out command);
            DataManager.ExecuteNonQuery(Konstante.connString, command, true);
        }

        /// <summary>
        /// Knjiženje promjene cijene ili njezina storna: iznos se pribraja knjiženju s istim opisom
        /// ili se upisuje novo. Bez useCommands se naredba i izvrši; vraća se u svakom slučaju.
        /// </summary>
        public string upisiIliIzmjeniStorno(DateTime datum, string opis, double iznos, out long id, out long redniBroj, bool useCommands = false, long sljedeciId = -1, long sljedeciRedniBroj = -1)
        {
            string command = napraviNaredbu(datum, opis, iznos, true, sljedeciId, sljedeciRedniBroj, out id, out redniBroj);
            if (!useCommands)
                DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            return command;
        }

        private string napraviNaredbu(DateTime datum, string opis, double iznos, bool pribroji, long sljedeciId, long sljedeciRedniBroj, out long id, out long redniBroj)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@OPIS", (object)opis ?? DBNull.Value) };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT ID, REDNI_BROJ FROM " + tableName + " WHERE OPIS = @OPIS ORDER BY ID", tableName, parametri);
            string iznosZaBazu = StanjeSkladistaManager.zaBazu(iznos);
            if (dt.Rows.Count > 0)
            {
                id = Convert.ToInt64(dt.Rows[0]["ID"]);
                redniBroj = MaterijaliManager.broj(dt.Rows[0]["REDNI_BROJ"], 0);
                return "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, ZADUZENJE = " + (pribroji ? "COALESCE(ZADUZENJE, 0) + (" + iznosZaBazu + ")" : iznosZaBazu + ", DATUM = " + Konstante.vratiDatumZaBazuSaSatom(datum)) +
                    " WHERE ID = " + id;
            }
            id = Math.Max(sljedeciId, DataManager.SelectInt("SELECT MAX(ID) FROM " + tableName) + 1);
            if (id < 1)
                id = 1;
            redniBroj = Math.Max(sljedeciRedniBroj, vratiSljedeciRedniBroj(datum.Year));
            return "INSERT INTO " + tableName + " (ID, REDNI_BROJ, DATUM, OPIS, ZADUZENJE, RAZDUZENJE, SYNC_WITH_SERVER) VALUES (" +
                id + ", " + redniBroj + ", " + Konstante.vratiDatumZaBazuSaSatom(datum) + ", " + Konstante.vratiStringZaBazu(opis) + ", " + iznosZaBazu + ", 0, 0)";
        }

        private long vratiSljedeciRedniBroj(int godina)
        {
            List<SqlParameter> parametri = new List<SqlParameter>
            {
                new SqlParameter("@OD", new DateTime(godina, 1, 1)),
                new SqlParameter("@DO", new DateTime(godina, 12, 31, 23, 59, 59))
            };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT MAX(REDNI_BROJ) FROM " + tableName + " WHERE DATUM >= @OD AND DATUM <= @DO", tableName, parametri);
            return (dt.Rows.Count == 0 ? 0 : MaterijaliManager.broj(dt.Rows[0][0], 0)) + 1;
        }
    }
}
