/*
 * Applies a chain of numbered database upgrade steps to the database at Konstante.connString,
 * using the YESNO, MEMO and TEXT(n) column types. Each step is a public method that runs ALTER,
 * CREATE, UPDATE and INSERT statements through DataManager and adds settings through unosPodatka
 * or unosSkrivenog. Every step writes its own version string into the PROGRAM row whose NAZIV is
 * 'VERZIJA', and most do this last. Several steps also set shared fields instead of doing more
 * work themselves: updateNakonCitanjaPostavki, izmjeneBroj, rekonstruirajSkladiste,
 * posaljiEmailSaPodacima and the static message texts in PodaciOTvrtci. When steps run one after
 * another, a later step's assignment to these fields replaces an earlier one. Within a step, each
 * ALTER must run before any UPDATE that fills the column it adds.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace AlmeNix
{
    public partial class PostavkeIPodaciMan
    {
        #region izmjene 2.4.2.3
        /// <summary>
        /// Adds DATUM_ISPORUKE to RACUN, RACUN_UGOSTITELJSTVO, PONUDA and PONUDA_UGOSTITELJSTVO,
        /// then fills it from each table's DATUM so existing rows are not left NULL. The four
        /// ALTERs come first because each UPDATE needs its column to exist.
        /// </summary>
        public void izmjene2423()
        {
            string query = "ALTER TABLE RACUN  ADD COLUMN DATUM_ISPORUKE DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN DATUM_ISPORUKE DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA  ADD COLUMN DATUM_ISPORUKE DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD COLUMN DATUM_ISPORUKE DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // This is a one-time copy, and rows inserted later are not touched here. izmjene2445
            // later fills the remaining NULLs, for PONUDA only.
            query = "UPDATE RACUN SET DATUM_ISPORUKE = DATUM";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "UPDATE RACUN_UGOSTITELJSTVO SET DATUM_ISPORUKE = DATUM";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "UPDATE PONUDA SET DATUM_ISPORUKE = DATUM";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "UPDATE PONUDA_UGOSTITELJSTVO SET DATUM_ISPORUKE = DATUM";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
           

            // The VOZILA change does not depend on the date columns. KW is added as TEXT(10) with
            // no backfill, so existing rows hold NULL in it.
            query = "ALTER TABLE VOZILA  ADD COLUMN KW TEXT (10)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // The setting value is passed as text, so the number is stored as the string "30".
            unosPodatka("PRETPOSTAVLJENI_DANI_ZA_DATUM_DOSPIJECA", "30");

            // Written last, so the version only advances after every statement above has been
            // attempted.
            string query2 = "update PROGRAM set PODATAK = '2.4.2.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }

        #endregion izmjene 2.4.2.3

        #region izmjene 2.4.3.1
        /// <summary>
        /// Adds the ISPIS_NARUDZBE_SA_SVAKIM_RACUNOM setting, creates MEMO_FIELDS as a
        /// NAZIV/PODATAK store with MEMO values, and seeds it with three named rows.
        /// </summary>
        public void izmjene2431()
        {

            unosPodatka("ISPIS_NARUDZBE_SA_SVAKIM_RACUNOM", "false");


            // NAZIV has no key, so nothing in the table itself prevents two rows with the same
            // NAZIV. There is no existence check before the CREATE.
            string query = "CREATE TABLE MEMO_FIELDS (NAZIV TEXT(100), PODATAK MEMO)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            
            // The text is stored exactly as written between the quotes, including the '|'
            // character. A single quote inside it would have to be doubled to keep the SQL literal
            // valid.
            query = "INSERT INTO MEMO_FIELDS (NAZIV,PODATAK) VALUES ('NAPOMENA_NA_A4_RACUNIMA', 'Po isteku roka plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata.|Račun je napisan na računalu te je pravovaljan bez pečata i potpisa.')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "INSERT INTO MEMO_FIELDS (NAZIV,PODATAK) VALUES ('NAPOMENA_NA_A4_PONUDAMA', 'Dokument je napisan na računalu te je pravovaljan bez pečata i potpisa.')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "INSERT INTO MEMO_FIELDS (NAZIV,PODATAK) VALUES ('NAPOMENA_ZTD', '')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            

            string query2 = "update PROGRAM set PODATAK = '2.4.3.1' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion  izmjene 2.4.3.1

        #region izmjene 2.4.3.2
        /// <summary>
        /// Turns on UGOSTITELJSTVO_EVIDENTIRAJ_PONUDE and replaces two static message texts in
        /// PodaciOTvrtci. It makes no schema change.
        /// </summary>
        public void izmjene2432()
        {
            unosPodatka("UGOSTITELJSTVO_EVIDENTIRAJ_PONUDE", "true");

            // These are plain static assignments. A later step that sets the same field, such as
            // izmjene2434 or izmjene2444, replaces this text when both run in the same process.
            PodaciOTvrtci.PorukeONadogradnjiUG = "Od ove nadogradnje sve ponude u modulu ugostiteljstva se evidentiraju u bazu, te je moguće kroz izbornik napraviti rekapitulaciju ponuda i istu ispisati na pisač!";

            PodaciOTvrtci.PorukeONadogradnjiMP = "U ovoj nadogradnji dodana je mogućnost vođenja blagajničkog dnevnika. Pristupate joj kroz Izbornik - Alati - Blagajnički izvještaj.";

            string query = "update PROGRAM set PODATAK = '2.4.3.2' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        #endregion izmjene 2.4.3.2

        #region izm 2433
        /// <summary>
        /// Sets the MPV and UG message texts, adds VRSTA_EU_RACUNA to RACUN and sets it to -1 in
        /// every existing row.
        /// </summary>
        public void izmjene2433()
        {
            PodaciOTvrtci.PorukeONadogradnjiMPV = "U ovoj nadogradnji dodana je mogućnost izrade računa za EU sa obrnutom poreznom obvezom. Pristupate joj kroz Izbornik - Alati -Izrada računa EU. " + Environment.NewLine + Environment.NewLine + "Dodana je i mogućnost vođenja blagajničkog dnevnika. Pristupate joj kroz Izbornik - Alati - Blagajnički izvještaj.";

            PodaciOTvrtci.PorukeONadogradnjiUG = "U ovoj nadogradnji omogućeno je slanje ispisa prometa A4 direktno e-mailom na željenu adresu." + Environment.NewLine + Environment.NewLine + "Dodana je i mogućnost ispisa stanja skladišta na POS pisač sortirano prema stupcima u tablici (Šifra, Naziv, Količina).";

            string query = "ALTER TABLE RACUN  ADD COLUMN VRSTA_EU_RACUNA INT";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Runs directly after the ALTER so that no existing RACUN row keeps NULL in the new
            // column. izmjene2480 applies the same -1 backfill to PONUDA.
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET VRSTA_EU_RACUNA = -1", true);

            string query2 = "update PROGRAM set PODATAK = '2.4.3.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 2433


        #region izm 2434
        /// <summary>
        /// Adds two settings, then adds an AKTIVNI YESNO column to ZAPOSLENI and to
        /// POSLOVNI_PROSTOR and sets it to TRUE on existing rows.
        /// </summary>
        public void izmjene2434()
        {
            PodaciOTvrtci.PorukeONadogradnjiMP = "U ovoj nadogradnji dodana je mogućnost izrade računa za EU sa obrnutom poreznom obvezom. Pristupate joj kroz Izbornik - Alati -Izrada računa EU. " + Environment.NewLine + Environment.NewLine + "Dodana je i mogućnost izrade računa za građevinske usluge sa obrnutom poreznom obvezom. Pristupate joj kroz Izbornik - Alati - Izrada računa graditeljstvo";

            PodaciOTvrtci.PorukeONadogradnjiUG = "U ovoj nadogradnji omogućen je ispis stavki računa u 2 reda kako bi se mogli ispisivati duži nazivi proizvoda i usluga." + Environment.NewLine + Environment.NewLine + "Opciju ispisa uključujete kroz postavke programa tako da vrijednost 'ISPISUJ_STAVKE_RACUNA_NA_POS_U_2_RETKA' postavite na 'true'.";

            // Values are stored as text: BROJ_DECIMALA_KOLICINA as "2" and
            // ISPISUJ_STAVKE_RACUNA_NA_POS_U_2_RETKA as "false". The second name matches the
            // setting quoted in the UG message above.
            unosPodatka("BROJ_DECIMALA_KOLICINA", "2");

            unosPodatka("ISPISUJ_STAVKE_RACUNA_NA_POS_U_2_RETKA", "false");

            string query = "ALTER TABLE ZAPOSLENI  ADD COLUMN AKTIVNI YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            // Every row present at this point gets TRUE. Each UPDATE follows its own ALTER, so the
            // column exists when it runs.
            query = "UPDATE ZAPOSLENI SET AKTIVNI  = TRUE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE POSLOVNI_PROSTOR  ADD COLUMN AKTIVNI YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "UPDATE POSLOVNI_PROSTOR SET AKTIVNI  = TRUE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string query2 = "update PROGRAM set PODATAK = '2.4.3.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 2434


        #region izm 2435
        /// <summary>
        /// Adds NAPOMENA and NABAVNI_PDV_0 to PRIMKA_KALKULACIJA with no backfill, then advances
        /// the version.
        /// </summary>
        public void izmjene2435()
        {
            string query = "ALTER TABLE PRIMKA_KALKULACIJA  ADD COLUMN NAPOMENA TEXT(255)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "ALTER TABLE PRIMKA_KALKULACIJA  ADD COLUMN NABAVNI_PDV_0 YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);


            string query2 = "update PROGRAM set PODATAK = '2.4.3.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 2435

        #region izm 2437
        /// <summary>
        /// Sets posaljiEmailSaPodacima and advances the version. Only when PodaciOTvrtci.maliRacuni
        /// is true does it then warn and rebuild stock state for the current year and
        /// PodaciOTvrtci.DEFAULT_SKLADISTE.
        /// </summary>
        public void izmjene2437()
        {
            posaljiEmailSaPodacima = true;
            string query = "update PROGRAM set PODATAK = '2.4.3.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            if (PodaciOTvrtci.maliRacuni)
            {
                // The warning is issued before the rebuild call starts.
                Konstante.porukaUpozorenja("Zbog izmjena u strukturi baze podataka potrebno je napraviti rekonstrukciju stanja skladišta. Ovo može potrajati desetak minuta. Budite strpljivi!");
                StanjeSkladistaManager stanjeSkl = new StanjeSkladistaManager();
                // DateTime.Now.Year passes the year of the machine clock at the time of the call,
                // so this call does not rebuild earlier years.
                stanjeSkl.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(Convert.ToInt32(DateTime.Now.Year), PodaciOTvrtci.DEFAULT_SKLADISTE);
            }
        }
        #endregion izm 2437

        #region izm 2439
        /// <summary>
        /// Sets the shared rekonstruirajSkladiste field to true and advances the version. Unlike
        /// izmjene2437, it starts no rebuild itself and makes no schema change.
        /// </summary>
        public void izmjene2439()
        {
            rekonstruirajSkladiste = true;
            string query = "update PROGRAM set PODATAK = '2.4.3.9' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }
        #endregion izm 2439

        #region izm 24.4.3
        /// <summary>
        /// Sets updateNakonCitanjaPostavki and records "2443" in izmjeneBroj, then adds OPP and ONU
        /// to PONUDA.
        /// </summary>
        public void izmjene2443()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2443";

            // New rows inserted without OPP get '' from the DEFAULT. ONU on the next line has no
            // default.
            string query = "ALTER TABLE PONUDA  ADD COLUMN OPP TEXT(16) default ''";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA  ADD COLUMN  ONU INT";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);


            string query2 = "update PROGRAM set PODATAK = '2.4.4.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 2443

        #region izm 24.4.4
        /// <summary>
        /// Follows the same pattern as izmjene2443, here for PONUDA_UGOSTITELJSTVO, plus a
        /// VRSTA_DOKUMENTA column, a rename of TABOVI tab names and three message texts.
        /// </summary>
        public void izmjene2444()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2444";
            string query = "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD COLUMN OPP TEXT(16) default ''";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD COLUMN VRSTA_DOKUMENTA TEXT(20)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD COLUMN  ONU INT";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Here the version is written before the tab rename and the message texts, unlike most
            // steps, where it comes last.
            string query2 = "update PROGRAM set PODATAK = '2.4.4.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);

            // Renames tabPage1 to tabPage9 into a two-digit form. For i = 3 the statement is
            // update TABOVI set TAB_NAME = 'tabPage03' WHERE TAB_NAME = 'tabPage3'. A name such as
            // tabPage10 is outside the loop and stays unchanged. A rerun matches nothing, because
            // 'tabPage03' is not equal to 'tabPage3'.
            for (int i = 1; i <= 9; i++)
            {
                string query22 = "update TABOVI set TAB_NAME = 'tabPage0" + i + "' WHERE TAB_NAME = 'tabPage" + i + "'";
                DataManager.ExecuteNonQuery(Konstante.connString, query22, true);
            }
            PodaciOTvrtci.PorukeONadogradnjiMP = "U ovoj nadogradnji dodana je mogućnost izrade otpremnica direktno kroz kasu, pregled otpremnica i izrade zbirnog računa za više otpremnica." + Environment.NewLine + Environment.NewLine +
                                                "Pristupate joj kroz Dodatno - Ispis otpremnice, ili preko Izbornika - Alati - Izrada otpremnice";

            PodaciOTvrtci.PorukeONadogradnjiMPV = "U ovoj nadogradnji dodana je mogućnost izrade otpremnica direktno kroz kasu, pregled otpremnica i izrade zbirnog računa za više otpremnica." + Environment.NewLine + Environment.NewLine +
                                                "Pristupate joj kroz Dodatno - Ispis otpremnice, ili preko Izbornika - Alati - Izrada otpremnice";

            PodaciOTvrtci.PorukeONadogradnjiUG = "U ovoj nadogradnji dodana je mogućnost izrade otpremnica direktno kroz kasu, pregled otpremnica i izrade zbirnog računa za više otpremnica." + Environment.NewLine + Environment.NewLine +
                                                "Pristupate joj kroz Dodatno - Ispis otpremnice, a pregled imate  preko Izbornika - Pregled otpremnica.";
        }
        #endregion izm 24.4.4

        #region izm 24.4.5
        /// <summary>
        /// Fills DATUM_ISPORUKE from DATUM in PONUDA only where it is NULL. Values already set,
        /// including those copied by izmjene2423, stay as they are.
        /// </summary>
        public void izmjene2445()
        {
            string query = "UPDATE PONUDA SET DATUM_ISPORUKE  = DATUM WHERE DATUM_ISPORUKE IS NULL";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            string query2 = "update PROGRAM set PODATAK = '2.4.4.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.4.5

        #region izm 24.4.7
        /// <summary>
        /// Only sets the shared update flag, sets izmjeneBroj to "2447" and advances the version.
        /// izmjene2454, 2474, 2478, 2487, 2498, 2499, 2500 and 2501 have the same form with their
        /// own numbers.
        /// </summary>
        public void izmjene2447()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2447";

            string query2 = "update PROGRAM set PODATAK = '2.4.4.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.4.7

        #region izm 24.4.8
        /// <summary>
        /// Changes POSTA.BROJ to TEXT(20) in place with ALTER COLUMN rather than adding a new
        /// column, so no rows are copied here.
        /// </summary>
        public void izmjene2448()
        {
            string query = "ALTER TABLE POSTA ALTER COLUMN BROJ TEXT (20)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string query2 = "update PROGRAM set PODATAK = '2.4.4.8' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.4.8

        #region izm 24.5.3
        /// <summary>
        /// Creates INTRASTAT_KOMBINIRANA_NOMENKLATURA, adds INTRASTAT_SIFRA and MASA to MATERIJALI
        /// with starting values, then advances the version.
        /// </summary>
        public void izmjene2453()
        {

            // The whole block depends on this one check. If the INTRASTAT table already exists,
            // the two MATERIJALI columns are not added either, even when they are absent. The
            // version update below runs in both cases.
            if (!DataManager.TableExist("INTRASTAT_KOMBINIRANA_NOMENKLATURA"))
            {
                string query = "CREATE TABLE INTRASTAT_KOMBINIRANA_NOMENKLATURA (INTRASTAT_SIFRA TEXT(10) PRIMARY KEY, NAZIV TEXT (255), NAZIV_EN TEXT (255), JEDINICA_MJERE BYTE)";
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);

                string query1 = "ALTER TABLE MATERIJALI ADD COLUMN INTRASTAT_SIFRA TEXT (10)";
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query1);
                // Existing materials get '' and, below, 0 right after each ADD, so they start with
                // a value rather than NULL. These statements use ExecuteNonQueryBezPoruke rather
                // than ExecuteNonQuery with true.
                string query2 = "UPDATE  MATERIJALI SET INTRASTAT_SIFRA  = ''";
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query2);

                string query11 = "ALTER TABLE MATERIJALI ADD COLUMN MASA DOUBLE ";
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query11);
                string query22 = "UPDATE  MATERIJALI SET MASA  = 0 ";
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query22);
            }

            string queryUpdate = "update PROGRAM set PODATAK = '2.4.5.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);
        }
        #endregion izm 24.5.3

        #region izm 24.5.4
        public void izmjene2454()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2454";

            string queryUpdate = "update PROGRAM set PODATAK = '2.4.5.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);
        }
        #endregion izm 24.5.4

        #region izm 24.5.5
        /// <summary>
        /// Adds ZEMLJA_PODRIJETLA as TEXT(3) to MATERIJALI and creates ZEMLJE keyed by a SIFRA of
        /// the same width. Unlike izmjene2453 and izmjene2462, it does no TableExist check before
        /// the CREATE.
        /// </summary>
        public void izmjene2455()
        {
            string query = "ALTER TABLE MATERIJALI ADD COLUMN ZEMLJA_PODRIJETLA TEXT (3)";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);

            query = "CREATE TABLE ZEMLJE (SIFRA TEXT(3) PRIMARY KEY, NAZIV TEXT (255))";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);

            string queryUpdate = "update PROGRAM set PODATAK = '2.4.5.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);
        }
        #endregion izm 24.5.5

        #region izm 24.5.6
        /// <summary>
        /// Adds three columns to INVENTURA_DETALJI and sets them to zero. Then, for each INVENTURA
        /// header, it fills them from the price tables and from MATERIJALI.
        /// </summary>
        public void izmjene2456()
        {
            // One ALTER adds all three columns. The zeroing UPDATE after it means that detail rows
            // the later inner joins do not match still hold 0 instead of NULL.
            string query = "ALTER TABLE INVENTURA_DETALJI ADD COLUMN CIJENA_NABAVNA_VP DOUBLE, CIJENA_PRODAJNA_VP DOUBLE, PDV_STOPA DOUBLE";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);

            query = "UPDATE INVENTURA_DETALJI SET CIJENA_NABAVNA_VP  = 0, CIJENA_PRODAJNA_VP = 0, PDV_STOPA  = 0";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);


            // If INVENTURA has no rows, the loop is skipped and every detail row keeps the zeros
            // set above.
            query = "SELECT * FROM INVENTURA";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "IN");

            // One manager instance is reused for every INVENTURA row in the loop.
            CjenikMaterijalaManager man = new CjenikMaterijalaManager();

            foreach (DataRow dr in dt.Rows)
            {
                // DATUM is read through its string form and parsed with Convert.ToDateTime, which
                // follows the current culture. ID is parsed the same way into an int.
                DateTime vpDatum = Convert.ToDateTime(dr["DATUM"].ToString());
                int id = Convert.ToInt32(dr["ID"].ToString());
                // These two calls run first in each iteration, with this header's date. The three
                // joined UPDATEs follow, and the first two of them read
                // CJENIK_MATERIJALA_DO_DATUMA and CJENIK_MATERIJALA_NABAVNE_CIJENE.
                man.upisiProdajniCijenikDoDatuma(vpDatum, null);
                man.provjeriDaLiFaleNabavneCijeneGledeNaProdajneDoDatuma(null);


                // The inner join updates only detail rows whose MATERIJAL_ID has a match. With id
                // 7 the filter is WHERE I.INVENTURA_ID = 7, so detail rows of other inventories
                // are untouched. id comes from Convert.ToInt32, so only a number is concatenated
                // into the SQL.
                string queryUpdate = "UPDATE INVENTURA_DETALJI I INNER JOIN CJENIK_MATERIJALA_DO_DATUMA C ON I.MATERIJAL_ID = C.MATERIJAL_ID " +
                    " SET I.CIJENA_PRODAJNA_VP = C.CIJENA " +
                    " WHERE I.INVENTURA_ID = " + id + "";
                DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);

                queryUpdate = "UPDATE INVENTURA_DETALJI I INNER JOIN CJENIK_MATERIJALA_NABAVNE_CIJENE C ON I.MATERIJAL_ID = C.MATERIJAL_ID " +
                    " SET I.CIJENA_NABAVNA_VP = C.NABAVNA_CIJENA " +
                    " WHERE I.INVENTURA_ID = " + id + "";
                DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);

                // Here the key on the MATERIJALI side is MATERIJALID, without the underscore used
                // on the detail side, and the rate is taken from STUPANJPDV.
                queryUpdate = "UPDATE INVENTURA_DETALJI I INNER JOIN MATERIJALI C " +
                    " ON I.MATERIJAL_ID = C.MATERIJALID " +
                    " SET I.PDV_STOPA = C.STUPANJPDV " +
                    " WHERE I.INVENTURA_ID = " + id + "";
                DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);
            }

            // These settings go through unosSkrivenog rather than unosPodatka and are stored as
            // text. The percentage value is written with a comma as its decimal separator, so any
            // code that parses it has to read it that way.
            unosSkrivenog("KOIdUsluge", "-1");
            unosSkrivenog("KOIdRadaZaMaterijala", "-2");
            unosSkrivenog("KOPostotakNaUsluge", "21,66666666666666");
            unosSkrivenog("KOPostotakNaMaterijale", "5");

            PodaciOTvrtci.PorukeONadogradnjiMP = "U ovoj nadogradnji dodana je mogućnost  spremanja stavki računa na čekanje (kada recimo mušterija koja je na blagajni ode u prodavaonici " +
                " još nešto potražiti da ne kucate ponovno sve artikle kada se vrati, a u međuvremenu možete izraditi novi račun. " + Environment.NewLine + Environment.NewLine +
                "Pristupate joj kroz Dodatno - Stavi stavke na čekanje ili Preuzmi stavke sa čekanja";


            string queryUpdate2 = "update PROGRAM set PODATAK = '2.4.5.6' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate2, true);
        }
        #endregion izm 24.5.6

        #region izm 24.5.9
        /// <summary>
        /// Stores six POS-related hidden settings as text, then changes
        /// ZAPISNIK_O_PROMJENI_CIJENE.MATERIJAL_ID to TEXT(50).
        /// </summary>
        public void izmjene2459()
        {
            // Each list of codes is stored as a single comma-separated string, not as separate
            // rows.
            unosSkrivenog("OPEN_CASH_DRAWERS_CODES", "27,112,0,25,250");
            unosSkrivenog("POS_COMMAND_CUT_CODES", "29,86,0");
            unosSkrivenog("POS_COMMAND_LATIN2_CODE", "27,116,18");
            unosSkrivenog("POS_COMMAND_INIT_CODE", "27,64");
            unosSkrivenog("POS_COMMAND_REMOVE_CAROTS", "false");
            unosSkrivenog("POS_COMMAND_USE_CUSTOM_CLASS", "false");

            // The width of 50 matches the material ID columns in tables created by later steps,
            // such as MATERIJALID in UGOSTITELJSTVO_UTROSAK_MATERIJALA and MATERIJAL_ID in
            // KOMISIJA_ODJAVA.
            string query = "ALTER TABLE ZAPISNIK_O_PROMJENI_CIJENE ALTER COLUMN MATERIJAL_ID TEXT (50)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string queryUpdate = "update PROGRAM set PODATAK = '2.4.5.9' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);
        }
        #endregion izm 24.5.9

        #region izm 24.6.2
        /// <summary>
        /// Sets the update flag and "2462", creates UGOSTITELJSTVO_UTROSAK_MATERIJALA only if it is
        /// missing, and advances the version.
        /// </summary>
        public void izmjene2462()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2462";

            if (!DataManager.TableExist("UGOSTITELJSTVO_UTROSAK_MATERIJALA"))
            {
                string query = "CREATE TABLE UGOSTITELJSTVO_UTROSAK_MATERIJALA (MATERIJALID TEXT(50), MATERIJAL MEMO, JEDINICAMJERE TEXT(20), KOLICINA DOUBLE, SYNC_WITH_SERVER YESNO)";
                DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            }

            string queryUpdate = "update PROGRAM set PODATAK = '2.4.6.2' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);
        }
        #endregion izm 24.6.2


        #region izm 24.6.5
        /// <summary>
        /// Creates KOMISIJA_ODJAVA with ID as its primary key and adds five hidden settings. The
        /// CREATE has no existence check.
        /// </summary>
        public void izmjene2465()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2465";

            string query = "CREATE TABLE KOMISIJA_ODJAVA (ID INT PRIMARY KEY, " +
                " REDNI_BROJ INT, GODINA INT, DATUM_OD DATETIME, DATUM_DO DATETIME, MATERIJAL_ID TEXT(50), KOLICINA DOUBLE,  " +
                " STOPA_PDV DOUBLE, NABAVNA_JED_CIJENA DOUBLE, PRODAJNA_JED_CIJENA DOUBLE, SYNC_WITH_SERVER YESNO)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Two of these settings start as empty text, and DEFAULT_POPUST starts as the string
            // "0".
            unosSkrivenog("KOMISIJA_ODJAVA_SIFRE_KAT", "");
            unosSkrivenog("POS_COMMAND_FEED_CODES", "27,100");
            unosSkrivenog("POS_COMMAND_FEED_NUMBER_ENDDOC", "");
            unosSkrivenog("AUTOMATSKI_RACUNAJ_POPUST", "false");
            unosSkrivenog("DEFAULT_POPUST", "0");
            string queryUpdate = "update PROGRAM set PODATAK = '2.4.6.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);
        }
        #endregion izm 24.6.5

        #region izm 24.6.7
        /// <summary>
        /// Adds CUSTOMER_ID and writes POS_COMMAND_FEED_CODES with the same "27,100" text that
        /// izmjene2465 already wrote.
        /// </summary>
        public void izmjene2467()
        {
            unosSkrivenog("CUSTOMER_ID", "00000000000");
            unosSkrivenog("POS_COMMAND_FEED_CODES", "27,100");


            string query = "update PROGRAM set PODATAK = '2.4.6.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }
        #endregion izm 24.6.7

        #region izm 24.6.8
        /// <summary>
        /// Creates NORMATIVI_DODACI and NORMATIVI_DODACI_POSTAVKE_NARUDZBE, neither with a key, and
        /// adds SLIJED to NARUDZBE_POSTAVKA_NORMATIVI.
        /// </summary>
        public void izmjene2468()
        {
            string query = "CREATE TABLE NORMATIVI_DODACI  (ID INT, DODATAK TEXT (50))";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // No foreign key is declared, so the schema does not tie ID_DODATKA to
            // NORMATIVI_DODACI.ID.
            query = "CREATE  TABLE NORMATIVI_DODACI_POSTAVKE_NARUDZBE  (ID_POSTAVKE_NARUDZBE INT, ID_DODATKA INT)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE NARUDZBE_POSTAVKA_NORMATIVI ADD COLUMN SLIJED INT";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string query2 = "update PROGRAM set PODATAK = '2.4.6.8' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.6.8

        #region izm 24.7.1
        /// <summary>
        /// Adds only the PRIKAZ_SAMO_DEFAULT_STANJA_SKLADISTA setting, as "false", and advances the
        /// version.
        /// </summary>
        public void izmjene2471()
        {
            unosPodatka("PRIKAZ_SAMO_DEFAULT_STANJA_SKLADISTA", "false");

            string query2 = "update PROGRAM set PODATAK = '2.4.7.1' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.7.1

        #region izm 24.7.3
        /// <summary>
        /// Adds ORIGINALNA_TEZINA_U_JED_MJERE as DOUBLE with default 0, and
        /// ORIGINALNA_TEZINA_JED_MJERE as TEXT(5) with no default, to MATERIJALI.
        /// </summary>
        public void izmjene2473()
        {
            string query = "ALTER TABLE MATERIJALI ADD COLUMN ORIGINALNA_TEZINA_U_JED_MJERE DOUBLE DEFAULT 0";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE MATERIJALI ADD COLUMN ORIGINALNA_TEZINA_JED_MJERE TEXT (5)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string query2 = "update PROGRAM set PODATAK = '2.4.7.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.7.3

        #region izm 24.7.4
        public void izmjene2474()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2474";

            string query2 = "update PROGRAM set PODATAK = '2.4.7.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.7.4

        #region izm 24.7.8
        public void izmjene2478()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2478";

            string query2 = "update PROGRAM set PODATAK = '2.4.7.8' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.7.8

        #region izm 24.8.0
        /// <summary>
        /// Adds KARTICA_KUPCA and KARTICA_KUPCA_POPUST to FIZICKA with defaults, adds the
        /// ISPIS_BONA setting, and adds VRSTA_EU_RACUNA to PONUDA.
        /// </summary>
        public void izmjene2480()
        {
            string query = "ALTER TABLE FIZICKA ADD COLUMN KARTICA_KUPCA TEXT (36) DEFAULT ''";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE FIZICKA ADD COLUMN KARTICA_KUPCA_POPUST DOUBLE DEFAULT 0";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            unosPodatka("ISPIS_BONA", "false");
            query = "ALTER TABLE PONUDA  ADD COLUMN VRSTA_EU_RACUNA INT";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Applies the same -1 backfill that izmjene2433 applied to RACUN, so existing PONUDA
            // rows start with the same value in this column.
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE PONUDA SET VRSTA_EU_RACUNA = -1", true);

            string query2 = "update PROGRAM set PODATAK = '2.4.8.0' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.8.0

        #region izm 24.8.1
        /// <summary>
        /// Adds PRISUSTVOVALI to INVENTURA with an empty-string default, plus two settings set to
        /// "true".
        /// </summary>
        public void izmjene2481()
        {
            string query = "ALTER TABLE INVENTURA ADD COLUMN PRISUSTVOVALI TEXT (255) DEFAULT ''";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            unosPodatka("PRIKAZI_OBAVIJEST_O_SUSTAVU_PDVA", "true");
            unosPodatka("DOZVOLI_OPERATERU_PREGLED_STARIJIH_PROMETA", "true");

            string query2 = "update PROGRAM set PODATAK = '2.4.8.1' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.8.1

        #region izm 24.8.4
        /// <summary>
        /// Adds only the DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA setting, as "true", and advances
        /// the version.
        /// </summary>
        public void izmjene2484()
        {
            unosPodatka("DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA", "true");
            string query2 = "update PROGRAM set PODATAK = '2.4.8.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.8.4

        #region izm 24.8.7
        public void izmjene2487()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2487";

            string query2 = "update PROGRAM set PODATAK = '2.4.8.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.8.7

        #region izm 24.9.2
        /// <summary>
        /// Adds POV_NAK as FLOAT with DEFAULT 0 to RACUN_POSTAVKA_NORMATIVI. This ALTER omits the
        /// COLUMN keyword that the other steps use. izmjene2502 later sets to 0 any rows that still
        /// hold NULL in POV_NAK.
        /// </summary>
        public void izmjene2492()
        {
            string query = "ALTER TABLE RACUN_POSTAVKA_NORMATIVI ADD  POV_NAK FLOAT DEFAULT 0";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            unosPodatka("PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU", "false");

            string query2 = "update PROGRAM set PODATAK = '2.4.9.2' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.9.2

        #region izm 24.9.8
        public void izmjene2498()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2498";

            string query2 = "update PROGRAM set PODATAK = '2.4.9.8' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.9.8
        #region izm 24.9.9
        public void izmjene2499()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2499";

            string query2 = "update PROGRAM set PODATAK = '2.4.9.9' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
        }
        #endregion izm 24.9.9

        #region izm 2.5.0.0
         public void izmjene2500()
         {
             updateNakonCitanjaPostavki = true;
             izmjeneBroj = "2500";

             string query2 = "update PROGRAM set PODATAK = '2.5.0.0' WHERE NAZIV = 'VERZIJA'";
             DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
         }
        #endregion izm 2.5.0.0

        #region izm 2.5.0.1
         public void izmjene2501()
         {
             updateNakonCitanjaPostavki = true;
             izmjeneBroj = "2501";

             string query2 = "update PROGRAM set PODATAK = '2.5.0.1' WHERE NAZIV = 'VERZIJA'";
             DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
         }
        #endregion izm 2.5.0.1

        #region izm 2.5.0.2
         /// <summary>
         /// Sets POV_NAK to 0 only where it is NULL, so values already stored, including defaults
         /// from izmjene2492, stay as they are.
         /// </summary>
         public void izmjene2502()
         {
             string query = "update  RACUN_POSTAVKA_NORMATIVI  set POV_NAK = 0 where POV_NAK is null";
             DataManager.ExecuteNonQuery(Konstante.connString, query, true);

             string query2 = "update PROGRAM set PODATAK = '2.5.0.2' WHERE NAZIV = 'VERZIJA'";
             DataManager.ExecuteNonQuery(Konstante.connString, query2, true);
         }
        #endregion izm 2.5.0.2
    }
}
