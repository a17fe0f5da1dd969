using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;


namespace AlmeNix
{
    public partial class PostavkeIPodaciMan
    {
        /// <summary>
        /// Creates PROGRAM and seeds its VERZIJA row. It also creates GUMB_STOLOVI and
        /// TABOVI_STOLOVI and fills the latter with five fixed rows. No try block is used, so
        /// whatever ExecuteNonQuery does on an error decides whether the remaining statements run.
        /// </summary>
        private void izmjena2331()
        {
            // PROGRAM is keyed on NAZIV, so each name can hold only one row. Later steps change
            // VERZIJA with UPDATE on this key and add new names with INSERT.
            string query = "CREATE TABLE PROGRAM (NAZIV TEXT(30) PRIMARY KEY,  " +
             " PODATAK TEXT(50))";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // The row written here is the one every later method rewrites through UPDATE ... WHERE
            // NAZIV = 'VERZIJA'.
            query = "INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('VERZIJA', '2.3.3.2')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Settings go to unosPodatka as a name and a text value, so booleans travel as the
            // strings "true" or "false".
            unosPodatka("IZBOR_STOLOVA_PREKO_GRAFICKOG_PRIKAZA", "false");

            // GUMB_STOLOVI_NAME is the key, so two rows can share a STOL_ID but not a name.
            query = "CREATE TABLE GUMB_STOLOVI (STOL_ID LONG,  " +
                " GUMB_STOLOVI_NAME TEXT(100) PRIMARY KEY,  " +
                " NAZIV_GUMBA TEXT(50))";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);


            // TAB_NAME is the primary key, so running the five inserts below a second time would
            // collide on tabPage1 to tabPage5.
            query = "CREATE TABLE TABOVI_STOLOVI (TAB_NAME TEXT(30) PRIMARY KEY,  " +
                " NATPIS TEXT(50))";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Only the first tab gets a caption; the other four are seeded with a single space.
            query = "INSERT INTO TABOVI_STOLOVI (TAB_NAME, NATPIS) VALUES ('tabPage1', 'TERASA 1')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "INSERT INTO TABOVI_STOLOVI (TAB_NAME, NATPIS) VALUES ('tabPage2', ' ')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "INSERT INTO TABOVI_STOLOVI (TAB_NAME, NATPIS) VALUES ('tabPage3', ' ')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "INSERT INTO TABOVI_STOLOVI (TAB_NAME, NATPIS) VALUES ('tabPage4', ' ')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "INSERT INTO TABOVI_STOLOVI (TAB_NAME, NATPIS) VALUES ('tabPage5', ' ')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }
        /// <summary>
        /// Uses the pattern most of the short steps below follow: rewrite VERZIJA first, then hand
        /// one new setting and its default to unosPodatka.
        /// </summary>
        private void izmjena2332()
        {
            // The version is written before the setting, so if the next call throws, VERZIJA
            // already shows this step.
            string query = "update PROGRAM set PODATAK = '2.3.3.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            unosPodatka("ISPIS_NARUDZBI_VELIKIM_SLOVIMA", "false");
        }
        private void izmjena2333()
        {
            string query = "update PROGRAM set PODATAK = '2.3.3.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            unosPodatka("ISPISI_NAZIV_STOLA_NA_RACUNU", "false");
        }
        private void izmjena2334()
        {
            string query = "update PROGRAM set PODATAK = '2.3.3.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Unlike the neighbouring steps, this default is "true", so the option begins switched
            // on.
            unosPodatka("OBJEKT_U_SUSTAVU_PDVA", "true");
        }
        private void izmjena2335()
        {
            string query = "update PROGRAM set PODATAK = '2.3.3.6' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            unosPodatka("DOZVOLI_KONOBARU_UNOS_PRIMKE_I_R12_RACUNA", "false");
        }
        private void izmjena2336()
        {
            string query = "update PROGRAM set PODATAK = '2.3.3.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            unosPodatka("PRIKAZ_KNJIGE_POPISA", "true");
        }
        private void izmjena2337()
        {
            string query = "update PROGRAM set PODATAK = '2.3.3.8' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            unosPodatka("ISPIS_UGOST_BIXOLON_EMUL", "true");
        }
        /// <summary>
        /// The version update sits outside the try, so it is applied even when the key change
        /// inside fails.
        /// </summary>
        private void izmjena2339()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.0' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            try
            {
                // Makes ZAPISNIK_ID the primary key of ZAPISNIK_O_PROMJENI_CIJENE. Existing
                // duplicate or null ZAPISNIK_ID values would make the database reject this, and
                // the catch below discards that exception.
                query = "ALTER TABLE  ZAPISNIK_O_PROMJENI_CIJENE   alter  ZAPISNIK_ID long PRIMARY KEY";
                DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            }
            catch (Exception ee) { }
        }
        /// <summary>
        /// Both settings share one try, so an exception from the first call skips the second.
        /// </summary>
        private void izmjena2340()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.1' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            try
            {
                // Both defaults are "false", matching the text form of booleans used throughout.
                unosPodatka("ISPIS_POSEBNO_SVAKE_STAVKE_NARUDZBE", "false");
                unosPodatka("DOZVOLI_IZMJENU_CIJENE_NORMATIVA_PRI_IZRADI_RACUNA", "false");
            }
            catch (Exception ee) { }
        }

        private void izmjena2341()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.2' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            try
            {
                unosPodatka("DOZVOLI_KONOBARU_BRISANJE_STAVKI_PRI_IZRADI_RACUNA", "true");
            }
            catch (Exception ee) { }
        }
        /// <summary>
        /// The two copy-count settings start at "1", stored as text like every other value passed
        /// to unosPodatka.
        /// </summary>
        private void izmjena2342()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            try
            {
                // If this first call throws, the shared try means the second copy count is not
                // added.
                unosPodatka("BROJ_KOPIJA_ISPISA_R1_2_RACUNA", "1");
                unosPodatka("BROJ_KOPIJA_ISPISA_OBICNIH_RACUNA", "1");
            }
            catch (Exception ee) { }
        }
        private void izmjena2343()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            try
            {
                // The line count default is the text "42", not a number.
                unosPodatka("BROJ_LINIJA_NA_POS_PRINTERU", "42");
            }
            catch (Exception ee) { }
        }
        private void izmjena2344()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            try
            {
                unosPodatka("ISPISUJ_HEADER_I_NA_NARUDZBAMA", "false");
            }
            catch (Exception ee) { }
        }
        /// <summary>
        /// Adds three settings in one try block. A failure in any of them skips the ones after it.
        /// </summary>
        private void izmjena2345()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.6' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            try
            {
                unosPodatka("SIFRA_NORMATIVA_NAPOJNICE", "0");
                unosPodatka("DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA", "false");
                // The font size is stored with a period as the decimal separator.
                unosPodatka("VELICINA_FONTA", "8.5");
            }
            catch (Exception ee) { }
        }
        private void izmjena2346()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            try
            {
                // Both font settings are plain strings naming a font style, passed as they stand.
                unosPodatka("FONT_BIXOLON_MALI", "FontA1x1");
                unosPodatka("FONT_BIXOLON_VELIKI", "FontA2x2");
            }
            catch (Exception ee) { }
        }
        /// <summary>
        /// Writes the version and inserts two PROGRAM rows directly. It then deletes one named row,
        /// adds columns to both calculation tables, backfills the detail rows and adds two currency
        /// settings. All work after the delete shares one try block.
        /// </summary>
        private void izmjena2347()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.8' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            // These inserts bypass unosPodatka and run before the try, so any key conflict on
            // NAZIV is not caught in this method.
            string querySkl = "INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('DEFAULT_SKLADISTE', '1')";
            string queryCustID = "INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('CUSTOMER_ID', '999')";
            DataManager.ExecuteNonQuery(Konstante.connString, querySkl, true);
            DataManager.ExecuteNonQuery(Konstante.connString, queryCustID, true);
            // Deletes the SkladisteId row from the table named by the tableName field, which is
            // also used as the DataSet table name in izmjena2353.
            string queryDel = "delete from " + tableName + " where NAZIV = 'SkladisteId'";
            DataManager.ExecuteNonQuery(Konstante.connString, queryDel, true);
            // One try covers everything below. If the first ALTER fails, the second ALTER, the
            // backfill and both settings are skipped and no message appears.
            try
            {
                // Adds three Double columns to PRIMKA_KALKULACIJE_DETALJI. They start as NULL on
                // existing rows, which the backfill below relies on.
                string q2 = "ALTER TABLE PRIMKA_KALKULACIJE_DETALJI  ADD COLUMN  ZAVISNI_TROSKOVI Double " +
                    ",  NABAVNA_JEDINICNO_BEZ_ZAVISNIH  Double,  NABAVNA_UKUPNO_BEZ_ZAVISNIH  Double ";
                DataManager.ExecuteNonQuery(Konstante.connString, q2, true);
                Konstante.porukaUpozorenja("Dodana 2 polja u tabelu kalkulacija-detalji!");

                // Adds six columns to PRIMKA_KALKULACIJA, including SYNC_WITH_SERVER; this is why
                // izmjena2355 does not list that table.
                q2 = "ALTER TABLE PRIMKA_KALKULACIJA ADD COLUMN  TECAJ  Double," +
                    "  ZAVISNI_OSTALO  Double,  VALUTA_TECAJA Text(10) Default '',  U_SKLADISTE  integer,  SA_SKLADISTA  integer," +
                    "  SYNC_WITH_SERVER  YESNO ";
                DataManager.ExecuteNonQuery(Konstante.connString, q2, true);
                Konstante.porukaUpozorenja("Dodana  6 polja u tabelu kalkulacija!");

                // Backfills only rows whose ZAVISNI_TROSKOVI is still NULL, which right after the
                // ALTER means all existing rows. For example, a row with NABAVNA_UKUPNO 120 gets
                // NABAVNA_UKUPNO_BEZ_ZAVISNIH 120 and ZAVISNI_TROSKOVI 0. Rows that are already
                // filled are left untouched if this runs again.
                string q3 = "update PRIMKA_KALKULACIJE_DETALJI SET ZAVISNI_TROSKOVI = 0, NABAVNA_JEDINICNO_BEZ_ZAVISNIH = NABAVNA_JEDINICNO, " +
                          "NABAVNA_UKUPNO_BEZ_ZAVISNIH = NABAVNA_UKUPNO WHERE ZAVISNI_TROSKOVI IS NULL";
                DataManager.ExecuteNonQuery(Konstante.connString, q3, true);

                unosPodatka("VALUTA_STRANA", "EUR (€)");
                // The exchange rate is stored as text with a comma as the decimal separator.
                unosPodatka("VALUTA_STRANA_TECAJ_STRANA_NAPRAMA_DOMACA", "7,5");

            }
            catch (Exception ee) { }
        }
        /// <summary>
        /// Adds a single setting after the version update; its try catches only that call.
        /// </summary>
        private void izmjena2348()
        {
            string query = "update PROGRAM set PODATAK = '2.3.4.9' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            try
            {
                unosPodatka("PREUZMI_TECAJ_S_INTERNETA", "false");
            }
            catch (Exception ee) { }
        }

        /// <summary>
        /// Same single-setting pattern; the default here is "true".
        /// </summary>
        private void izmjena2349()
        {
            string query = "update PROGRAM set PODATAK = '2.3.5.0' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            try
            {
                unosPodatka("USE_COMMAND_PRINTER", "true");
            }
            catch (Exception ee) { }
        }

        /// <summary>
        /// Has no try block: the version update and the new IZNOS_POPUSTA column both rely on
        /// ExecuteNonQuery's own error handling.
        /// </summary>
        private void izmjena2350()
        {
            string query = "update PROGRAM set PODATAK = '2.3.5.1' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string q2 = "ALTER TABLE ZAPISNIK_O_PROMJENI_CIJENE ADD COLUMN  IZNOS_POPUSTA  Double  ";
            DataManager.ExecuteNonQuery(Konstante.connString, q2, true);
        }

        private void izmjena2351()
        {
            string query = "update PROGRAM set PODATAK = '2.3.5.2' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            unosPodatka("DOZVOLI_KONOBARU_ISPIS_DNEVNOG_PROMETA", "true");
        }

        /// <summary>
        /// RAZDUZENJE_GOTOVINE is keyed on DATUM, so only one row can exist for each exact DATETIME
        /// value.
        /// </summary>
        private void izmjena2352()
        {
            string query = "update PROGRAM set PODATAK = '2.3.5.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string q2 = "CREATE TABLE RAZDUZENJE_GOTOVINE (DATUM DATETIME PRIMARY KEY,  " +
             " IZNOS DOUBLE)";

            DataManager.ExecuteNonQuery(Konstante.connString, q2, true);
        }
        /// <summary>
        /// Gives each PRIMKA_KALKULACIJE_DETALJI row a unique text ID and a running REDNI_BROJ
        /// within its calculation, then moves the primary key to ID. The order matters: the new
        /// columns start as NULL, so every row must get an ID before ID can become the key. On any
        /// failure during filling, the method shows a message and returns before the key change.
        /// </summary>
        private void izmjena2353()
        {
            string query = "update PROGRAM set PODATAK = '2.3.5.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string q2 = "ALTER TABLE primka_kalkulacije_detalji   ADD COLUMN  ID TEXT(36)";
            DataManager.ExecuteNonQuery(Konstante.connString, q2, true);

            q2 = "ALTER TABLE primka_kalkulacije_detalji   ADD COLUMN   REDNI_BROJ Double";
            DataManager.ExecuteNonQuery(Konstante.connString, q2, true);

            DataSet ds = new DataSet();
            SqlDataAdapter aAdapter;
            // Sorting by ID_KALKULACIJE puts rows of one calculation next to each other, which the
            // numbering loop depends on. Within one calculation the query sets no order, so
            // REDNI_BROJ follows the order in which the rows arrive.
            string query2Fill = "select * FROM primka_kalkulacije_detalji   ORDER BY ID_KALKULACIJE";

            try
            {
                SqlConnection connection = new SqlConnection(Konstante.connString);
                aAdapter = new SqlDataAdapter(query2Fill, connection);
                // The command builder generates UPDATE statements from this SELECT. AddWithKey
                // loads the table's current primary key so those statements can locate each row.
                SqlCommandBuilder aCommandBuilder = new SqlCommandBuilder(aAdapter);
                aAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // Rows go into a DataTable named by the tableName field, and every later lookup
                // uses that same name.
                aAdapter.Fill(ds, tableName);
                DataRow dRow;

                // idKalk starts at the first row's ID_KALKULACIJE, so the first row does not count
                // as a group change. It stays -1 only when the table is empty; then the loop does
                // not run and Update has nothing to send.
                long idKalk = -1;
                if(ds.Tables[tableName].Rows.Count > 0)
                {
                    idKalk = Convert.ToInt64(ds.Tables[tableName].Rows[0]["ID_KALKULACIJE"].ToString());
                }
                int redni = 1;
                // Numbering restarts at each new ID_KALKULACIJE. For example, rows with IDs 5, 5,
                // 5, 8, 8 get REDNI_BROJ 1, 2, 3, 1, 2.
                for (int i = 0; i < ds.Tables[tableName].Rows.Count; i++)
                {
                    dRow = ds.Tables[tableName].Rows[i];
                    
                    // A NULL ID_KALKULACIJE cannot be converted, so Convert.ToInt64 throws. The
                    // catch below then reports it and skips the key change.
                    if (idKalk != Convert.ToInt64(dRow["ID_KALKULACIJE"].ToString()))
                    {
                        idKalk = Convert.ToInt64(dRow["ID_KALKULACIJE"].ToString());
                        redni = 1;
                    }

                    // The postfix increment stores the current number and then advances it for the
                    // next row of the same calculation.
                    dRow["REDNI_BROJ"] = redni++;
                    // A fresh Guid for every row, so the IDs are unique when the key is created
                    // below. Its standard string form is 36 characters, matching the TEXT(36)
                    // column.
                    dRow["ID"] = Guid.NewGuid();
                }
                // Sends one generated UPDATE per modified row. Rows are matched by the existing
                // primary key, which is dropped only after this succeeds.
                aAdapter.Update(ds, tableName);

            }
            catch (Exception ee)
            {
                // After this early return the ID and REDNI_BROJ columns exist but may be partly
                // filled, and the old primary key remains.
                Konstante.porukaUpozorenjaVelika ("Dodavanja ID polja u primka_kalkulacije_detalji, greška: " + ee.Message , false, false, "", false) ;
                return;
            }

            // Removes the existing primary key index so that ID can become the key in the next
            // statement.
            q2 = "DROP INDEX PRIMARYKEY ON  PRIMKA_KALKULACIJE_DETALJI  ";
            DataManager.ExecuteNonQuery(Konstante.connString, q2, true);

            // This succeeds only if every row holds a distinct, non-null ID, which the loop above
            // provides for every row it fetched.
            q2 = "ALTER TABLE primka_kalkulacije_detalji  alter  ID TEXT(36) PRIMARY KEY";
            DataManager.ExecuteNonQuery(Konstante.connString, q2, true);
        }

        /// <summary>
        /// Makes ID the primary key of KNJIGA_POPISA. Duplicate or null IDs in existing rows would
        /// make the database reject it.
        /// </summary>
        private void izmjena2354()
        {
            string query = "update PROGRAM set PODATAK = '2.3.5.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string q2 = "ALTER TABLE KNJIGA_POPISA  alter  ID DOUBLE PRIMARY KEY";
            DataManager.ExecuteNonQuery(Konstante.connString, q2, true);
        }

        private void izmjena2355()
        {
            string query = "update PROGRAM set PODATAK = '2.3.5.6' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);


            // PRIMKA_KALKULACIJA is not listed; it received SYNC_WITH_SERVER in izmjena2347. Any
            // table that already has the column would make its own ALTER fail.
            string[] tablice = { "CJENIK_MATERIJALA", "CJENIK_MATERIJALA_AKTUALNI", "CJENIK_MATERIJALA_NABAVNE_CIJENE", "CJENIK_RADOVA", "DUGOVI", 
                                    "DUGOVI_POSTAVKE", "DOBAVLJACI", "FIZICKA", "INVENTURA", "INVENTURA_DETALJI", "KARTICA_ARTIKLA", "KARTICA_ARTIKLA_NA_DATUM", 
                                    "KATEGORIJA_MATERIJALA", "KATEGORIJA_RADOVA", "KNJIGA_POPISA", "KORISNICI", "MATERIJALI", 
                                    "NARUDZBE_POSTAVKA_NORMATIVI", "NARUDZBE_UGOSTITELJSTVO", "NORMATIVI", "OTPIS", "OTPIS_DETALJI", "POLOG_GOTOVINE", "PONUDA", 
                                    "PONUDA_POSTAVKA_MATERIJALI", "PONUDA_POSTAVKA_RADOVI", "POREZNE_GRUPE", "POSTA", "PRIMKA_KALKULACIJE_DETALJI", "RACUN", 
                                    "RACUN_POSTAVKA_MATERIJALI", "RACUN_POSTAVKA_NORMATIVI", "RACUN_POSTAVKA_RADOVI", "RACUN_UGOSTITELJSTVO", 
                                    "RACUNI_STORNIRANI", "RADOVI", "SASTAVNICE", "SKLADISTE", "STANJE_SKLADISTA", "STANJE_SKLADISTA_DO_DATUMA", 
                                    "TERENSKI_DODATAK", "UGOSTITELJSTVO_UTROSAK_MATERIJALA", "ZAPISNIK_O_PROMJENI_CIJENE", "ZAPOSLENI" };

            // Each table gets its own ALTER. With no try here, ExecuteNonQuery's error handling
            // decides whether one failure stops the rest of the loop.
            foreach(string tablica in tablice)
            {
                string q2 = "ALTER TABLE " + tablica + "  ADD COLUMN SYNC_WITH_SERVER YESNO";
                DataManager.ExecuteNonQuery(Konstante.connString, q2, true);

            }

        }

        /// <summary>
        /// From this step on, the version row is written after the schema changes. If a statement
        /// throws first, VERZIJA keeps its earlier value.
        /// </summary>
        public void izmjena2356()
        {
            string qIz = "CREATE TABLE CJENIK_MATERIJALA_DO_DATUMA (ID Integer, MATERIJAL_ID Text( 50)," +
                                " CIJENA Double)";
            DataManager.ExecuteNonQuery(Konstante.connString, qIz, true);

            string query = "update PROGRAM set PODATAK = '2.3.5.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }
        
        public void izmjena2358()
        {
            // Replaces POSTA values that match POSTA.BROJ with the matching POSTA.ID; rows with no
            // matching BROJ keep their old value. This must run only once, because a second pass
            // would look up the stored IDs as BROJ values.
            string query = "UPDATE FIZICKA INNER JOIN POSTA ON FIZICKA.POSTA = POSTA.BROJ SET FIZICKA.POSTA = POSTA.ID";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "UPDATE ZAPOSLENI INNER JOIN POSTA ON ZAPOSLENI.POSTA = POSTA.BROJ SET ZAPOSLENI.POSTA = POSTA.ID";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "UPDATE DOBAVLJACI INNER JOIN POSTA ON DOBAVLJACI.POSTA = POSTA.BROJ SET DOBAVLJACI.POSTA = POSTA.ID";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);


            query = "ALTER TABLE DOBAVLJACI  ADD COLUMN VAT_ID TEXT(30)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE FIZICKA  ADD COLUMN VAT_ID TEXT(30)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE POSTA  ADD COLUMN DRZAVA TEXT(100)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Only postal rows with BROJ from 10000 to 69999 get DRZAVA set. For example, 21000 is
            // updated, while 9999 and 70000 keep DRZAVA as NULL.
            query = "UPDATE POSTA SET DRZAVA = 'HR' WHERE BROJ > 9999 AND BROJ < 70000";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Each column below is added to both RACUN_UGOSTITELJSTVO and RACUN, so the two
            // invoice tables end with the same new set.
            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN JIR TEXT(36)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN  ADD COLUMN JIR TEXT(36)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN ZKP TEXT(36)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN  ADD COLUMN ZKP TEXT(36)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN OPP TEXT(16)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN  ADD COLUMN OPP TEXT(16)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN ONU INT";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN  ADD COLUMN  ONU INT";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN ONDR YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN  ADD COLUMN   ONDR YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN FISKALIZIRAN YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN  ADD COLUMN   FISKALIZIRAN YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN OPR TEXT(36)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN  ADD COLUMN  OPR TEXT(36)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);



            // The version is written last, after all joins and column additions have run.
            string q2 = "update PROGRAM set PODATAK = '2.3.5.9' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, q2, true);
        }


        /// <summary>
        /// Inserts two PROGRAM rows directly and adds DATUM_ISPISA, backfilled from DATUM. It adds
        /// tax-rate columns to several item tables and creates two new offer tables. It writes the
        /// version last.
        /// </summary>
        public void izmjena2359()
        {

            string query = "INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('SERVIS_INFO', 'www.servis-podrska.example 000/000-000')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('LICENCA_PROCITANA', 'false')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN DATUM_ISPISA DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            // Has no WHERE clause: every existing row gets DATUM_ISPISA equal to its DATUM.
            query = "update RACUN_UGOSTITELJSTVO SET DATUM_ISPISA = DATUM";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // STOPA_PDV and STOPA_PNP go to both the RACUN and NARUDZBE normativ tables, so order
            // items and invoice items carry the same rate fields.
            query = "ALTER TABLE RACUN_POSTAVKA_NORMATIVI  ADD COLUMN STOPA_PDV DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "ALTER TABLE NARUDZBE_POSTAVKA_NORMATIVI  ADD COLUMN STOPA_PDV DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_POSTAVKA_NORMATIVI  ADD COLUMN STOPA_PNP DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "ALTER TABLE NARUDZBE_POSTAVKA_NORMATIVI  ADD COLUMN STOPA_PNP DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_POSTAVKA_MATERIJALI  ADD COLUMN STOPA_PDV DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_POSTAVKA_RADOVI ADD COLUMN STOPA_PDV DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA_POSTAVKA_MATERIJALI  ADD COLUMN STOPA_PDV DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA_POSTAVKA_RADOVI ADD COLUMN STOPA_PDV DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_POSTAVKA_MATERIJALI  ADD COLUMN STOPA_2 DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_POSTAVKA_RADOVI ADD COLUMN STOPA_2 DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA_POSTAVKA_MATERIJALI  ADD COLUMN STOPA_2 DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE PONUDA_POSTAVKA_RADOVI ADD COLUMN STOPA_2 DOUBLE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // No primary key is declared, so the database does not reject duplicate ID values in
            // this table.
            query = "CREATE TABLE PONUDA_UGOSTITELJSTVO (ID Integer, REDNI_BROJ Integer, STRANKA Integer, ZAPOSLENI Integer, DATUM DATETIME," +
                "R1_2 YESNO, UKUPNO DOUBLE, DATUM_DOSPIJECA DATETIME, NACIN_PLACANJA TEXT(20), NAPOMENA MEMO, PLACENO YESNO, VRIJEME DATETIME," +
                "SYNC_WITH_SERVER YESNO)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // The name is spelled PONUDA_POSTAVKE_NORMATIVI, and izmjena2360 alters it under that
            // exact spelling, so renaming it means changing both places. The table is created with
            // SYNC_WITH_SERVER and both rate columns already in place.
            query = "CREATE TABLE PONUDA_POSTAVKE_NORMATIVI (ID Integer, PONUDA Integer, NORMATIV_ID Integer, CIJENA DOUBLE, KOLICINA DOUBLE"
                    + ", POPUST DOUBLE, CIJENA_UKUPNO DOUBLE, SYNC_WITH_SERVER YESNO, STOPA_PDV DOUBLE, STOPA_PNP DOUBLE)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);



            query = "update PROGRAM set PODATAK = '2.3.6.0' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Creates MENU, MENU_SASTAVNICE and RADNO_VRIJEME. It adds MENU_ID to three item tables
        /// and GUMB, and adds VISIBLE to TABOVI. It relies on izmjena2359 having created
        /// PONUDA_POSTAVKE_NORMATIVI.
        /// </summary>
        public void izmjena2360()
        {

            string query = "CREATE TABLE MENU (ID INTEGER PRIMARY KEY, NAZIV TEXT(50), JED_MJERE TEXT (10), POREZNA_GRUPA_ID INTEGER, CIJENA DOUBLE, " +
            "CIJENA2 DOUBLE,  CIJENA3 DOUBLE, CIJENA4 DOUBLE, SYNC_WITH_SERVER YESNO) ";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "CREATE TABLE MENU_SASTAVNICE (MENU_ID INTEGER, NORMATIV_ID INTEGER, KOLICINA DOUBLE, SYNC_WITH_SERVER YESNO)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // The RADNO_VRIJEME table created here is dropped again at the start of izmjena2366.
            query = "CREATE TABLE RADNO_VRIJEME (ID INTEGER  PRIMARY KEY, DATUM_OD DATETIME, DATUM_DO DATETIME, VRIJEME_OD DATETIME, VRIJEME_DO DATETIME, " +
                " DAN_ID INTEGER, DAN_NAZIV TEXT(20) ,FISKALIZIRAN YESNO, SYNC_WITH_SERVER YESNO)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);


            query = "ALTER TABLE RACUN_POSTAVKA_NORMATIVI ADD COLUMN MENU_ID INTEGER";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "ALTER TABLE NARUDZBE_POSTAVKA_NORMATIVI ADD COLUMN MENU_ID INTEGER";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "ALTER TABLE PONUDA_POSTAVKE_NORMATIVI ADD COLUMN MENU_ID INTEGER";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "ALTER TABLE GUMB ADD COLUMN MENU_ID INTEGER";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            // Adding the column alone does not fill existing rows. The UPDATE that follows sets
            // VISIBLE to TRUE on every row already in TABOVI.
            query = "ALTER TABLE TABOVI ADD COLUMN VISIBLE YESNO YES";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "UPDATE TABOVI SET VISIBLE = TRUE";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            
            query = "update PROGRAM set PODATAK = '2.3.6.1' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        

        /// <summary>
        /// Replaces RADNO_VRIJEME with POSLOVNI_PROSTOR, keyed by a 36-character text ID. It
        /// inserts three PROGRAM rows, adds DATUM_VRIJEME_FISK to both invoice tables and creates
        /// NACIN_PLACANJA_RACUNA.
        /// </summary>
        public void izmjena2366()
        {

            // Requires RADNO_VRIJEME from izmjena2360 to exist, so this step has to follow that
            // one.
            string query = "DROP TABLE RADNO_VRIJEME ";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "CREATE TABLE POSLOVNI_PROSTOR (ID TEXT(36)  PRIMARY KEY, DATUM_SLANJA DATETIME, DATUM_PRIMJENE DATETIME, RADNO_VRIJEME TEXT(100), OIB TEXT(11), OPP TEXT(20), " +
                " ULICA TEXT(100), KUCNI_BROJ TEXT(4), DODATAK_KB TEXT(4), BROJ_POSTE TEXT(12), NASELJE TEXT(35), OPCINA TEXT(35), " +
                " OSTALI_TIPOVI_PP TEXT(100), OZNAKA_ZATVARANJA YESNO, FISKALIZIRAN YESNO, SYNC_WITH_SERVER YESNO)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "INSERT INTO PROGRAM  (NAZIV, PODATAK) VALUES ('OZNAKA_SLIJEDNOSTI', 'P')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            // The doubled backslashes in the C# literal become single backslashes in the SQL text,
            // so the stored path has ordinary separators.
            query = "INSERT INTO PROGRAM  (NAZIV, PODATAK) VALUES ('CERT_PATH', 'c:\\AlmeNix\\FISKAL 1.P12')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            query = "INSERT INTO PROGRAM  (NAZIV, PODATAK) VALUES ('CERT_PASS', '')";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD COLUMN DATUM_VRIJEME_FISK DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            query = "ALTER TABLE RACUN  ADD COLUMN DATUM_VRIJEME_FISK DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // ID is the only key, so several rows can share the same RACUN_ID.
            query = "CREATE TABLE NACIN_PLACANJA_RACUNA (ID TEXT(36)  PRIMARY KEY, RACUN_ID INTEGER, NACIN_PLACANJA TEXT(50), IZNOS DOUBLE, SYNC_WITH_SERVER YESNO)";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            

            query = "update PROGRAM set PODATAK = '2.3.6.6' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Passes two settings with their defaults to unosPodatka and then writes the version. No
        /// try block is used.
        /// </summary>
        public void izmjena2368()
        {
            unosPodatka("FISKAL_FISKALIZIRAJ_VIRMANSKE", "true");
            unosPodatka("PRVA_STAVKA_POGON_MALA_SLOVA", "false");

            string query = "update PROGRAM set PODATAK = '2.3.6.8' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

    }
}
