/*
 * Keeps per-material stock quantities in two ways. dodajIliOduzmiStanjeSkladista and its command
 * variant build running increments as SQL text. A full rebuild has izracunajStanja sum inventory,
 * receipts and sales into a dictionary keyed by material id, and upisiStanja then replaces the
 * table rows with it. The static helpers take the table name as a parameter, so
 * StanjeSkladistaManagerDoDatuma reuses the same calculation and writes into its own table.
 * Lookups use SqlParameter, while commands returned for later batching embed their values as
 * literals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// Stanje skladišta (tablica STANJE_SKLADISTA: SIFRA, BROJ_KOMADA, SKLADISTE). Stanje se vodi
    /// usput (primke i računi dodaju i oduzimaju količine) i slaže se iznova iz dokumenata:
    /// zadnja inventura u godini daje početno stanje (nepopisani artikli su 0), zatim se dodaju
    /// stavke primki po predznaku (ulazi pozitivni; povrati, otpisi, otpremnice, potrošnja i
    /// međuskladišnice negativni) i oduzimaju prodaje: u trgovini stavke računa, u ugostiteljstvu
    /// normativi s računa, otpremnica i otpisa preko sastavnica.
    /// </summary>
    public class StanjeSkladistaManager
    {
        internal const string tableName = "STANJE_SKLADISTA";

        /// <summary>
        /// Slaže stanje skladišta iznova prema dokumentima godine (do kraja godine).
        /// </summary>
        public void sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(int godina, int brojSkladista)
        {
            // The date is December 31, so the window runs from January 1 to the end of that day of
            // the given year.
            Dictionary<string, double> stanja = izracunajStanja(new DateTime(godina, 12, 31, 23, 59, 59), brojSkladista);
            // Passing no samoZa list replaces every row of the warehouse. Materials that appear in
            // no document get no row, while materials whose movements net to zero get a row with
            // 0.
            upisiStanja(tableName, brojSkladista, stanja, null);
        }

        /// <summary>
        /// Količina materijala na skladištu (null = sva skladišta). izDokumenata računa stanje iz
        /// dokumenata tekuće godine do danas; inače se čita upisano stanje.
        /// </summary>
        public double vratiBrojStanjaSkladista(string materijalId, int? brojSkladista, bool izDokumenata = true)
        {
            if (!izDokumenata)
                return vratiIzTablice(tableName, materijalId, brojSkladista);
            double stanje;
            // A null materialId computes all materials and then looks up "", which dodaj never
            // stores, so the result is 0.
            return izracunajStanja(DateTime.Now, brojSkladista, materijalId).TryGetValue(materijalId ?? "", out stanje) ? stanje : 0;
        }

        /// <summary>
        /// Retci zadanog skladišta s količinom različitom od nule.
        /// </summary>
        public StanjeSkladista[] vratiStanjaSkladistaRazlicitaOdNule()
        {
            // Only rows of PodaciOTvrtci.DEFAULT_SKLADISTE are returned, because
            // vratiRazlicitaOdNule fixes the warehouse.
            return vratiRazlicitaOdNule(tableName);
        }

        public void izbrisiStanjeSkladista(StanjeSkladista stanje)
        {
            List<SqlParameter> parametri = new List<SqlParameter>
            {
                new SqlParameter("@SIFRA", (object)stanje.Sifra ?? DBNull.Value),
                new SqlParameter("@SKLADISTE", stanje.SkladisteId)
            };
            DataManager.ExecuteNonQueryParam(Konstante.connString, "DELETE FROM " + tableName + " WHERE SIFRA = @SIFRA AND SKLADISTE = @SKLADISTE", tableName, parametri);
        }

        /// <summary>
        /// Naredba koja stanju materijala na skladištu doda količinu (negativna oduzima): izmjena
        /// postojećeg retka ili upis novog. Naredba se ne izvršava.
        /// </summary>
        public string dodajIliOduzmiStanjeSkladistaVratiCommand(string materijalId, int brojSkladista, double kolicina)
        {
            List<SqlParameter> parametri = new List<SqlParameter>
            {
                new SqlParameter("@SIFRA", (object)materijalId ?? DBNull.Value),
                new SqlParameter("@SKLADISTE", brojSkladista)
            };
            // The lookup decides UPDATE or INSERT when the text is built, from the rows present at
            // that moment, not when the command later runs.
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT COUNT(*) FROM " + tableName + " WHERE SIFRA = @SIFRA AND SKLADISTE = @SKLADISTE", tableName, parametri);
            bool postoji = dt.Rows.Count > 0 && Convert.ToInt64(dt.Rows[0][0]) > 0;
            string sifra = Konstante.vratiStringZaBazu(materijalId);
            // The quantity is wrapped in parentheses, so a negative value gives "BROJ_KOMADA +
            // (-2.5)". zaBazu keeps the decimal point a dot. SYNC_WITH_SERVER is reset to 0 on
            // each change.
            if (postoji)
                return "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, BROJ_KOMADA = BROJ_KOMADA + (" + zaBazu(kolicina) + ") WHERE SIFRA = " + sifra + " AND SKLADISTE = " + brojSkladista;
            return "INSERT INTO " + tableName + " (SIFRA, BROJ_KOMADA, SKLADISTE, SYNC_WITH_SERVER) VALUES (" + sifra + ", " + zaBazu(kolicina) + ", " + brojSkladista + ", 0)";
        }

        /// <summary>
        /// Kao dodajIliOduzmiStanjeSkladistaVratiCommand; bez useCommands se naredba i izvrši.
        /// Vraća naredbu.
        /// </summary>
        public string dodajIliOduzmiStanjeSkladista(string materijalId, int brojSkladista, double kolicina, bool useCommands)
        {
            string command = dodajIliOduzmiStanjeSkladistaVratiCommand(materijalId, brojSkladista, kolicina);
            // With useCommands the caller gets the text to run in its own batch, and nothing is
            // written here.
            if (!useCommands)
                DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            return command;
        }

        /// <summary>
        /// Ukupna količina materijala s povratnom naknadom na zadanom skladištu (za obračun ambalaže).
        /// </summary>
        public double VratiBrojMaterijalaSPovratnimNaknada(int brojSkladista)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@SKLADISTE", brojSkladista) };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT SUM(S.BROJ_KOMADA) FROM " + tableName + " S INNER JOIN MATERIJALI M ON M.MaterijalID = S.SIFRA " +
                "WHERE M.PovratnaNaknada = 1 AND S.BROJ_KOMADA > 0 AND S.SKLADISTE = @SKLADISTE", tableName, parametri);
            // SUM returns one row even when nothing matches, with a NULL value, which is passed to
            // MaterijaliManager.decimalni.
            return dt.Rows.Count == 0 ? 0 : MaterijaliManager.decimalni(dt.Rows[0][0]);
        }

        /// <summary>
        /// Vrijednost stanja skladišta: [0] po nabavnim cijenama, [1] po prodajnim bez PDV-a,
        /// [2] po prodajnim s PDV-om (bez povratne naknade).
        /// </summary>
        public double[] VratiUkupnoStanjeSkladistaNabavneIProdajneCijene(int brojSkladista)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@SKLADISTE", brojSkladista) };
            // MAX picks a single price when a material has several price rows. The LEFT JOIN keeps
            // stock rows with no MATERIJALI match, and their StupanjPDV is then NULL.
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT S.BROJ_KOMADA, M.StupanjPDV, " +
                "(SELECT MAX(N.NABAVNA_CIJENA) FROM CJENIK_MATERIJALA_NABAVNE_CIJENE N WHERE N.MATERIJAL_ID = S.SIFRA) AS NABAVNA, " +
                "(SELECT MAX(C.CIJENA) FROM CJENIK_MATERIJALA_AKTUALNI C WHERE C.MATERIJAL_ID = S.SIFRA) AS PRODAJNA " +
                "FROM " + tableName + " S LEFT JOIN MATERIJALI M ON M.MaterijalID = S.SIFRA WHERE S.SKLADISTE = @SKLADISTE", tableName, parametri);
            double[] ukupno = new double[3];
            foreach (DataRow dr in dt.Rows)
            {
                // Negative stock rows are not filtered out, so they lower all three totals. For
                // example, 3 pieces with purchase price 4.00 and sale price 10.00 add 12.00 to
                // [0], 30.00 to [1], and 3 times saPdvom(10.00, rate) to [2].
                double kolicina = MaterijaliManager.decimalni(dr["BROJ_KOMADA"]);
                double prodajna = MaterijaliManager.decimalni(dr["PRODAJNA"]);
                ukupno[0] += kolicina * MaterijaliManager.decimalni(dr["NABAVNA"]);
                ukupno[1] += kolicina * prodajna;
                ukupno[2] += kolicina * MaterijaliManager.saPdvom(prodajna, MaterijaliManager.decimalni(dr["StupanjPDV"]));
            }
            return ukupno;
        }

        #region izračun iz dokumenata

        /// <summary>
        /// Stanja materijala (ili samo jednoga) na kraju dana doDatuma, iz dokumenata od početka te
        /// godine. Skladište null znači sva skladišta; računi i inventure idu na zadano skladište.
        /// </summary>
        internal static Dictionary<string, double> izracunajStanja(DateTime doDatuma, int? brojSkladista, string samoMaterijalId = null)
        {
            Dictionary<string, double> stanja = new Dictionary<string, double>();
            DateTime kraj = Konstante.vratiDatumKrajDana(doDatuma);
            // The window starts on January 1 of the end date's year unless an inventory moves it
            // later.
            DateTime pocetak = new DateTime(kraj.Year, 1, 1);
            // A null warehouse (all warehouses) takes the default-warehouse path, so it also gets
            // the inventory baseline and the sales deductions.
            bool zadanoSkladiste = brojSkladista == null || brojSkladista == PodaciOTvrtci.DEFAULT_SKLADISTE;

            if (zadanoSkladiste)
            {
                InventuraManager inventuraManager = new InventuraManager();
                Inventura inventura = inventuraManager.vratiZadnjuInventuruDoDatuma(kraj);
                if (inventura != null)
                {
                    // Popisane količine su stanje na kraju dana inventure; promet se broji od sljedećeg dana.
                    foreach (DataRow dr in inventuraManager.VratiIdMaterijalaIStvarnoStanjeZaPojedinuInventuru(inventura.Id).Rows)
                        dodaj(stanja, dr[0].ToString(), MaterijaliManager.decimalni(dr[1]), samoMaterijalId);
                    pocetak = inventura.datum.Date.AddDays(1);
                    // An inventory taken on the end day itself leaves an empty window, so its
                    // counts are the whole answer. For example, an inventory on December 31 with
                    // doDatuma December 31 gives pocetak January 1 of the next year, which is
                    // after kraj.
                    if (pocetak > kraj)
                        return stanja;
                }
            }

            string uvjetMaterijala = samoMaterijalId == null ? "" : " AND PKD.ID_MATERIJALA = @MAT";
            // A receipt counts for a warehouse when U_SKLADISTE equals it, or when U_SKLADISTE is
            // NULL or negative and SA_SKLADISTA equals it. For the default warehouse, receipts
            // with both columns NULL count too. For example, U_SKLADISTE 2 with SA_SKLADISTA 1
            // counts only for warehouse 2.
            string uvjetSkladista = brojSkladista == null ? "" :
                " AND (COALESCE(PK.U_SKLADISTE, -1) = @SKLADISTE OR (COALESCE(PK.U_SKLADISTE, -1) < 0 AND PK.SA_SKLADISTA = @SKLADISTE)" +
                (zadanoSkladiste ? " OR (PK.U_SKLADISTE IS NULL AND PK.SA_SKLADISTA IS NULL)" : "") + ")";
            // Receipt lines are added with factor 1, so each line's own stored sign decides
            // whether it raises or lowers stock.
            zbroji(stanja, 1,
                "SELECT PKD.ID_MATERIJALA, SUM(PKD.KOLICINA) FROM PRIMKA_KALKULACIJA PK INNER JOIN PRIMKA_KALKULACIJE_DETALJI PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                "WHERE PK.DATUM_PRIJEMA >= @OD AND PK.DATUM_PRIJEMA <= @DO" + uvjetSkladista + uvjetMaterijala + " GROUP BY PKD.ID_MATERIJALA",
                pocetak, kraj, brojSkladista, samoMaterijalId);

            // Other warehouses are built only from receipts, with no inventory baseline and no
            // sales deductions.
            if (!zadanoSkladiste)
                return stanja;

            if (!PodaciOTvrtci.ugostiteljstvo)
            {
                // Retail sales subtract bill material lines without a warehouse condition, so all
                // bill quantities are taken from the default warehouse.
                zbroji(stanja, -1,
                    "SELECT RPM.MATERIJALI_ID, SUM(RPM.KOLICINA) FROM RACUN_POSTAVKA_MATERIJALI RPM INNER JOIN RACUN R ON RPM.RACUN = R.ID " +
                    "WHERE R.DATUM >= @OD AND R.DATUM <= @DO" + (samoMaterijalId == null ? "" : " AND RPM.MATERIJALI_ID = @MAT") + " GROUP BY RPM.MATERIJALI_ID",
                    pocetak, kraj, null, samoMaterijalId);
                // This return keeps the normative-based hospitality queries from running in retail
                // mode.
                return stanja;
            }

            zbroji(stanja, -1, NormativiManager.upitUtroskaPoSastavnicama("RACUN_POSTAVKA_NORMATIVI", "RACUN", "RACUN_UGOSTITELJSTVO", "", samoMaterijalId != null, false),
                pocetak, kraj, null, samoMaterijalId);
            // Only PONUDA documents of the two types bound by zbroji to @OTPREMNICA and @OTPIS
            // reduce stock here.
            zbroji(stanja, -1, NormativiManager.upitUtroskaPoSastavnicama("PONUDA_POSTAVKE_NORMATIVI", "PONUDA", "PONUDA_UGOSTITELJSTVO",
                    " AND D.VRSTA_DOKUMENTA IN (@OTPREMNICA, @OTPIS)", samoMaterijalId != null, false),
                pocetak, kraj, null, samoMaterijalId);
            return stanja;
        }

        /// <summary>
        /// Runs one query that returns a material id and a quantity per row, and adds each quantity
        /// times predznak (1 or -1) into stanja.
        /// </summary>
        private static void zbroji(Dictionary<string, double> stanja, int predznak, string query, DateTime od, DateTime doDatuma, int? brojSkladista, string materijalId)
        {
            List<SqlParameter> parametri = new List<SqlParameter>
            {
                new SqlParameter("@OD", od),
                new SqlParameter("@DO", doDatuma),
                new SqlParameter("@OTPREMNICA", Konstante.ponudaVrstaDokumentaOtpremnica),
                new SqlParameter("@OTPIS", Konstante.ponudaVrstaDokumentaOtpis)
            };
            // @SKLADISTE and @MAT are bound only when a value is given, matching the conditions
            // the callers add to the query text in the same cases.
            if (brojSkladista != null)
                parametri.Add(new SqlParameter("@SKLADISTE", brojSkladista.Value));
            if (materijalId != null)
                parametri.Add(new SqlParameter("@MAT", materijalId));
            foreach (DataRow dr in DataManager.ExecuteQueryParam(Konstante.connString, query, "STANJE", parametri).Rows)
                dodaj(stanja, dr[0].ToString(), predznak * MaterijaliManager.decimalni(dr[1]), null);
        }

        private static void dodaj(Dictionary<string, double> stanja, string materijalId, double kolicina, string samoMaterijalId)
        {
            // Rows with no material id are dropped, and so are other materials when only one is
            // being computed.
            if (string.IsNullOrEmpty(materijalId) || (samoMaterijalId != null && materijalId != samoMaterijalId))
                return;
            double staro;
            // A material not yet in the dictionary leaves staro at 0, so its first quantity starts
            // from zero. For example, 0.1 + 0.2 is stored as 0.3.
            stanja.TryGetValue(materijalId, out staro);
            // Zaokruženo da zbrajanje decimalnih količina ne ostavi ostatke poput 1E-15.
            stanja[materijalId] = Math.Round(staro + kolicina, 6);
        }

        #endregion

        #region zajedničko s StanjeSkladistaManagerDoDatuma

        /// <summary>
        /// Zamjenjuje retke skladišta u tablici izračunatim stanjima, u jednoj transakciji. S popisom
        /// samoZa mijenjaju se samo retci tih materijala.
        /// </summary>
        internal static void upisiStanja(string tablica, int brojSkladista, Dictionary<string, double> stanja, List<string> samoZa)
        {
            List<string> naredbe = new List<string>();
            // The DELETE goes first, so the INSERTs that follow never meet an existing row of the
            // same material and warehouse.
            string brisanje = "DELETE FROM " + tablica + " WHERE SKLADISTE = " + brojSkladista;
            if (samoZa != null && samoZa.Count > 0)
            {
                brisanje += " AND SIFRA IN (" + string.Join(", ", samoZa.Select(Konstante.vratiStringZaBazu)) + ")";
                // samoZa filters both the DELETE and the dictionary, so unlisted materials keep
                // their rows. An empty list counts as no list and replaces the whole warehouse.
                stanja = stanja.Where(s => samoZa.Contains(s.Key)).ToDictionary(s => s.Key, s => s.Value);
            }
            naredbe.Add(brisanje);
            // Po 500 redaka u jednoj naredbi.
            foreach (var dio in stanja.Select((s, i) => new { s, i }).GroupBy(x => x.i / 500))
            {
                // For example, 1,200 materials give batches of 500, 500 and 200, which is four
                // commands together with the DELETE. An empty dictionary leaves only the DELETE,
                // which empties the warehouse.
                naredbe.Add("INSERT INTO " + tablica + " (SIFRA, BROJ_KOMADA, SKLADISTE, SYNC_WITH_SERVER) VALUES " +
                    string.Join(", ", dio.Select(x => "(" + Konstante.vratiStringZaBazu(x.s.Key) + ", " + zaBazu(x.s.Value) + ", " + brojSkladista + ", 0)")));
            }
            DataManager.ExecuteNonQuery(Konstante.connString, naredbe.ToArray(), true);
        }

        internal static double vratiIzTablice(string tablica, string materijalId, int? brojSkladista)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@SIFRA", (object)materijalId ?? DBNull.Value) };
            // Without a warehouse the sum spans every warehouse row of the material. When no row
            // matches, SUM yields NULL.
            string query = "SELECT SUM(BROJ_KOMADA) FROM " + tablica + " WHERE SIFRA = @SIFRA";
            if (brojSkladista != null)
            {
                query += " AND SKLADISTE = @SKLADISTE";
                parametri.Add(new SqlParameter("@SKLADISTE", brojSkladista.Value));
            }
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, query, tablica, parametri);
            return dt.Rows.Count == 0 ? 0 : MaterijaliManager.decimalni(dt.Rows[0][0]);
        }

        internal static StanjeSkladista[] vratiRazlicitaOdNule(string tablica)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@SKLADISTE", PodaciOTvrtci.DEFAULT_SKLADISTE) };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT SIFRA, BROJ_KOMADA, SKLADISTE FROM " + tablica + " WHERE BROJ_KOMADA <> 0 AND SKLADISTE = @SKLADISTE ORDER BY SIFRA", tablica, parametri);
            // SKLADISTE goes through MaterijaliManager.broj with the default warehouse as its
            // fallback value.
            return dt.Rows.Cast<DataRow>().Select(dr => new StanjeSkladista
            {
                Sifra = dr["SIFRA"].ToString(),
                BrojKomada = MaterijaliManager.decimalni(dr["BROJ_KOMADA"]),
                SkladisteId = (int)MaterijaliManager.broj(dr["SKLADISTE"], PodaciOTvrtci.DEFAULT_SKLADISTE)
            }).ToArray();
        }

        internal static string zaBazu(double broj)
        {
            // The invariant culture keeps the decimal point a dot in SQL text, so 1234.5 is
            // written as "1234.5" whatever the system culture is.
            return broj.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
