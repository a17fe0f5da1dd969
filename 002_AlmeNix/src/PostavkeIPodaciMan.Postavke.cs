using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Reading and writing single settings. Settings the user sees and edits are rows of RAZNI_PODACI (NAZIV,
    /// PODATAK); hidden ones (device marks, printer codes, mail, certificates, VERZIJA) are rows of PROGRAM. Values
    /// are text. Writing a setting replaces its row, or adds it when there is none.
    /// </summary>
    public partial class PostavkeIPodaciMan
    {
        /// <summary>The table of the visible settings, read whole by procitajSvePodatke.</summary>
        private static string tableName = "RAZNI_PODACI";
        private const string tablicaSkrivenih = "PROGRAM";

        /// <summary>
        /// Set by an upgrade step whose work needs the settings read first: procitajSvePodatke on the same
        /// instance then does the work named by izmjeneBroj (the last step that set it).
        /// </summary>
        public bool updateNakonCitanjaPostavki = false;
        public string izmjeneBroj = "";
        /// <summary>Set by izmjene2437: procitajSvePodatke mails the company's data to the error address.</summary>
        public bool posaljiEmailSaPodacima = false;
        /// <summary>Set by izmjene2439: procitajSvePodatke rebuilds the stock of the default warehouse.</summary>
        public bool rekonstruirajSkladiste = false;

        public void unosPodatka(string naziv, string podatak)
        {
            upisi(tableName, naziv, podatak);
        }

        public void unosSkrivenog(string naziv, string podatak)
        {
            upisi(tablicaSkrivenih, naziv, podatak);
        }

        /// <summary>The stored value of a visible setting; empty when there is no such row.</summary>
        public string procitajPodatak(string naziv)
        {
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT PODATAK FROM " + tableName + " WHERE NAZIV = @NAZIV", tableName, parametarNaziva(naziv));
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        public bool podatakJeVecUBazi(string naziv)
        {
            return postoji(tableName, naziv);
        }

        public void izbrisiPodatak(string naziv)
        {
            DataManager.ExecuteNonQueryParam(Konstante.connString, "DELETE FROM " + tableName + " WHERE NAZIV = @NAZIV", tableName, parametarNaziva(naziv));
        }

        /// <summary>The messages printed at the foot of receipts, in the order of their ID.</summary>
        public void procitajPorukeNaRacunu()
        {
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT PORUKA FROM PORUKE_NA_RACUNU ORDER BY ID", "PORUKE_NA_RACUNU");
            string[] poruke = new string[dt.Rows.Count];
            for (int i = 0; i < poruke.Length; i++)
                poruke[i] = dt.Rows[i][0].ToString();
            PodaciOTvrtci.porukeNaRacunu = poruke;
        }

        private static void upisi(string tablica, string naziv, string podatak)
        {
            var parametri = parametarNaziva(naziv);
            parametri.Add(new SqlParameter("@PODATAK", (object)podatak ?? DBNull.Value));
            string sql = postoji(tablica, naziv)
                ? "UPDATE " + tablica + " SET PODATAK = @PODATAK WHERE NAZIV = @NAZIV"
                : "INSERT INTO " + tablica + " (NAZIV, PODATAK) VALUES (@NAZIV, @PODATAK)";
            DataManager.ExecuteNonQueryParam(Konstante.connString, sql, tablica, parametri);
        }

        private static bool postoji(string tablica, string naziv)
        {
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT COUNT(*) FROM " + tablica + " WHERE NAZIV = @NAZIV", tablica, parametarNaziva(naziv));
            return dt.Rows.Count > 0 && Convert.ToInt64(dt.Rows[0][0]) > 0;
        }

        private static List<SqlParameter> parametarNaziva(string naziv)
        {
            return new List<SqlParameter> { new SqlParameter("@NAZIV", naziv) };
        }

        private static void upisiVerziju(string verzija)
        {
            DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '" + verzija + "' WHERE NAZIV = 'VERZIJA'", true);
        }

        #region koraci nadogradnje kojih nema u ostalim dijelovima
        // 2503 and 2533 only mark work that procitajSvePodatke does after the settings are read (the branches
        // "2503": stock and purchase prices for hospitality, "2533": SERVIS_INFO), like 2487 .. 2501.
        public void izmjene2503()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2503";
            upisiVerziju("2.5.0.3");
        }

        public void izmjene2533()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2533";
            upisiVerziju("2.5.3.3");
        }

        // What the following steps changed is not known; each records its version, as every step ends.
        public void izmjene2504() { upisiVerziju("2.5.0.4"); }
        public void izmjene2505() { upisiVerziju("2.5.0.5"); }
        public void izmjene2506() { upisiVerziju("2.5.0.6"); }
        public void izmjene2509() { upisiVerziju("2.5.0.9"); }
        public void izmjene2514() { upisiVerziju("2.5.1.4"); }
        public void izmjene2515() { upisiVerziju("2.5.1.5"); }
        public void izmjene2516() { upisiVerziju("2.5.1.6"); }
        public void izmjene2519() { upisiVerziju("2.5.1.9"); }
        public void izmjene2520() { upisiVerziju("2.5.2.0"); }
        public void izmjene2521() { upisiVerziju("2.5.2.1"); }
        public void izmjene2523() { upisiVerziju("2.5.2.3"); }
        public void izmjene2525() { upisiVerziju("2.5.2.5"); }
        public void izmjene2528() { upisiVerziju("2.5.2.8"); }
        public void izmjene2531() { upisiVerziju("2.5.3.1"); }
        public void izmjene2534() { upisiVerziju("2.5.3.4"); }
        public void izmjene2535() { upisiVerziju("2.5.3.5"); }
        public void izmjene2536() { upisiVerziju("2.5.3.6"); }
        public void izmjene2539() { upisiVerziju("2.5.3.9"); }
        public void izmjene2544() { upisiVerziju("2.5.4.4"); }
        public void izmjene2545() { upisiVerziju("2.5.4.5"); }
        public void izmjene2547() { upisiVerziju("2.5.4.7"); }
        public void izmjene2548() { upisiVerziju("2.5.4.8"); }
        public void izmjene2550() { upisiVerziju("2.5.5.0"); }
        public void izmjene2553() { upisiVerziju("2.5.5.3"); }
        public void izmjene2554() { upisiVerziju("2.5.5.4"); }
        public void izmjene2556() { upisiVerziju("2.5.5.6"); }
        public void izmjene2559() { upisiVerziju("2.5.5.9"); }
        public void izmjene2705() { upisiVerziju("2.7.0.5"); }
        public void izmjene2707() { upisiVerziju("2.7.0.7"); }
        public void izmjene2708() { upisiVerziju("2.7.0.8"); }
        public void izmjene2710() { upisiVerziju("2.7.1.0"); }
        public void izmjene2711() { upisiVerziju("2.7.1.1"); }
        public void izmjene2713() { upisiVerziju("2.7.1.3"); }
        public void izmjene2714() { upisiVerziju("2.7.1.4"); }
        public void izmjene2718() { upisiVerziju("2.7.1.8"); }
        #endregion
    }
}
