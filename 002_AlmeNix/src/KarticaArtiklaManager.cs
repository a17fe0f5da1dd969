/*
 * Keeps a daily stock card per material in KARTICA_ARTIKLA and also builds a one-day snapshot
 * table, KARTICA_ARTIKLA_NA_DATUM. Each card row holds one material and date with receipt, return,
 * issue, transfer and sold quantities, plus the running balance STANJE. The posting methods read
 * the material's row for the date, or else the last earlier row of the same year to get an opening
 * balance, and then either insert a new row or add to the existing one. The rebuild path deletes a
 * year's rows and then, per material, fetches per-day totals from the receipt, sales and inventory
 * managers. It walks the year day by day to regenerate the rows through a SqlDataAdapter. SQL is
 * assembled as text, with material IDs passed through zaSql and numbers formatted with ToString
 * plus a comma-to-dot replacement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
    {
    /// <summary>
    /// Holds no state besides tableName. Methods that need other managers create them on each call,
    /// so nothing is carried between calls on an instance.
    /// </summary>
    public class KarticaArtiklaManager
        {
        /// <summary>
        /// Target table for the posting, query and delete statements here. The rebuild query in
        /// sloziOdPocetkaNovi and the adapter's table name spell KARTICA_ARTIKLA out directly, and
        /// the snapshot method writes to KARTICA_ARTIKLA_NA_DATUM, so changing this field alone
        /// does not move those.
        /// </summary>
        private string tableName = "KARTICA_ARTIKLA";

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; for
        /// example a'b becomes a''b. Null is returned as null, which concatenates as empty text in
        /// the callers' statements.
        /// </summary>
        private static string zaSql(string vrijednost)
            {
            return vrijednost == null ? null : vrijednost.Replace("'", "''");
            }

        /// <summary>
        /// Turns a comma-separated ID list into a parenthesised list of quoted literals for an IN
        /// clause. The list may come with or without surrounding parentheses, and with or without
        /// quotes around each item. Example: ('A1', B'2 ,, 'C''D') splits into 'A1', B'2, an empty
        /// part and 'C''D', and gives ('A1', 'B''2', 'C''D'). Null or blank input yields ().
        /// </summary>
        private static string zaSqlPopis(string popisIdjeva)
            {
            string popis = popisIdjeva == null ? string.Empty : popisIdjeva.Trim();
            // Parentheses are stripped only when both ends are present, so an unbalanced opening
            // parenthesis stays part of the first item.
            if (popis.StartsWith("(") && popis.EndsWith(")"))
                { popis = popis.Substring(1, popis.Length - 2); }
            List<string> vrijednosti = new List<string>();
            foreach (string dio in popis.Split(','))
                {
                string id = dio.Trim();
                // Quoted items lose their quotes and their doubled quotes are undone before zaSql
                // escapes them again, so escaped and raw input end up identical. The length test
                // keeps a lone quote from counting as both ends. Empty parts from doubled or
                // trailing commas are dropped.
                if (id.Length >= 2 && id.StartsWith("'") && id.EndsWith("'"))
                    { id = id.Substring(1, id.Length - 2).Replace("''", "'"); }
                else if (id.Length == 0)
                    { continue; }
                vrijednosti.Add("'" + zaSql(id) + "'");
                }
            return "(" + string.Join(", ", vrijednosti) + ")";
            }

        /// <summary>
        /// Deletes every card row, in every year, of the listed materials. Because the list goes
        /// through zaSqlPopis, both 1,2 and ('1','2') are accepted.
        /// </summary>
        public void izbrisiArtikle(string idjeviMaterijala)
            {
            string cmd = "delete from " + tableName + " where  MATERIJAL_ID IN " + zaSqlPopis(idjeviMaterijala);
            DataManager.ExecuteNonQuery(Konstante.connString, cmd, true);
            }

        /// <summary>
        /// Rebuilds the whole year's cards for all materials. The year's rows are deleted first for
        /// every material because sloziOdPocetkaNovi only adds rows and never removes existing
        /// ones. Each material ID is then regenerated in turn.
        /// </summary>
        public void sloziSveOdPocetka(int godina)
            {
            // The range runs from the start of the year's first day to the end of its last day, so
            // rows stored with a time of day are included.
            string cmd = "DELETE FROM " + tableName + " where DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(godina, 1, 1)) + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(godina, 12, 31));
            DataManager.ExecuteNonQuery(Konstante.connString, cmd, true);

            MaterijaliManager materijaliManager = new MaterijaliManager();
            // An empty filter is passed, and the first column of each returned row is taken as the
            // material ID.
            DataTable dtIdjeviArtikala = materijaliManager.VratiIdJeveMaterijala(string.Empty);
            if (dtIdjeviArtikala.Rows != null && dtIdjeviArtikala.Rows.Count != 0)
                { for (int i = 0; i < dtIdjeviArtikala.Rows.Count; i++)
                    { sloziOdPocetkaNovi(dtIdjeviArtikala.Rows[i][0].ToString(), godina); }
                }
            }

        /// <summary>
        /// Posts a zero sale for each material on the date. Where the material has no row, this
        /// creates one carrying the last earlier balance of the year. Otherwise it rewrites the
        /// existing row with PRODANO and STANJE unchanged.
        /// </summary>
        public void upisiSveMaterijaleZaDatumSKolicinom0(DateTime datum)
            {
            MaterijaliManager materijaliManager = new MaterijaliManager();
            // The material list comes from the materials manager, not from existing card rows, so
            // materials that have never had a card row get one too.
            DataTable dtIdjeviArtikala = materijaliManager.VratiIdJeveMaterijala("");
            if (dtIdjeviArtikala != null && dtIdjeviArtikala.Rows != null && dtIdjeviArtikala.Rows.Count != 0)
                { for (int i = 0; i < dtIdjeviArtikala.Rows.Count; i++)
                    { izlazRobeProdaja(dtIdjeviArtikala.Rows[i][0].ToString(), datum, 0); }
                }
            }

        /// <summary>
        /// Creates a zero-movement row on the date only for materials that have none yet and leaves
        /// existing rows untouched. This differs from upisiSveMaterijaleZaDatumSKolicinom0, which
        /// goes through izlazRobeProdaja for every material.
        /// </summary>
        public void upisiSveMaterijaleZaDatumKojiNisuUpisaniSKolicinom0(DateTime datum)
            {
            MaterijaliManager materijaliManager = new MaterijaliManager();
            DataTable dtIdjeviArtikala = materijaliManager.VratiIdJeveMaterijala("");
            if (dtIdjeviArtikala != null && dtIdjeviArtikala.Rows != null && dtIdjeviArtikala.Rows.Count != 0)
                { string materijalId;
                for (int i = 0; i < dtIdjeviArtikala.Rows.Count; i++)
                    {
                    materijalId = dtIdjeviArtikala.Rows[i][0].ToString();
                    // Skips rows whose ID column reads empty, which is what a database null gives
                    // through ToString.
                    if (materijalId != null && materijalId != string.Empty)
                        {
                        DataTable dtKartica = vratiKarticuArtiklaNaDatum(materijalId, datum);
                        string stanje = "0";
                        // A row also counts as missing when its first column reads empty.
                        if (dtKartica == null || dtKartica.Rows.Count == 0 || dtKartica.Rows[0][0].ToString() == string.Empty)
                            {
                            // Earlier rows are searched only from the first day of the date's
                            // year, so no balance is carried across a year boundary; on the year's
                            // first day the search finds nothing and the balance stays 0.
                            DataTable dtKarticePrijeDatuma = vratiKarticuArtiklaDoDatuma(materijalId, datum);
                            if (dtKarticePrijeDatuma!=null && dtKarticePrijeDatuma.Rows.Count != 0)
                                {
                                // Column 7 is STANJE of the last row returned for earlier days. It
                                // is copied as raw text with a decimal comma turned into a dot so
                                // it forms an SQL number; for example 12,5 becomes 12.5.
                                stanje = dtKarticePrijeDatuma.Rows[dtKarticePrijeDatuma.Rows.Count - 1][7].ToString().Replace(',', '.');
                                }
                            // Every movement column is written as 0, and only STANJE carries the
                            // balance.
                            string cmdKartica = "insert into " + tableName + " (MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT, IZDATNICA, PRIJENOS, PRODANO, STANJE) values (" +
                                                    "'" + zaSql(materijalId) + "', '" + Konstante.ToShortDateString(datum) + "', " + 0 + ", " + 0 + ", " + 0 + ", " + 0 + ", " + 0 + ", " + stanje + ")";
                            DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Regenerates one material's rows for a year. Its rows in that year are removed first,
        /// since the rebuild only adds rows; sloziOdPocetkaNovi then writes the fresh ones.
        /// </summary>
        public void sloziSveOdPocetkaSamoZaOdredjeniArtikal(string materijalId, int godina)
            {
            string cmd = "delete from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "' AND DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(godina, 1, 1)) + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(godina, 12, 31));
            DataManager.ExecuteNonQuery(Konstante.connString, cmd, true);
            sloziOdPocetkaNovi(materijalId, godina);
            }

        /// <summary>
        /// Fills KARTICA_ARTIKLA_NA_DATUM with one row per material for a single date, computed
        /// from source documents rather than from KARTICA_ARTIKLA. The balance window starts at the
        /// first day of the date's year or, when an inventory exists on or before the date, at that
        /// inventory, whose counted quantity becomes the base. Movements are summed twice: once for
        /// the date itself, and once (the T and Overall variables) for the window up to the end of
        /// the previous day. The balance is the base plus both sums.
        /// </summary>
        public void sloziKarticuArtiklaZaDatumPremaRacunimaiPrimkamaInventuramaiOtpisimaDoDatuma(DateTime datum,int brojSkladista)
            {
            // Set on the first day of a year. On that day the previous-day sums are not queried
            // and are taken as 0.
            bool prviDatumGodine = false;
            InventuraManager inventuraManager = new InventuraManager();
            // Latest inventory on or before the date, if any. Its table gives, per material, the
            // ID in column 0 and the counted quantity in column 1.
            Inventura zadnjaInventura = inventuraManager.vratiZadnjuInventuruDoDatuma(datum);
            DataTable dtInventura = null;
            if (zadnjaInventura != null)
                {
                dtInventura = inventuraManager.VratiIdMaterijalaIStvarnoStanjeZaPojedinuInventuru(zadnjaInventura.Id);
                }
            // Compares only day and month, so the flag is set on the first day of any year.
            if (datum.Day == 1 && datum.Month == 1)
                { prviDatumGodine = true; }
            List<string> idjeviMaterijala = new List<string>();
            DateTime pocetakGodine = new DateTime(datum.Year, 1, 1);
            string pocetak = Konstante.vratiDatumZaBazuSaSatomPocetakDana(pocetakGodine);
            // Without an inventory, pocetak stays at the start of the year's first day.
            if (zadnjaInventura != null)
                {
                // With an inventory on the date itself, the window starts at the beginning of that
                // day, so that day's movements fall inside the window.
                if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(zadnjaInventura.datum, datum))
                    {
                    pocetak = Konstante.vratiDatumZaBazuSaSatomPocetakDana(zadnjaInventura.datum);
                    }
                else
                    {
                    // With an earlier inventory, the window starts the day after it. Movements on
                    // the inventory day itself are left out and its count stands for them.
                    pocetak = Konstante.vratiDatumZaBazuSaSatomPocetakDana(zadnjaInventura.datum.AddDays(1));
                    } 
                }
            string kraj = Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);
            // The material list is the union of IDs that have receipts, invoice lines, write-offs
            // or inventory lines; a material with none of these gets no snapshot row. Receipt
            // lines are taken within the window.
            string query = "SELECT DISTINCT PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA " +
                " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                " WHERE PRIMKA_KALKULACIJA.DATUM_PRIJEMA >= " + pocetak + " and PRIMKA_KALKULACIJA.DATUM_PRIJEMA <= " + kraj;
            DataTable dtMaterijali = DataManager.ExecuteQuery(Konstante.connString, query, "PRIMKA_KALKULACIJA");
            // Each loop adds an ID once and skips empty values. List.Contains makes every addition
            // scan the list so far. An error reading a row is swallowed and that row is skipped.
            for (int i = 0; i < dtMaterijali.Rows.Count; i++)
                {
                try
                    {
                    string materijalId = dtMaterijali.Rows[i][0].ToString();
                    if (!string.IsNullOrEmpty(materijalId) && !idjeviMaterijala.Contains(materijalId))
                        { idjeviMaterijala.Add(materijalId); }
                    }
                catch (Exception) { }
                }
            dtMaterijali = new DataTable();
            // In catering mode, sold materials come from invoices expanded through normatives:
            // each invoice line quantity times the component quantity, grouped per material. With
            // NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE set, only components whose
            // DATUM_PRIMJENE equals the latest DATUM_PRIMJENE in the whole SASTAVNICE table on or
            // before the invoice date are used.
            if (PodaciOTvrtci.ugostiteljstvo)
                {
                string queryRacun = "SELECT SASTAVNICE.ID_MATERIJALA, sum(RACUN_POSTAVKA_NORMATIVI.KOLICINA*SASTAVNICE.KOLICINA) " +
                            " FROM SASTAVNICE INNER JOIN " +
                            " (RACUN_POSTAVKA_NORMATIVI INNER JOIN RACUN_UGOSTITELJSTVO ON " +
                            "RACUN_POSTAVKA_NORMATIVI.RACUN=RACUN_UGOSTITELJSTVO.ID) ON " +
                            " SASTAVNICE.NORMATIV_ID=RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID " +
                            " WHERE RACUN_UGOSTITELJSTVO.DATUM >=  " + pocetak + " And RACUN_UGOSTITELJSTVO.DATUM <= " + kraj + 
                            (PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE ? " AND SASTAVNICE.DATUM_PRIMJENE IN (SELECT MAX(SASTAVNICE.DATUM_PRIMJENE) " +
                                " FROM SASTAVNICE WHERE DATUM_PRIMJENE <= RACUN_UGOSTITELJSTVO.DATUM) " : "") +
                            " GROUP BY SASTAVNICE.ID_MATERIJALA";
                dtMaterijali = DataManager.ExecuteQuery(Konstante.connString, queryRacun, "RACUNI");
                for (int i = 0; i < dtMaterijali.Rows.Count; i++)
                    {
                    try
                        {
                        string materijalId = dtMaterijali.Rows[i][0].ToString();
                        if (!string.IsNullOrEmpty(materijalId) && !idjeviMaterijala.Contains(materijalId))
                            { idjeviMaterijala.Add(materijalId); }
                        }
                    catch (Exception) { }
                    }
                }
            else
                {
                // Outside catering, invoices are filtered by RACUN.GODINA for the whole year, not
                // by the window, so materials sold before the inventory are listed as well.
                string queryRacun = "SELECT DISTINCT RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID " +
                            " FROM RACUN_POSTAVKA_MATERIJALI INNER JOIN RACUN ON " +
                            " RACUN_POSTAVKA_MATERIJALI.RACUN=RACUN.ID" + 
                            " WHERE RACUN.GODINA = " + datum.Year;
                dtMaterijali = DataManager.ExecuteQuery(Konstante.connString, queryRacun, "RACUN");
                for (int i = 0; i < dtMaterijali.Rows.Count; i++)
                    {
                    try
                        {
                        string materijalId = dtMaterijali.Rows[i][0].ToString();
                        if (!string.IsNullOrEmpty(materijalId) && !idjeviMaterijala.Contains(materijalId))
                            { idjeviMaterijala.Add(materijalId); }
                        }
                    catch (Exception) { }
                    }
                }
            // Write-off lines whose document date falls inside the window.
            string queryOtpis = "SELECT DISTINCT OTPIS_DETALJI.MATERIJAL_ID " +
                    " FROM OTPIS_DETALJI INNER JOIN OTPIS ON OTPIS_DETALJI.OTPIS_ID=OTPIS.ID " +
                    " WHERE OTPIS.DATUM >= " + pocetak + " And OTPIS.DATUM <= " + kraj;
            dtMaterijali = DataManager.ExecuteQuery(Konstante.connString, queryOtpis, "OTPIS");
            for (int i = 0; i < dtMaterijali.Rows.Count; i++)
                {
                try
                    {
                    string materijalId = dtMaterijali.Rows[i][0].ToString();
                    if (!string.IsNullOrEmpty(materijalId) && !idjeviMaterijala.Contains(materijalId))
                        { idjeviMaterijala.Add(materijalId); }
                    }
                catch (Exception) { }
                }
            // Inventory lines inside the window; when the inventory is on the date itself, its
            // materials are picked up here.
            string queryInventura = "SELECT DISTINCT INVENTURA_DETALJI.MATERIJAL_ID " +
                " FROM INVENTURA INNER JOIN INVENTURA_DETALJI ON INVENTURA.ID=INVENTURA_DETALJI.INVENTURA_ID " +
                " WHERE INVENTURA.DATUM >= " + pocetak + " And INVENTURA.DATUM <= " + kraj;
            dtMaterijali = DataManager.ExecuteQuery(Konstante.connString, queryInventura, "INVENTURA");
            for (int i = 0; i < dtMaterijali.Rows.Count; i++)
                { 
                try
                    {
                    string materijalId = dtMaterijali.Rows[i][0].ToString();
                    if (!string.IsNullOrEmpty(materijalId) && !idjeviMaterijala.Contains(materijalId))
                        { idjeviMaterijala.Add(materijalId); }
                    }
                catch (Exception) { }
                }
            // The whole snapshot table is emptied, not just this date, so it holds only the result
            // of the latest call.
            string cmd = "delete from KARTICA_ARTIKLA_NA_DATUM";
            DataManager.ExecuteNonQuery(Konstante.connString, cmd, true);

            // Progress form with one step per listed material, advanced after each insert.
            FormPorukaCekanja forma = new FormPorukaCekanja();
            forma.poruka("Pretraživanje stanja... budite strpljivi");
            forma.maksimalniPeriod(idjeviMaterijala.Count);
            forma.velicinaKoraka(1);
            forma.Show();
            // pocetakOverall is the end of the previous day and closes the window sums;
            // pocetakPrometa and krajnjiDatum bound the date itself. For a date D with no
            // inventory, the window covers the year's first day through the end of D-1 and the day
            // sums cover D.
            string pocetakOverall = Konstante.vratiDatumZaBazuSaSatomKrajDana(datum.AddDays(-1));
            string pocetakPrometa = Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum);
            string krajnjiDatum = Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);
            // Catering sales for the date are fetched once for all materials and looked up by ID
            // inside the loop. This query and the next run in both modes but are read only in
            // catering mode.
            string queryT = "SELECT SASTAVNICE.ID_MATERIJALA, sum(RACUN_POSTAVKA_NORMATIVI.KOLICINA*SASTAVNICE.KOLICINA) " +
                        " FROM SASTAVNICE INNER JOIN " +
                        " (RACUN_POSTAVKA_NORMATIVI INNER JOIN RACUN_UGOSTITELJSTVO ON " +
                        "RACUN_POSTAVKA_NORMATIVI.RACUN=RACUN_UGOSTITELJSTVO.ID) ON " +
                        " SASTAVNICE.NORMATIV_ID=RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID " +
                        " WHERE RACUN_UGOSTITELJSTVO.DATUM >=  " + pocetakPrometa + " And RACUN_UGOSTITELJSTVO.DATUM <= " + krajnjiDatum +
                        (PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE ? " AND SASTAVNICE.DATUM_PRIMJENE IN (SELECT MAX(SASTAVNICE.DATUM_PRIMJENE) " +
                            " FROM SASTAVNICE WHERE DATUM_PRIMJENE <= RACUN_UGOSTITELJSTVO.DATUM) " : "") +
                        " GROUP BY SASTAVNICE.ID_MATERIJALA";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, queryT, "RACUNI");
            // Catering sales for the window before the date, using the same normative expansion
            // and DATUM_PRIMJENE filter as the day query.
            string queryOverall = "SELECT SASTAVNICE.ID_MATERIJALA, sum(RACUN_POSTAVKA_NORMATIVI.KOLICINA*SASTAVNICE.KOLICINA) " +
                        " FROM SASTAVNICE INNER JOIN " +
                        " (RACUN_POSTAVKA_NORMATIVI INNER JOIN RACUN_UGOSTITELJSTVO ON " +
                        "RACUN_POSTAVKA_NORMATIVI.RACUN=RACUN_UGOSTITELJSTVO.ID) ON " +
                        " SASTAVNICE.NORMATIV_ID=RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID " +
                        " WHERE RACUN_UGOSTITELJSTVO.DATUM >=  " + pocetak + " And RACUN_UGOSTITELJSTVO.DATUM <= " + pocetakOverall +
                        (PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE ? " AND SASTAVNICE.DATUM_PRIMJENE IN (SELECT MAX(SASTAVNICE.DATUM_PRIMJENE) " +
                            " FROM SASTAVNICE WHERE DATUM_PRIMJENE <= RACUN_UGOSTITELJSTVO.DATUM) " : "") +
                        " GROUP BY SASTAVNICE.ID_MATERIJALA";
            DataTable dtOverall = DataManager.ExecuteQuery(Konstante.connString, queryOverall, "RACUNI");
            // Each material costs up to ten queries: four day sums and four window sums against
            // the receipt tables, plus two invoice sums outside catering.
            for (int i = 0; i < idjeviMaterijala.Count; i++)
                {
                string materijalId = idjeviMaterijala[i] as string;
                // Stays 0 unless the material appears in the inventory, so without a count the
                // balance is the plain sum of movements in the window and the day.
                double stvarnoStanje = 0;
                // Document kinds are selected with NAZIV LIKE '%kind%', so any document name
                // containing the kind text matches. SUM over no rows returns NULL, which reads as
                // empty text and is treated as 0.
                string cmd3 = "SELECT sum(PRIMKA_KALKULACIJE_DETALJI.KOLICINA) " +
                            " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                            " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                            " WHERE PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaPrimka + "%' and PRIMKA_KALKULACIJA.DATUM_PRIJEMA BETWEEN " + pocetakPrometa + " AND " + krajnjiDatum + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "'";
                DataTable dtPrimka = DataManager.ExecuteQuery(Konstante.connString, cmd3, "PRIMKA_KALKULACIJA");
                double ulaz;
                if (dtPrimka != null && dtPrimka.Rows.Count != 0 && dtPrimka.Rows[0][0].ToString() != string.Empty)
                    {
                    ulaz = Convert.ToDouble(dtPrimka.Rows[0][0].ToString());
                    }
                else
                    {
                    ulaz = 0;
                    }

                // Inter-warehouse transfers on the date; they end up in the PRIJENOS column.
                string cmd7 = "SELECT sum(PRIMKA_KALKULACIJE_DETALJI.KOLICINA) " +
                            " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                            " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                            " WHERE PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaMedjuskladisnica + "%' and  PRIMKA_KALKULACIJA.DATUM_PRIJEMA BETWEEN " + pocetakPrometa + " AND " + krajnjiDatum + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "'";
                DataTable dtMedjuneki = DataManager.ExecuteQuery(Konstante.connString, cmd7, "PRIMKA_KALKULACIJA");
                double medjuneki;
                if (dtMedjuneki != null && dtMedjuneki.Rows.Count != 0 && dtMedjuneki.Rows[0][0].ToString() != string.Empty)
                    {
                    medjuneki = Convert.ToDouble(dtMedjuneki.Rows[0][0].ToString());
                    }
                else
                    {
                    medjuneki = 0;
                    }
                // Returns on the date; they end up in the POVRAT column.
                string cmd6 = "SELECT sum(PRIMKA_KALKULACIJE_DETALJI.KOLICINA) " +
                            " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                            " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                            " WHERE PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaPovrat + "%' and  PRIMKA_KALKULACIJA.DATUM_PRIJEMA BETWEEN " + pocetakPrometa + " AND " + krajnjiDatum + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "'";
                DataTable dtPovrat = DataManager.ExecuteQuery(Konstante.connString, cmd6, "PRIMKA_KALKULACIJA");
                double povrat;
                if (dtPovrat != null && dtPovrat.Rows.Count != 0 && dtPovrat.Rows[0][0].ToString() != string.Empty)
                    {
                    povrat = Convert.ToDouble(dtPovrat.Rows[0][0].ToString());
                    }
                else
                    {
                    povrat = 0;
                    }

                // Issues on the date combine consumption, write-off, dispatch note and own-use
                // kinds in one OR group. The parentheses make the date and material filters apply
                // to all four.
                string cmd5 = "SELECT sum(PRIMKA_KALKULACIJE_DETALJI.KOLICINA) " +
                            " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                            " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                            " WHERE (PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaPotrosnja + 
                            "%' or PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaOtpis +
                            "%'  or PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaOtpremnica + 
                            "%' or PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaVlastitaPotrosnja +
                            "%' " +
                            "  ) and  PRIMKA_KALKULACIJA.DATUM_PRIJEMA BETWEEN " + pocetakPrometa + " AND " + krajnjiDatum + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "'";
                DataTable dtIzdatnica = DataManager.ExecuteQuery(Konstante.connString, cmd5, "PRIMKA_KALKULACIJA");
                double izdatnica;
                if (dtIzdatnica != null && dtIzdatnica.Rows.Count != 0 && dtIzdatnica.Rows[0][0].ToString() != string.Empty)
                    {
                    izdatnica = Convert.ToDouble(dtIzdatnica.Rows[0][0].ToString());
                    }
                else
                    {
                    izdatnica = 0;
                    }
                double ulazT;
                double povratT;
                double medjunekiT;
                double izdatnicaT;
                // The same four receipt-table sums for the window before the date, bounded by
                // pocetak and pocetakOverall.
                if (!prviDatumGodine)
                    {
                    string cmd1 = "SELECT sum(PRIMKA_KALKULACIJE_DETALJI.KOLICINA) " +
                            " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                            " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                            " WHERE PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaPrimka + "%' and  PRIMKA_KALKULACIJA.DATUM_PRIJEMA BETWEEN " + pocetak + " AND " + pocetakOverall + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "'";
                    DataTable dtPrimkaT = DataManager.ExecuteQuery(Konstante.connString, cmd1, "PRIMKA_KALKULACIJA");
                    if (dtPrimkaT != null && dtPrimkaT.Rows.Count != 0 && dtPrimkaT.Rows[0][0].ToString() != string.Empty)
                        {
                        ulazT = Convert.ToDouble(dtPrimkaT.Rows[0][0].ToString());
                        }
                    else
                        {
                        ulazT = 0;
                        }

                    string cmd2 = "SELECT sum(PRIMKA_KALKULACIJE_DETALJI.KOLICINA) " +
                            " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                            " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                            " WHERE PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaPovrat + "%' and  PRIMKA_KALKULACIJA.DATUM_PRIJEMA BETWEEN " + pocetak + " AND " + pocetakOverall + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "'";
                    DataTable dtPovratT = DataManager.ExecuteQuery(Konstante.connString, cmd2, "PRIMKA_KALKULACIJA");
                    if (dtPovratT != null && dtPovratT.Rows.Count != 0 && dtPovratT.Rows[0][0].ToString() != string.Empty)
                        {
                        povratT = Convert.ToDouble(dtPovratT.Rows[0][0].ToString());
                        }
                    else
                        {
                        povratT = 0;
                        }

                    string cmd8 = "SELECT sum(PRIMKA_KALKULACIJE_DETALJI.KOLICINA) " +
                            " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                            " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                            " WHERE PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaMedjuskladisnica + "%' and  PRIMKA_KALKULACIJA.DATUM_PRIJEMA BETWEEN " + pocetak + " AND " + pocetakOverall + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "'";
                    DataTable dtMedjunekiT = DataManager.ExecuteQuery(Konstante.connString, cmd8, "PRIMKA_KALKULACIJA");
                    if (dtMedjunekiT != null && dtMedjunekiT.Rows.Count != 0 && dtMedjunekiT.Rows[0][0].ToString() != string.Empty)
                        {
                        medjunekiT = Convert.ToDouble(dtMedjunekiT.Rows[0][0].ToString());
                        }
                    else
                        {
                        medjunekiT = 0;
                        }

                    string cmd4 = "SELECT sum(PRIMKA_KALKULACIJE_DETALJI.KOLICINA) " +
                            " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                            " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                            " WHERE  (PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaPotrosnja + "%' " +
                            "or PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaOtpis + "%'  or PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaOtpremnica +
                            "%' or PRIMKA_KALKULACIJA.NAZIV LIKE '%" + Konstante.primkaVrstaVlastitaPotrosnja + "%' " +
                            "  ) and   PRIMKA_KALKULACIJA.DATUM_PRIJEMA BETWEEN " + pocetak + " AND " + pocetakOverall + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "'";
                    DataTable dtIzdatnicaT = DataManager.ExecuteQuery(Konstante.connString, cmd4, "PRIMKA_KALKULACIJA");
                    if (dtIzdatnicaT != null && dtIzdatnicaT.Rows.Count != 0 && dtIzdatnicaT.Rows[0][0].ToString() != string.Empty)
                        {
                        izdatnicaT = Convert.ToDouble(dtIzdatnicaT.Rows[0][0].ToString());
                        }
                    else
                        {
                        izdatnicaT = 0;
                        }
                    }
                else
                    {
                    // On the year's first day all window sums are 0 without querying.
                    ulazT = 0;
                    izdatnicaT = 0;
                    povratT = 0;
                    medjunekiT = 0;
                    }
                double ulazPoRacunima;
                string cmdPoRacunima;
                // Sales on the date. In catering mode this is a linear search of dt, where the
                // first match is used because the query groups per material. Otherwise it is a
                // per-material query on RACUN.DATUM.
                if (PodaciOTvrtci.ugostiteljstvo)
                    {
                    ulazPoRacunima = 0;
                    for (int k = 0; k < dt.Rows.Count; k++)
                        {
                        if (materijalId == dt.Rows[k][0].ToString())
                            {
                            ulazPoRacunima = Convert.ToDouble(dt.Rows[k][1].ToString());
                            break;
                            }
                        }
                    }
                else
                    {
                    // Sums invoice material lines for this material within the day bounds; an
                    // empty SUM reads as empty text and becomes 0.
                    cmdPoRacunima = "SELECT SUM(RACUN_POSTAVKA_MATERIJALI.kolicina) " +
                        " FROM RACUN_POSTAVKA_MATERIJALI INNER JOIN RACUN ON " +
                        " RACUN_POSTAVKA_MATERIJALI.RACUN=RACUN.ID" +
                        " WHERE RACUN.DATUM BETWEEN " + pocetakPrometa + " AND " + krajnjiDatum + " and RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID = '" + zaSql(materijalId) + "'";
                    DataTable dtPrimka2 = DataManager.ExecuteQuery(Konstante.connString, cmdPoRacunima, "RACUN");
                    if (dtPrimka2 != null && dtPrimka2.Rows.Count != 0 && dtPrimka2.Rows[0][0].ToString() != string.Empty)
                        {
                        ulazPoRacunima = Convert.ToDouble(dtPrimka2.Rows[0][0].ToString());
                        }
                    else
                        {
                        ulazPoRacunima = 0;
                        }
                    }
                double ulazPoRacunimaOverall;
                // Sales in the window before the date, taken from dtOverall in catering mode and
                // from a per-material query otherwise; 0 on the year's first day.
                if (!prviDatumGodine)
                    {
                    if (PodaciOTvrtci.ugostiteljstvo)
                        {
                        ulazPoRacunimaOverall = 0;
                        for (int k = 0; k < dtOverall.Rows.Count; k++)
                            {
                            if (materijalId == dtOverall.Rows[k][0].ToString())
                                {
                                ulazPoRacunimaOverall = Convert.ToDouble(dtOverall.Rows[k][1].ToString());
                                break;
                                }
                            }
                        }
                    else
                        {
                        string cmdT = "SELECT SUM(RACUN_POSTAVKA_MATERIJALI.kolicina) " +
                            " FROM RACUN_POSTAVKA_MATERIJALI INNER JOIN RACUN ON " +
                            " RACUN_POSTAVKA_MATERIJALI.RACUN=RACUN.ID" +
                            " WHERE RACUN.DATUM BETWEEN " + pocetak + " AND " + pocetakOverall + " and RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID = '" + zaSql(materijalId) + "'";
                        DataTable dtPrimkaOverall = DataManager.ExecuteQuery(Konstante.connString, cmdT, "RACUN");
                        if (dtPrimkaOverall != null && dtPrimkaOverall.Rows.Count != 0 && dtPrimkaOverall.Rows[0][0].ToString() != string.Empty)
                            {
                            ulazPoRacunimaOverall = Convert.ToDouble(dtPrimkaOverall.Rows[0][0].ToString());
                            }
                        else
                            {
                            ulazPoRacunimaOverall = 0;
                            }
                        }
                    }
                else
                    {
                    ulazPoRacunimaOverall = 0;
                    }
                // Issue, transfer and return sums are negated here and subtracted below, so they
                // enter the balance with their stored sign. A stored issue sum of -5 becomes 5 and
                // lowers the balance by 5. The row stores these negated values. Receipts are added
                // and sales subtracted without negation.
                izdatnicaT = -1 * izdatnicaT;
                medjunekiT = -1 * medjunekiT;
                povratT = -1 * povratT;
                izdatnica = -1 * izdatnica;
                medjuneki = -1 * medjuneki;
                povrat = -1 * povrat;
                // Example with no inventory: window receipts 20, window sales 6, day receipt 4,
                // day sale 3 and a stored day issue of -5 give 20 + 0 + 4 - 6 - 3 - 5 = 10.
                double stanjePremaStvarnom = ulazT + stvarnoStanje + ulaz - ulazPoRacunimaOverall - ulazPoRacunima - izdatnicaT - izdatnica
                            - povratT - povrat - medjunekiT - medjuneki;
                // When the material appears in the last inventory, its counted quantity becomes
                // the base and the balance is recomputed from it.
                if (dtInventura != null)
                    {
                    for (int j = 0; j < dtInventura.Rows.Count; j++)
                        {
                        if (materijalId == dtInventura.Rows[j][0].ToString())
                            {
                            stvarnoStanje = Convert.ToDouble(dtInventura.Rows[j][1].ToString());

                            // The matched row is removed so later scans of dtInventura are
                            // shorter. Each ID occurs only once in the list, so the row is not
                            // needed again.
                            dtInventura.Rows.RemoveAt(j);
                            stanjePremaStvarnom = ulazT + stvarnoStanje + ulaz - ulazPoRacunimaOverall - ulazPoRacunima - izdatnicaT - izdatnica
                            - povratT - povrat - medjunekiT - medjuneki;
                            // With the inventory on the date itself, the balance is the count
                            // alone, and the day's movements only fill the movement columns.
                            if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(zadnjaInventura.datum, datum))
                                {
                                stanjePremaStvarnom = stvarnoStanje;
                                }
                            break;
                            }
                        }
                    }
                // Columns are ULAZ_ROBE receipts, POVRAT returns, IZDATNICA issues, PRIJENOS
                // transfers, PRODANO sales and STANJE balance. Double.ToString follows the current
                // culture and may give a decimal comma, hence the replacement with a dot.
                string cmd10 = "insert into KARTICA_ARTIKLA_NA_DATUM (MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT, IZDATNICA, PRIJENOS, PRODANO, STANJE) values ( " +
                                                            "'" + zaSql(materijalId) + "', '" + Konstante.ToShortDateString(datum) + "', " + ulaz.ToString().Replace(',', '.') + ", " + povrat.ToString().Replace(',', '.') + ", " + izdatnica.ToString().Replace(',', '.') + ", "
                                                            + medjuneki.ToString().Replace(',', '.') + ", " + ulazPoRacunima.ToString().Replace(',', '.') + ", " + stanjePremaStvarnom.ToString().Replace(',', '.') + ")";
                DataManager.ExecuteNonQuery(Konstante.connString, cmd10, true);
                forma.napraviKorak();
                }
            forma.Dispose();
            }

        /// <summary>
        /// Regenerates one material's rows in KARTICA_ARTIKLA for a year. It walks day by day from
        /// the year's first day to the latest day found in any source table, applying per-day
        /// totals and carrying the balance forward. It only inserts, so the caller must first
        /// delete the material's rows for that year. Movement tables give a day number in column 0
        /// and a quantity in column 1; the inventory table gives a date and the counted quantity.
        /// </summary>
        private void sloziOdPocetkaNovi(string materijalId,int godina)
            {
            // Base for the day numbers in column 0 of the movement tables: a value N maps to this
            // date plus N days.
            DateTime pocetakDateTima = new DateTime(1900,1,1);
            // The end of the walk starts at the year's first day and is pushed forward to the
            // latest day seen in any table. The last row of each table is taken as that table's
            // latest day.
            DateTime krajnjiDatum = new DateTime(godina, 1, 1);
            PrimkaManager primkaManager = new PrimkaManager();
            InventuraManager inventuraManager = new InventuraManager();
            DataTable dtInventura = inventuraManager.VratiInventureStvarnoStanjeZaPojediniMaterijal(materijalId, godina);
            // Primka, consignment, opening-stock and production receipts all feed ULAZ_ROBE.
            // Returns, issues and transfers each get their own table and are later negated, like
            // in the snapshot method.
            DataTable dtPrimke = primkaManager.vratiSveUlazeIzlazeArtiklaPoDatumima(materijalId, godina, new string[] { Konstante.primkaVrstaPrimka, Konstante.primkaVrstaPrimkaKomisija ,
                Konstante.primkaVrstaPrimkaPocetnoStanje, Konstante.primkaVrstaProizvodnja});
            DataTable dtPovrati = primkaManager.vratiSveUlazeIzlazeArtiklaPoDatumima(materijalId, godina, Konstante.primkaVrstaPovrat);
            DataTable dtIzdatnice = primkaManager.vratiSveUlazeIzlazeArtiklaPoDatumima(materijalId, godina, new string[] { Konstante.primkaVrstaOtpis, Konstante.primkaVrstaOtpremnica, Konstante.primkaVrstaPotrosnja, Konstante.primkaVrstaVlastitaPotrosnja });
            DataTable dtMedjuneki = primkaManager.vratiSveUlazeIzlazeArtiklaPoDatumima(materijalId, godina, Konstante.primkaVrstaMedjuskladisnica);
            DataTable dtProdaje = null;
            DataTable dtOtpremnice = null;
            // Sales and the second outgoing table come from the normatives manager in catering
            // mode and from the invoice materials manager otherwise. Both pairs are read the same
            // way below.
            if (PodaciOTvrtci.ugostiteljstvo)
                {
                NormativiManager normativiManager = new NormativiManager();
                dtProdaje = normativiManager.vratiSveProdajeArtiklaPoDatumima(materijalId, godina);
                dtOtpremnice = normativiManager.vratiSveIzlazePrekoOtpremnicaIliOtpisaArtiklaPoDatumima(materijalId, godina);
                }
            else
                {
                RacunPostavkaMaterijaliManager racunPostavkaMaterijaliManager = new RacunPostavkaMaterijaliManager();
                dtProdaje = racunPostavkaMaterijaliManager.vratiSveProdajeArtiklaPoDatumima(materijalId, godina);
                dtOtpremnice = racunPostavkaMaterijaliManager.vratiSveOtpremniceArtiklaPoDatumima(materijalId, godina);
                }
            if (dtProdaje != null && dtProdaje.Rows.Count != 0)
                {
                // Example: a last sales row with day number N moves the end of the walk to the
                // base date plus N days, if that is later than the current end.
                DateTime produano = pocetakDateTima.AddDays(Convert.ToInt32(dtProdaje.Rows[dtProdaje.Rows.Count - 1][0].ToString()));
                if (produano > krajnjiDatum)
                    { krajnjiDatum = produano; }
                }
            if (dtMedjuneki != null && dtMedjuneki.Rows.Count != 0)
                {
                DateTime produanoMedjuneki = pocetakDateTima.AddDays(Convert.ToInt32(dtMedjuneki.Rows[dtMedjuneki.Rows.Count - 1][0].ToString()));
                if (produanoMedjuneki > krajnjiDatum)
                    { krajnjiDatum = produanoMedjuneki; }
                }
            if (dtOtpremnice != null && dtOtpremnice.Rows.Count != 0)
                {
                DateTime vrijedi = pocetakDateTima.AddDays(Convert.ToInt32(dtOtpremnice.Rows[dtOtpremnice.Rows.Count - 1][0].ToString()));
                if (vrijedi > krajnjiDatum)
                    { krajnjiDatum = vrijedi; }
                }
            if (dtPrimke != null && dtPrimke.Rows.Count != 0)
                {
                DateTime primljeno = pocetakDateTima.AddDays(Convert.ToInt32(dtPrimke.Rows[dtPrimke.Rows.Count - 1][0].ToString()));
                if (primljeno > krajnjiDatum)
                    { krajnjiDatum = primljeno; }
                }
            if (dtIzdatnice != null && dtIzdatnice.Rows.Count != 0)
                {
                DateTime izdttice = pocetakDateTima.AddDays(Convert.ToInt32(dtIzdatnice.Rows[dtIzdatnice.Rows.Count - 1][0].ToString()));
                if (izdttice > krajnjiDatum)
                    { krajnjiDatum = izdttice; }
                }
            if (dtPovrati != null && dtPovrati.Rows.Count != 0)
                {
                DateTime izdttice = pocetakDateTima.AddDays(Convert.ToInt32(dtPovrati.Rows[dtPovrati.Rows.Count - 1][0].ToString()));
                if (izdttice > krajnjiDatum)
                    { krajnjiDatum = izdttice; }
                }
            // Inventory dates are parsed from text with Convert.ToDateTime, unlike the day numbers
            // of the other tables.
            if (dtInventura != null && dtInventura.Rows.Count != 0)
                {
                DateTime inventura = Convert.ToDateTime(dtInventura.Rows[dtInventura.Rows.Count - 1][0].ToString());
                if (inventura > krajnjiDatum)
                    { krajnjiDatum = inventura; }
                // With more than one inventory row, rows on the same day as the first row are
                // thinned. For each later row j on that day, the row at j-1 is removed. zadnji
                // holds the first row's date and is not updated during the loop.
                if(dtInventura.Rows.Count>1)
                    {
                    bool jeCrtpen = true;
                    DateTime zadnji = Convert.ToDateTime(dtInventura.Rows[0][0].ToString());
                    Int32 j = 1;
                    while(jeCrtpen)
                        {
                        if(j>=dtInventura.Rows.Count)
                            {
                            jeCrtpen = false;
                            break;
                            }
                        if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(zadnji,Convert.ToDateTime(dtInventura.Rows[j][0].ToString())))
                            {
                            dtInventura.Rows.RemoveAt(j-1);
                            }
                        j++;
                        }
                    }
                }
            // The walk starts at the year's first day.
            DateTime datumKartice = new DateTime(godina, 1, 1);
            DataSet dsKartica = new DataSet();
            // The year's rows for the material are loaded only to give the adapter its schema;
            // they are cleared right after Fill.
            string query = "select * FROM KARTICA_ARTIKLA WHERE DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(godina, 1, 1)) + " and DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(godina, 12, 31)) + " and MATERIJAL_ID = '" + zaSql(materijalId) + "'";
            try
                {
                SqlConnection con = new SqlConnection(Konstante.connString);
                SqlDataAdapter adapterKartica = new SqlDataAdapter(query, con);
                // The command builder derives, from the select query, the INSERT statement that
                // Update runs for added rows.
                SqlCommandBuilder cmdbKartica = new SqlCommandBuilder(adapterKartica);
                // AddWithKey loads key information together with the columns, so the filled table
                // carries the database key.
                adapterKartica.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapterKartica.Fill(dsKartica, "KARTICA_ARTIKLA");

                // Rows.Clear detaches the loaded rows without marking them deleted, so Update
                // sends no DELETE for them. Only the rows added in the walk are inserted, which is
                // why the existing rows must already be gone from the database.
                dsKartica.Tables["KARTICA_ARTIKLA"].Rows.Clear();

                FormPorukaCekanja forma = new FormPorukaCekanja();
                forma.velicinaKoraka(1);
                double ulaz, produano;
                double povrat = 0;
                double izdatnicaDatum = 0;
                double produanoDatum = 0;
                double medjunekiDatum = 0;
                double inventuraZaDatum = 0;
                bool jeBiloStanje = false;
                // The progress bar is sized by the day of the year of krajnjiDatum.
                forma.maksimalniPeriod(krajnjiDatum.DayOfYear);
                forma.poruka("Pretraživanje baze...");
                forma.Show();
                // The loop is inclusive. One row is written for every day from the year's first
                // day up to krajnjiDatum, including days with no movement, which repeat the
                // previous balance.
                while (krajnjiDatum >= datumKartice)
                    {
                    // Movement totals reset each day. inventuraZaDatum is not reset and carries
                    // the running balance from day to day.
                    ulaz = 0;
                    produano = 0;
                    povrat = 0;
                    izdatnicaDatum = 0;
                    produanoDatum = 0;
                    medjunekiDatum = 0;
                    jeBiloStanje = false;
                    // Each table is consumed from its front: when row 0 falls on the current day,
                    // its quantity is taken and the row removed. This requires rows in ascending
                    // day order, at most one per day, none before the year's first day.
                    if (dtPrimke.Rows.Count > 0)
                        {
                        if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(pocetakDateTima.AddDays(Convert.ToInt32(dtPrimke.Rows[0][0].ToString())), datumKartice))
                            {
                            ulaz = Convert.ToDouble(dtPrimke.Rows[0][1].ToString());
                            dtPrimke.Rows.RemoveAt(0);
                            }
                        }
                    if (dtPovrati.Rows.Count > 0)
                        {
                        if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(pocetakDateTima.AddDays(Convert.ToInt32(dtPovrati.Rows[0][0].ToString())), datumKartice))
                            {
                            povrat = Convert.ToDouble(dtPovrati.Rows[0][1].ToString());
                            dtPovrati.Rows.RemoveAt(0);
                            }
                        }
                    if (dtIzdatnice.Rows.Count > 0)
                        {
                        if(Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(pocetakDateTima.AddDays(Convert.ToInt32(dtIzdatnice.Rows[0][0].ToString())), datumKartice))
                            {
                            izdatnicaDatum = Convert.ToDouble(dtIzdatnice.Rows[0][1].ToString());
                            dtIzdatnice.Rows.RemoveAt(0);
                            }
                        }
                    // dtOtpremnice feeds produanoDatum. That value is added into IZDATNICA in the
                    // stored row and subtracted from the balance without negation.
                    if (dtOtpremnice.Rows.Count > 0)
                        {
                        if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(pocetakDateTima.AddDays(Convert.ToInt32(dtOtpremnice.Rows[0][0].ToString())), datumKartice))
                            {
                            produanoDatum = Convert.ToDouble(dtOtpremnice.Rows[0][1].ToString());
                            dtOtpremnice.Rows.RemoveAt(0);
                            }
                        }
                    if (dtMedjuneki.Rows.Count > 0)
                        {
                        if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(pocetakDateTima.AddDays(Convert.ToInt32(dtMedjuneki.Rows[0][0].ToString())), datumKartice))
                            {
                            medjunekiDatum = Convert.ToDouble(dtMedjuneki.Rows[0][1].ToString());
                            dtMedjuneki.Rows.RemoveAt(0);
                            }
                        }
                    if (dtProdaje.Rows.Count>0)
                        {
                        if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(pocetakDateTima.AddDays(Convert.ToInt32(dtProdaje.Rows[0][0].ToString())), datumKartice))
                            { 
                            produano = Convert.ToDouble(dtProdaje.Rows[0][1].ToString());
                            dtProdaje.Rows.RemoveAt(0);
                            }
                        }
                    // An inventory on the current day replaces the running balance with the
                    // counted quantity. It also sets jeBiloStanje so that day's movements are not
                    // applied to it.
                    if (dtInventura.Rows.Count>0)
                        {
                        if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(Convert.ToDateTime(dtInventura.Rows[0][0].ToString()), datumKartice))
                            {
                            inventuraZaDatum = Convert.ToDouble(dtInventura.Rows[0][1].ToString());
                            dtInventura.Rows.RemoveAt(0);
                            jeBiloStanje = true;
                            }
                        }
                    // Returns, issues and transfers from the receipt tables are negated and then
                    // subtracted, so they enter with their stored sign; sales and dispatches are
                    // subtracted as given.
                    izdatnicaDatum = -1 * izdatnicaDatum;
                    medjunekiDatum = -1 * medjunekiDatum;
                    povrat = -1 * povrat;
                    // Example: balance 10, receipt 4, sale 3 and a stored issue of -2 give 10 + 4
                    // - 3 - 2 = 9. On a day with an inventory of 8, the balance becomes 8 whatever
                    // that day's movements are.
                    if (!jeBiloStanje)
                        {
                        inventuraZaDatum = inventuraZaDatum + ulaz - produano - povrat - izdatnicaDatum - produanoDatum - medjunekiDatum;
                        }
                    // Values are added in column order MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT,
                    // IZDATNICA, PRIJENOS, PRODANO, STANJE and rounded to 3 places by
                    // Konstante.zaokruzi. IZDATNICA combines issues with the second outgoing
                    // table.
                    dsKartica.Tables["KARTICA_ARTIKLA"].Rows.Add(new object[] { materijalId, datumKartice, Konstante.zaokruzi(ulaz, 3), Konstante.zaokruzi(povrat, 3), Konstante.zaokruzi(izdatnicaDatum+produanoDatum, 3), 
                        Konstante.zaokruzi(medjunekiDatum, 3), Konstante.zaokruzi(produano, 3),
                    Konstante.zaokruzi(inventuraZaDatum, 3) });
                    forma.napraviKorak();
                    datumKartice = datumKartice.AddDays(1);
                    }
                forma.Dispose();
                // Update runs the generated INSERT once per added row. The adapter opens and
                // closes the connection itself.
                adapterKartica.Update(dsKartica, "KARTICA_ARTIKLA");
                }
            catch (Exception ex)
                {
                // Any failure, in Fill, in the walk or in Update, reaches the caller; rows Update
                // has already sent stay in the table.
                throw ex;
                }
            }

        /// <summary>
        /// Posts a receipt of kolicina for a material on a date. Without a row for that date, it
        /// inserts one whose opening balance is the STANJE of the last earlier row in the same
        /// year, or 0 when there is none. With an earlier balance of 10 and a receipt of 4, the new
        /// row gets ULAZ_ROBE 4 and STANJE 14. Rows after the date are not changed.
        /// </summary>
        public void ulazRobe(string materijalId, DateTime datum, double kolicina)
            {
            DataTable dtKartica = vratiKarticuArtiklaNaDatum(materijalId, datum);
            double kolicinaUlaza;
            double stanje = 0;

            if (dtKartica == null || dtKartica.Rows.Count == 0)
                {
                DataTable dtKarticePrijeDatuma = vratiKarticuArtiklaDoDatuma(materijalId, datum);
                if (dtKarticePrijeDatuma != null && dtKarticePrijeDatuma.Rows.Count != 0)
                    {
                    // Column 7 is STANJE, given the column order used by the inserts in this
                    // class.
                    stanje = Convert.ToDouble(dtKarticePrijeDatuma.Rows[dtKarticePrijeDatuma.Rows.Count - 1][7].ToString());
                    }
                // The inserted date comes from Konstante.ToShortDateString in quotes, while
                // lookups and updates match with Konstante.vratiDatumZaBazu.
                string cmdKartica = "insert into " + tableName + " (MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT, IZDATNICA, PRIJENOS, PRODANO, STANJE) values ( " +
                                        "'" + zaSql(materijalId) + "', '" + Konstante.ToShortDateString(datum) + "', " + kolicina.ToString().Replace(',', '.') + ", " + 0 + ", " + 0 + ", " + 0 + ", " + 0 + ", " + (kolicina + stanje).ToString().Replace(',', '.') + ")";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            else
                {
                // With an existing row, column 2 (ULAZ_ROBE) and STANJE both rise by kolicina: a
                // row with ULAZ_ROBE 4 and STANJE 14 plus a receipt of 2 becomes 6 and 16.
                stanje = Convert.ToDouble(dtKartica.Rows[0][7].ToString());
                kolicinaUlaza = Convert.ToDouble(dtKartica.Rows[0][2].ToString());
                // The update matches the row by vratiDatumZaBazu(datum), the same form
                // vratiKarticuArtiklaNaDatum used to find it.
                string cmdKartica = "update " + tableName + " set ULAZ_ROBE = " + (kolicinaUlaza + kolicina).ToString().Replace(',', '.') + ", STANJE = " + (stanje + kolicina).ToString().Replace(',', '.') +
                                    " where DATUM = " + Konstante.vratiDatumZaBazu(datum) + " and MATERIJAL_ID = '" + zaSql(materijalId) + "'";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            }

        /// <summary>
        /// Posts a return: POVRAT rises and STANJE falls by kolicina, with the same
        /// insert-or-update steps as ulazRobe. From a balance of 10, a return of 3 gives a new row
        /// with POVRAT 3 and STANJE 7.
        /// </summary>
        public void izlazRobePovrat(string materijalId, DateTime datum, double kolicina)
            {
            DataTable dtKartica = vratiKarticuArtiklaNaDatum(materijalId, datum);
            double kolicinaUlaza;
            double stanje = 0;

            // Besides a missing row, a row whose first column reads empty also takes the insert
            // path.
            if (dtKartica == null || dtKartica.Rows.Count == 0 || dtKartica.Rows[0][0].ToString() == string.Empty)
                {
                DataTable dtKarticePrijeDatuma = vratiKarticuArtiklaDoDatuma(materijalId, datum);
                if (dtKarticePrijeDatuma != null && dtKarticePrijeDatuma.Rows.Count != 0)
                    {
                    stanje = Convert.ToDouble(dtKarticePrijeDatuma.Rows[dtKarticePrijeDatuma.Rows.Count - 1][7].ToString());
                    }
                string cmdKartica = "insert into " + tableName + " (MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT, IZDATNICA, PRIJENOS, PRODANO, STANJE) values (" +
                                    "'" + zaSql(materijalId) + "', '" + Konstante.ToShortDateString(datum) + "', " + 0 + ", " + kolicina.ToString().Replace(',', '.') + ", " + 0 + ", " + 0 + ", " + 0 + ", " + (stanje - kolicina).ToString().Replace(',', '.') + ")";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            else
                {
                stanje = Convert.ToDouble(dtKartica.Rows[0][7].ToString());
                // Column 3 is POVRAT; the existing return total and the balance are both adjusted
                // by kolicina.
                kolicinaUlaza = Convert.ToDouble(dtKartica.Rows[0][3].ToString());
                string cmdKartica = "update " + tableName + " set POVRAT = " + (kolicinaUlaza + kolicina).ToString().Replace(',', '.') + ", STANJE = " + (stanje - kolicina).ToString().Replace(',', '.') +
                                    " where DATUM = " + Konstante.vratiDatumZaBazu(datum) + " and MATERIJAL_ID = '" + zaSql(materijalId) + "'";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            }

        /// <summary>
        /// Posts an inter-warehouse transfer out: PRIJENOS rises and STANJE falls by kolicina. Rows
        /// after the date keep their old balances until a rebuild.
        /// </summary>
        public void izlazRobePrijenos(string materijalId, DateTime datum, double kolicina)
            {
            DataTable dtKartica = vratiKarticuArtiklaNaDatum(materijalId, datum);
            double kolicinaUlaza;
            double stanje = 0;

            if (dtKartica == null || dtKartica.Rows.Count == 0 || dtKartica.Rows[0][0].ToString() == string.Empty)
                {
                DataTable dtKarticePrijeDatuma = vratiKarticuArtiklaDoDatuma(materijalId, datum);
                if (dtKarticePrijeDatuma != null && dtKarticePrijeDatuma.Rows.Count != 0)
                    {
                    stanje = Convert.ToDouble(dtKarticePrijeDatuma.Rows[dtKarticePrijeDatuma.Rows.Count - 1][7].ToString());
                    }
                string cmdKartica = "insert into " + tableName + " (MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT, IZDATNICA, PRIJENOS, PRODANO, STANJE) values (" +
                                    "'" + zaSql(materijalId) + "', '" + Konstante.ToShortDateString(datum) + "', " + 0 + ", " + 0 + ", " + 0 + ", " + kolicina.ToString().Replace(',', '.') + ", " + 0 + ", " + (stanje - kolicina).ToString().Replace(',', '.') + ")";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            else
                {
                stanje = Convert.ToDouble(dtKartica.Rows[0][7].ToString());
                // Column 5 is PRIJENOS.
                kolicinaUlaza = Convert.ToDouble(dtKartica.Rows[0][5].ToString());
                string cmdKartica = "update " + tableName + " set PRIJENOS = " + (kolicinaUlaza + kolicina).ToString().Replace(',', '.') + ", STANJE = " + (stanje - kolicina).ToString().Replace(',', '.') +
                                    " where DATUM = " + Konstante.vratiDatumZaBazu(datum) + " and MATERIJAL_ID = '" + zaSql(materijalId) + "'";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            }

        /// <summary>
        /// Posts an issue: IZDATNICA rises and STANJE falls by kolicina. A negative kolicina raises
        /// the balance instead.
        /// </summary>
        public void izlazRobeIzdatnica(string materijalId, DateTime datum, double kolicina)
            {
            DataTable dtKartica = vratiKarticuArtiklaNaDatum(materijalId, datum);
            double kolicinaUlaza;
            double stanje = 0;

            if (dtKartica==null || dtKartica.Rows.Count == 0 || dtKartica.Rows[0][0].ToString() == string.Empty)
                {
                DataTable dtKarticePrijeDatuma = vratiKarticuArtiklaDoDatuma(materijalId, datum);
                if (dtKarticePrijeDatuma != null && dtKarticePrijeDatuma.Rows.Count != 0)
                    {
                    stanje = Convert.ToDouble(dtKarticePrijeDatuma.Rows[dtKarticePrijeDatuma.Rows.Count - 1][7].ToString());
                    }
                string cmdKartica = "insert into " + tableName + " (MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT, IZDATNICA, PRIJENOS, PRODANO, STANJE) values (" +
                                    "'" + zaSql(materijalId) + "', '" + Konstante.ToShortDateString(datum) + "', " + 0 + ", " + 0 + ", " + kolicina.ToString().Replace(',', '.') + ", " + 0 + ", " + 0 + ", " + (stanje - kolicina).ToString().Replace(',', '.') + ")";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            else
                {
                stanje = Convert.ToDouble(dtKartica.Rows[0][7].ToString());
                // Column 4 is IZDATNICA.
                kolicinaUlaza = Convert.ToDouble(dtKartica.Rows[0][4].ToString());
                string cmdKartica = "update " + tableName + " set IZDATNICA = " + (kolicinaUlaza + kolicina).ToString().Replace(',', '.') + ", STANJE = " + (stanje - kolicina).ToString().Replace(',', '.') +
                                    " where DATUM = " + Konstante.vratiDatumZaBazu(datum) + " and MATERIJAL_ID = '" + zaSql(materijalId) + "'";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            }

        /// <summary>
        /// Posts a sale: PRODANO rises and STANJE falls by kolicina. Called with 0, it only makes
        /// sure a row exists for the date, which upisiSveMaterijaleZaDatumSKolicinom0 relies on.
        /// </summary>
        public void izlazRobeProdaja(string materijalId, DateTime datum, double kolicina)
            {
            DataTable dtKartica = vratiKarticuArtiklaNaDatum(materijalId, datum);
            double kolicinaUlaza;
            double stanje = 0;

            if (dtKartica == null || dtKartica.Rows.Count == 0 || dtKartica.Rows[0][0].ToString() == string.Empty)
                {
                DataTable dtKarticePrijeDatuma = vratiKarticuArtiklaDoDatuma(materijalId, datum);
                if (dtKarticePrijeDatuma != null && dtKarticePrijeDatuma.Rows.Count != 0)
                    {
                    stanje = Convert.ToDouble(dtKarticePrijeDatuma.Rows[dtKarticePrijeDatuma.Rows.Count - 1][7].ToString());
                    }
                string cmdKartica = "insert into " + tableName + " (MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT, IZDATNICA, PRIJENOS, PRODANO, STANJE) values (" +
                                    "'" + zaSql(materijalId) + "', '" + Konstante.ToShortDateString(datum) + "', " + 0 + ", " + 0 + ", " + 0 + ", " + 0 + ", " + kolicina.ToString().Replace(',', '.') + ", " + (stanje - kolicina).ToString().Replace(',', '.') + ")";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            else
                {
                stanje = Convert.ToDouble(dtKartica.Rows[0][7].ToString());
                // Column 6 is PRODANO.
                kolicinaUlaza = Convert.ToDouble(dtKartica.Rows[0][6].ToString());
                string cmdKartica = "update " + tableName + " set PRODANO = " + (kolicinaUlaza + kolicina).ToString().Replace(',', '.') + ", STANJE = " + (stanje - kolicina).ToString().Replace(',', '.') +
                                    " where DATUM = " + Konstante.vratiDatumZaBazu(datum) + " and MATERIJAL_ID = '" + zaSql(materijalId) + "'";
                DataManager.ExecuteNonQuery(Konstante.connString, cmdKartica, true);
                }
            }

        /// <summary>
        /// Builds the same insert or update as izlazRobeProdaja but returns it unexecuted. The
        /// balance is read when the text is built, so the caller must run it before building
        /// another command for the same material and date. Two commands built back to back for a
        /// date without a row would both be inserts starting from the same opening balance.
        /// </summary>
        public string izlazRobeProdajaVratiCommand(string materijalId, DateTime datum, double kolicina)
            {
            DataTable dtKartica = vratiKarticuArtiklaNaDatum(materijalId, datum);
            string command = "";
            double kolicinaUlaza;
            double stanje = 0;

            if (dtKartica == null || dtKartica.Rows.Count == 0 || dtKartica.Rows[0][0].ToString() == string.Empty)
                {
                DataTable dtKarticePrijeDatuma = vratiKarticuArtiklaDoDatuma(materijalId, datum);
                if (dtKarticePrijeDatuma != null && dtKarticePrijeDatuma.Rows.Count != 0)
                    {
                    stanje = Convert.ToDouble(dtKarticePrijeDatuma.Rows[dtKarticePrijeDatuma.Rows.Count - 1][7].ToString());
                    }
                command = "insert into " + tableName + " (MATERIJAL_ID, DATUM, ULAZ_ROBE, POVRAT, IZDATNICA, PRIJENOS, PRODANO, STANJE) values (" +
                                    "'" + zaSql(materijalId) + "', '" + Konstante.ToShortDateString(datum) + "', " + 0 + ", " + 0 + ", " + 0 + ", " + 0 + ", " + kolicina.ToString().Replace(',', '.') + ", " + (stanje - kolicina).ToString().Replace(',', '.') + ")";
                }
            else
                {
                stanje = Convert.ToDouble(dtKartica.Rows[0][7].ToString());
                kolicinaUlaza = Convert.ToDouble(dtKartica.Rows[0][6].ToString());
                command = "update " + tableName + " set PRODANO = " + (kolicinaUlaza + kolicina).ToString().Replace(',', '.') + ", STANJE = " + (stanje - kolicina).ToString().Replace(',', '.') +
                                    " where DATUM = " + Konstante.vratiDatumZaBazu(datum) + " and MATERIJAL_ID = '" + zaSql(materijalId) + "'";
                }
            // One of the two branches always sets command, so the result is never the initial
            // empty string.
            return command;
            }

        /// <summary>
        /// Deletes the material's rows for every year and date.
        /// </summary>
        public void izbrisiKarticuArtikla(string materijalId)
            {
            string cmd = "delete from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "'";
            DataManager.ExecuteNonQuery(Konstante.connString, cmd, true);
            }

        /// <summary>
        /// Returns the material's rows from the start of the date's year to the end of the previous
        /// day; on the year's first day the range is empty. The posting methods take the last
        /// returned row as the previous balance.
        /// </summary>
        public DataTable vratiKarticuArtiklaDoDatuma(string materijalId, DateTime datum)
            {
            string query = "select * from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "' and DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(datum.Year,1,1)) + " AND DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum.AddDays(-1));
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            return dt;
            }

        /// <summary>
        /// Returns rows of the material whose DATUM equals the date as formatted by
        /// vratiDatumZaBazu; callers read only row 0.
        /// </summary>
        public DataTable vratiKarticuArtiklaNaDatum(string materijalId, DateTime datum)
            {
            string query = "select * from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "' and DATUM = " + Konstante.vratiDatumZaBazu(datum);
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            return dt;
            }

        /// <summary>
        /// Sum of PRODANO from the start of the date's year through the end of that date.
        /// </summary>
        public double vratiProdajuUgodini(string materijalId, DateTime datum)
            {
            double prodanoUgodini = DataManager.SelectDouble("select SUM(PRODANO) from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "' and DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(datum.Year, 1, 1)) + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum));
            return prodanoUgodini;
            }

        /// <summary>
        /// Rebuilds the material's whole year before reading, so every call deletes and regenerates
        /// that year's rows. Returns STANJE of the row on the date, else of the latest row on or
        /// before it, else 0.
        /// </summary>
        public double vratiStanjePoKartici(string materijalId, DateTime datum)
            {
            try
                {
                // The rebuild writes a row for every day up to the material's latest movement, so
                // a date within that range finds its own row.
                sloziSveOdPocetkaSamoZaOdredjeniArtikal(materijalId, datum.Year);

                string query = "select STANJE from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "' and DATUM = " + Konstante.vratiDatumZaBazu(datum);
                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
                // When a row is found, the query is executed again and row 0 of that second result
                // is read.
                if (dt.Rows.Count != 0)
                    return Convert.ToDouble(DataManager.ExecuteQuery(Konstante.connString, query, tableName).Rows[0][0].ToString());
                else
                    {
                    // order by DATUM DESC puts the latest row first. The range is not limited to
                    // the year, so a row from an earlier year can supply the balance.
                    query = "select STANJE from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "' and DATUM <= " + Konstante.vratiDatumZaBazu(datum) + " order by DATUM DESC";
                    dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
                    if (dt.Rows.Count != 0)
                        return Convert.ToDouble(DataManager.ExecuteQuery(Konstante.connString, query, tableName).Rows[0][0].ToString());
                    else
                        return 0;
                    }
                }
            catch (Exception e)
                {
                // Any exception is logged and also yields 0, so a return of 0 does not distinguish
                // empty stock from a failure.
                Konstante.loggerAlmeNix.Error("vratiStanjePoKartici()" + e.Message);
                return 0;
                }

            }

        /// <summary>
        /// True when any material has a row on the date.
        /// </summary>
        public bool karticeSuVecUpisane(DateTime datum)
            {
            string query = "select * from " + tableName + " where DATUM = " + Konstante.vratiDatumZaBazu(datum);
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows.Count == 0)
                return false;
            else
                return true;
            }

        /// <summary>
        /// Rows of the material between the two dates, both formatted by vratiDatumZaBazu, in DATUM
        /// order.
        /// </summary>
        public DataTable vratiKarticuArtiklaUPeriodu(string materijalId, DateTime datumOd, DateTime datumDo)
            {
            string query = "select * from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "' and DATUM between " + Konstante.vratiDatumZaBazu(datumOd) + " and " + 
                    Konstante.vratiDatumZaBazu(datumDo) + " order by DATUM";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            return dt;
            }

        /// <summary>
        /// True when the material has any row in any year.
        /// </summary>
        public bool karticaJeVecUBazi(string materijalId)
            {
            string query = "select * from " + tableName + " where MATERIJAL_ID = '" + zaSql(materijalId) + "'";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows.Count == 0)
                return false;
            else
                return true;
            }
        }
    }
