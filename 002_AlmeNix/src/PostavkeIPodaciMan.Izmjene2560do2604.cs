namespace AlmeNix
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    using AlmeNix;

    public partial class PostavkeIPodaciMan
    {
        /// <summary>
        /// In Croatian-language mode, puts a notice about the fiscalization rule change into the
        /// three upgrade-notice fields, then records version 2.5.6.0. In other languages those
        /// fields keep whatever they held before.
        /// </summary>
        public void izmjene2560()
        {
            if (PodaciOTvrtci.jezikHrvatski)
            {
                PodaciOTvrtci.PorukeONadogradnjiUG = ("Promjene u Zakonu o fiskalizaciji! Od 1. srpnja 2017. godine svi obveznici fiskalizacije dužni su dostaviti podatke o poslovnim prostorima i podatke o proizvođaču/održavatelju programskog rješenja elektroničkim putem korištenjem elektroničkog servisa Porezne uprave e-Porezna (članak 19. i 19.a Zakona o fiskalizaciji u prometu gotovinom). Obveznik fiskalizacije koji je podatke o poslovnim prostorima dostavio putem XML poruke, dužan je, putem servisa e-Porezna, iste potvrditi do 31. srpnja 2017. godine te dostaviti podatak o proizvođaču/održavatelju programskog rješenja. Obveznici fiskalizacije koji od 1. srpnja 2017. godine počinju izdavati račune putem elektroničkih naplatnih uređaja dužni su prije slanja prvog računa, također putem servisa e-Porezna dostaviti podatke o poslovnim prostorima i proizvođaču/održavatelju programskog rješenja." + Environment.NewLine + Environment.NewLine + "MOLIMO VAS DA SE U VEZI OVOGA OBRATITE ISKLJUČIVO VAŠEM KNJIGOVODSTVU, JER JE TO U NJIHOVOJ NADLEŽNOSTI!");
                // MP and MPV receive the same string as UG, so all three notices show identical
                // text.
                PodaciOTvrtci.PorukeONadogradnjiMP = PodaciOTvrtci.PorukeONadogradnjiUG;
                PodaciOTvrtci.PorukeONadogradnjiMPV = PodaciOTvrtci.PorukeONadogradnjiUG;
            }

            string query = "update PROGRAM set PODATAK = '2.5.6.0' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Moves the order-printer settings in RAZNI_PODACI to a numbered "_N_PRINTER" naming
        /// scheme and then adds the keys that printers 1 and 4 need under that scheme.
        /// </summary>
        public void izmjene2561()
        {
            // Each UPDATE renames one old key to its new name. A database that lacks the old key
            // matches no row, so that statement changes nothing and the batch still runs the rest.
            // After the renames, printers 2 and 3 follow the same pattern as the new printer 1 and
            // 4 keys written below.
            String[] query = new String[] {
            "UPDATE RAZNI_PODACI SET NAZIV = 'NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER' WHERE NAZIV = 'NARUDZBE_OZNAKA_GRUPE_ZA_ISPIS_NA_DRUGI_PRINTER'",
            "UPDATE RAZNI_PODACI SET NAZIV = 'NARUDZBE_2_PRINTER' WHERE NAZIV = 'NARUDZBE_POS_PRINTER_ZA_POSEBNI_ISPIS' ",
            "UPDATE RAZNI_PODACI SET NAZIV = 'NARUDZBE_3_PRINTER' WHERE NAZIV = 'NARUDZBE_POS_PRINTER_ZA_POSEBNI_ISPIS_3_PRINTER'",
            "UPDATE RAZNI_PODACI SET NAZIV = 'NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER' WHERE NAZIV = 'NARUDZBE_OZNAKA_GRUPE_ZA_ISPIS_NA_3_PRINTER'",
            "UPDATE RAZNI_PODACI SET NAZIV = 'NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_3_PRINTER' WHERE NAZIV = 'NARUDZBE_OZNAKA_GRUPE_OZNAKA_HEADERA'"
            };

            int result = DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            Konstante.loggerAlmeNix.Debug("izmjene2561() " + result);

            // Header labels for printers 1, 2 and 4 are added here. Printer 3 gets its header key
            // from the rename of NARUDZBE_OZNAKA_GRUPE_OZNAKA_HEADERA in the batch above.
            unosPodatka("NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_1_PRINTER", "ŠANK");
            unosPodatka("NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_2_PRINTER", "KUHINJA");
            unosPodatka("NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_4_PRINTER", "ROŠTILJ");

            //PODATKE VEĆ KORISTE SA DRUGA 3 PRINTERA, OZNAKA_HEADERA JE ISTA ZA SVE

            unosPodatka("NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER", "ROŠTILJ");
            // Printer 4 and printer 1 get an empty value, so each of the four numbered printers
            // has a NARUDZBE_N_PRINTER key after this step.
            unosPodatka("NARUDZBE_4_PRINTER", "");
            unosPodatka("NARUDZBE_1_PRINTER", ""); //jer ga tu nije ni bilo

            string query1 = "update PROGRAM set PODATAK = '2.5.6.1' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query1, true);
        }

        /// <summary>
        /// Adds six TABOVI rows, tabPage15 through tabPage20. Each has an empty caption and VISIBLE
        /// set to 0, so the new tabs start hidden.
        /// </summary>
        public void izmjene2562()
        {
            String[] queries = new String[] {
                "INSERT INTO TABOVI(TAB_NAME, NATPIS, VISIBLE) VALUES('tabPage15', '', 0)",
                "INSERT INTO TABOVI(TAB_NAME, NATPIS, VISIBLE) VALUES('tabPage16', '', 0)",
                "INSERT INTO TABOVI(TAB_NAME, NATPIS, VISIBLE) VALUES('tabPage17', '', 0)",
                "INSERT INTO TABOVI(TAB_NAME, NATPIS, VISIBLE) VALUES('tabPage18', '', 0)",
                "INSERT INTO TABOVI(TAB_NAME, NATPIS, VISIBLE) VALUES('tabPage19', '', 0)",
                "INSERT INTO TABOVI(TAB_NAME, NATPIS, VISIBLE) VALUES('tabPage20', '', 0)"
            };

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries, true);

            Konstante.loggerAlmeNix.Debug("izmjene2562() " + result);

            string query = "update PROGRAM set PODATAK = '2.5.6.2' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Widens RACUN.KOMENTAR and adds delivery-address columns to FIZICKA.
        /// ADRESA_DOSTAVA_POSTA_ID holds an integer, while the other four new columns are text. It
        /// also stores a new setting with the value "false".
        /// </summary>
        public void izmjene2569()
        {
            String[] queries = new String[] {
                "ALTER TABLE RACUN ALTER COLUMN KOMENTAR NVARCHAR(250)", //prethodno 50
                "ALTER TABLE FIZICKA ADD  ADRESA_DOSTAVA_NAZIV NVARCHAR(250)",
                "ALTER TABLE FIZICKA ADD  ADRESA_DOSTAVA_ULICA NVARCHAR(250)",
                "ALTER TABLE FIZICKA ADD  ADRESA_DOSTAVA_KBR NVARCHAR(250)",
                "ALTER TABLE FIZICKA ADD  ADRESA_DOSTAVA_POSTA_ID INT",
                "ALTER TABLE FIZICKA ADD  ADRESA_DOSTAVA_DRZAVA NVARCHAR(250)"
            };


            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries, true);

            unosPodatka("OBRACUN_PREMA_NAPLACENOJ_NAKNADI", "false");

            Konstante.loggerAlmeNix.Debug("izmjene2569() " + result);

            string query = "update PROGRAM set PODATAK = '2.5.6.9' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Adds four columns to ZAPISNIK_O_PROMJENI_CIJENE. Only RAZLIKA_ZBOG_OSLOBODJENJA_PDV has
        /// a default, and in SQL Server that default fills rows inserted later; existing rows get
        /// NULL in the new nullable columns.
        /// </summary>
        public void izmjene2570()
        {
            //Promjene koje su rađene na ovoj verziji u dokumentaciji 2.5.6.5

            String[] queries = new String[] {
                "ALTER TABLE ZAPISNIK_O_PROMJENI_CIJENE ADD POPUST FLOAT",
                "ALTER TABLE ZAPISNIK_O_PROMJENI_CIJENE ADD KOLICINA FLOAT",
                "ALTER TABLE ZAPISNIK_O_PROMJENI_CIJENE ADD CJENIK_ID INT",
                "ALTER TABLE ZAPISNIK_O_PROMJENI_CIJENE ADD RAZLIKA_ZBOG_OSLOBODJENJA_PDV BIT DEFAULT 0"
            };


            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries, true);

            Konstante.loggerAlmeNix.Debug("izmjene2570() " + result);

            string query = "update PROGRAM set PODATAK = '2.5.7.0' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Creates PRIJAVA_U_PROGRAM, keyed by a 36-character text ID. DATUM must be supplied on
        /// every insert, and PRIJAVA and ODJAVA default to 0 when an insert omits them.
        /// </summary>
        public void izmjene2576()
        {
            //KREIRANJE TABLICE ZA PRIJAVU ZAPOSLENIH U PROGRAM
            String[] queries = new String[] {
                "CREATE TABLE PRIJAVA_U_PROGRAM(ID VARCHAR (36)  PRIMARY KEY, DATUM DATETIME NOT NULL, ZAPOSLENI_ID INT, PRIJAVA BIT DEFAULT 0, ODJAVA BIT DEFAULT 0) "
            };

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries, true);

            Konstante.loggerAlmeNix.Debug("izmjene2576() " + result);

            string query = "update PROGRAM set PODATAK = '2.5.7.6' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Creates the KEUB_PROIZVODNJA and KEUB_POTROSNJA lookup tables, seeds them, and links
        /// NORMATIVI and MATERIJALI to them. Each table has a row with ID -1 named 'Ne ide u KEUB',
        /// and the new link columns default to -1. Existing and new norms and materials therefore
        /// point at that row until someone assigns another.
        /// </summary>
        public void izmjene2578()
        {
            //Izmjene troškovnika vezane za KEUB
            String[] queries = new String[] {
                "CREATE TABLE KEUB_PROIZVODNJA (ID INT PRIMARY KEY, NAZIV NVARCHAR (250), KRUH BIT DEFAULT 0, GOTOVA_SMJESA BIT DEFAULT 0, PECIVO BIT DEFAULT 0, OSTALI_PROIZVODI BIT DEFAULT 0, KONCENTRAT BIT DEFAULT 0) ",
                "CREATE TABLE KEUB_POTROSNJA (ID INT PRIMARY KEY, NAZIV NVARCHAR (250), BRASNO BIT DEFAULT 0, GOTOVA_SMJESA BIT DEFAULT 0, KONCENTRAT BIT DEFAULT 0) ",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (-1, 'Ne ide u KEUB', 0, 0, 0, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (1, 'Kruh bijeli', 1, 0, 0, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (2, 'Kruh polubijeli', 1, 0, 0, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (3, 'Kruh crni', 1, 0, 0, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (4, 'Kruh raženi', 1, 0, 0, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (5, 'Kruh kukuruzni', 1, 0, 0, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (6, 'Kruh miješani', 1, 0, 0, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (7, 'Kruh posebne vrste i ostali', 1, 0, 0, 0, 0)",

                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (21, 'Pecivo', 0, 0, 1, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (22, 'Ostali proizvodi', 0, 0, 0, 1, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (23, 'Iz gotove smjese', 0, 1, 0, 0, 0)",
                "INSERT INTO KEUB_PROIZVODNJA (ID, NAZIV, KRUH, GOTOVA_SMJESA, PECIVO, OSTALI_PROIZVODI, KONCENTRAT) VALUES (24, 'Iz koncentrata', 0, 0, 0, 0, 1)",

                //Liste za potrošnju

                "INSERT INTO KEUB_POTROSNJA (ID, NAZIV, BRASNO, GOTOVA_SMJESA, KONCENTRAT) VALUES (-1, 'Ne ide u KEUB', 0, 0, 0)",
                "INSERT INTO KEUB_POTROSNJA (ID, NAZIV, BRASNO, GOTOVA_SMJESA, KONCENTRAT) VALUES (1, 'Bijelo brašno', 1, 0, 0)",
                "INSERT INTO KEUB_POTROSNJA (ID, NAZIV, BRASNO, GOTOVA_SMJESA, KONCENTRAT) VALUES (2, 'Polubijelo brašno', 1, 0, 0)",
                "INSERT INTO KEUB_POTROSNJA (ID, NAZIV, BRASNO, GOTOVA_SMJESA, KONCENTRAT) VALUES (3, 'Crno brašno', 1, 0, 0)",
                "INSERT INTO KEUB_POTROSNJA (ID, NAZIV, BRASNO, GOTOVA_SMJESA, KONCENTRAT) VALUES (4, 'Raženo brašno', 1, 0, 0)",
                "INSERT INTO KEUB_POTROSNJA (ID, NAZIV, BRASNO, GOTOVA_SMJESA, KONCENTRAT) VALUES (5, 'Kukuruzno brašno', 1, 0, 0)",
                "INSERT INTO KEUB_POTROSNJA (ID, NAZIV, BRASNO, GOTOVA_SMJESA, KONCENTRAT) VALUES (6, 'Gotova smjesa', 0, 1, 0)",
                "INSERT INTO KEUB_POTROSNJA (ID, NAZIV, BRASNO, GOTOVA_SMJESA, KONCENTRAT) VALUES (7, 'Koncentrat', 0, 0, 1)",

                //Izmjene tablica normativa i materijala
                "ALTER TABLE NORMATIVI ADD KEUB_MASA FLOAT",
                "ALTER TABLE NORMATIVI ADD KEUB_PROIZVODNJA_ID INT DEFAULT -1",
                "UPDATE NORMATIVI SET KEUB_PROIZVODNJA_ID  = -1 WHERE  KEUB_PROIZVODNJA_ID IS NULL",
                "ALTER TABLE MATERIJALI ADD KEUB_POTROSNJA_ID INT DEFAULT -1",
                "UPDATE MATERIJALI SET KEUB_POTROSNJA_ID  = -1 WHERE  KEUB_POTROSNJA_ID IS NULL"
            };


            unosPodatka("KEUB_KNJIGA", "FALSE");
            // In the seed data, production IDs 1–7 are bread rows with KRUH = 1, and IDs 21–24
            // each set one other flag. Consumption IDs 1–5 are flour rows with BRASNO = 1, and IDs
            // 6 and 7 set GOTOVA_SMJESA and KONCENTRAT. The two UPDATE ... IS NULL statements set
            // -1 in rows that existed before the column was added, because SQL Server leaves those
            // NULL for a nullable column added with a default.
            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries, true);

            Konstante.loggerAlmeNix.Debug("izmjene2578() " + result);

            string query = "update PROGRAM set PODATAK = '2.5.7.8' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Adds UREDJAJ to PRIJAVA_U_PROGRAM and stores a work-order note in MEMO_FIELDS. The two
        /// batches run and log separately, labelled .1 and .2, so each count can be read on its
        /// own.
        /// </summary>
        public void izmjene2579()
        {
            // A '|' sits between the first sentence and the consent text and is stored as part of
            // the value. Because the text is pasted inside a single-quoted SQL literal, it must
            // not contain an apostrophe, or the INSERT statement breaks.
            String textNapomena = "Napomena: Pojedinačne cijene su bez PDV - a.|" +
                "Ako se pri obavljanju usluga popravaka, odnosno održavanju pojavi potreba za dodatnim radovima i ugradnjom dodatnih dijelova " +
                "(proširenje radnog naloga), ovim potpisom dajem pristanak na proširenje radnog naloga koji je nužan kako bi se popravak odnosno održavanje moglo završiti!";

            String[] queries1 = new String[] {
                "ALTER TABLE PRIJAVA_U_PROGRAM ADD UREDJAJ NVARCHAR (250)"
            };

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries1, true);

            Konstante.loggerAlmeNix.Debug("izmjene2579.1() " + result);

            // The \t in the C# string puts a tab after the NAZIV literal, and SQL treats the tab
            // as whitespace before the comma.
            String[] queries2 = new String[] {

                "INSERT INTO MEMO_FIELDS (NAZIV, PODATAK) VALUES ('NAPOMENA_NALOG'\t, '" + textNapomena + "')"
            };

            result = DataManager.ExecuteNonQuery(Konstante.connString, queries2, true);

            Konstante.loggerAlmeNix.Debug("izmjene2579.2() " + result);

            string query = "update PROGRAM set PODATAK = '2.5.7.9' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Reloads the hidden settings so that servisInfo reflects the database, rewrites the
        /// SERVIS_INFO row when the test below matches, and creates the MESSAGES table.
        /// </summary>
        public void izmjene2582()
        {
            procitajSkrivenePodatke();

            // A list is used so that the optional SERVIS_INFO statements can be placed before the
            // table creation in the same batch.
            List<string> queries = new List<string>();

            // The row is replaced when servisInfo contains "715", or when it lacks the expected
            // host text. For example, a value without the host text is replaced, and so is one
            // that has the host text together with "715". Contains is called on servisInfo, so
            // procitajSkrivenePodatke must leave it non-null.
            if(PodaciOTvrtci.servisInfo.Contains("715") || !PodaciOTvrtci.servisInfo.Contains("till-vendor.example"))
            {
                // Deleting before inserting leaves exactly one SERVIS_INFO row, whether none, one
                // or several rows existed before.
                queries.Add("DELETE FROM PROGRAM WHERE NAZIV = 'SERVIS_INFO'");
                queries.Add("INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('SERVIS_INFO', 'POS AlmeNix system: www.till-vendor.example')");
            }

            queries.Add("CREATE TABLE MESSAGES ([ID]   [varchar](36) NOT NULL PRIMARY KEY, [MESSAGE] [nvarchar](max) NOT NULL,  [DATE] [datetime]    NOT NULL, [ACTIVE] [bit]     NOT NULL,  [VAT_ID] [varchar](MAX) NULL )  ");
            // The named default constraints set DATE to getdate() and ACTIVE to 0 when an insert
            // omits those columns.
            queries.Add("ALTER TABLE[dbo].[MESSAGES]  ADD CONSTRAINT[DF_MESSAGES_DATE]  DEFAULT(getdate()) FOR[DATE]");
            queries.Add("ALTER TABLE[dbo].[MESSAGES]  ADD CONSTRAINT[DF_MESSAGES_ACTIVE]  DEFAULT((0)) FOR[ACTIVE]");

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries.ToArray(), true);

            Konstante.loggerAlmeNix.Debug("izmjene2582() " + result);

            string query = "update PROGRAM set PODATAK = '2.5.8.2' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        public void izmjene2586()
        {
            List<string> queries = new List<string>();

            queries.Add("ALTER TABLE RACUN ADD NASLOV NVARCHAR (300) DEFAULT ''");
            queries.Add("ALTER TABLE PONUDA ADD NASLOV NVARCHAR (300) DEFAULT ''");
            // Rows that existed before ALTER ADD keep NULL despite DEFAULT '', so these UPDATEs
            // set '' to make old rows match new ones.
            queries.Add("UPDATE RACUN SET NASLOV = '' WHERE NASLOV IS NULL");
            queries.Add("UPDATE PONUDA SET NASLOV = '' WHERE NASLOV IS NULL");
            queries.Add("update PROGRAM set PODATAK = '2.5.8.6' WHERE NAZIV = 'VERZIJA'");

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries.ToArray(), true);

            // EMAIL_HISTORY.ID is an INT primary key without IDENTITY, so every insert must supply
            // its own unique ID.
            int result0 = DataManager.ExecuteNonQuery(Konstante.connString, "CREATE TABLE EMAIL_HISTORY (ID INT NOT NULL PRIMARY KEY, EMAIL_FROM VARCHAR (300) DEFAULT '', EMAIL VARCHAR (300) DEFAULT '', DATUM DATETIME, STRANKA_ID INT, EMAIL_TO BIT DEFAULT 0,  EMAIL_CC BIT DEFAULT 0, EMAIL_BCC BIT DEFAULT 0, PORUKA NVARCHAR (MAX) DEFAULT '', RACUN_ID INT, PONUDA_ID INT, PRIMKA_ID INT)", true);

            string[] queries1 = new String[] {
                "ALTER TABLE RACUN_UGOSTITELJSTVO ADD NASLOV NVARCHAR (300) DEFAULT ''",
                "ALTER TABLE PONUDA_UGOSTITELJSTVO ADD NASLOV NVARCHAR (300) DEFAULT ''",
                "ALTER TABLE NARUDZBE_UGOSTITELJSTVO ADD NASLOV NVARCHAR (300) DEFAULT ''",
                "UPDATE RACUN_UGOSTITELJSTVO SET NASLOV = '' WHERE NASLOV IS NULL",
                "UPDATE PONUDA_UGOSTITELJSTVO SET NASLOV = '' WHERE NASLOV IS NULL",
                "UPDATE NARUDZBE_UGOSTITELJSTVO SET NASLOV = '' WHERE NASLOV IS NULL"
            };

            int result1 = DataManager.ExecuteNonQuery(Konstante.connString, queries1, true);


            Konstante.loggerAlmeNix.Debug("izmjene2586(): result =  " + result + ", result1 = " + result1);
        }

        /// <summary>
        /// Sets ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI to true in hospitality mode
        /// (PodaciOTvrtci.ugostiteljstvo) and to false otherwise. The same value is written to the
        /// matching PodaciOTvrtci field so that the in-memory flag agrees with the stored one.
        /// </summary>
        public void izmjene2587()
        {
            if(PodaciOTvrtci.ugostiteljstvo)
            {
                unosPodatka("ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI", "true");
                PodaciOTvrtci.ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI = true;
            }
            else
            {
                unosPodatka("ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI", "false");
                PodaciOTvrtci.ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI = false;
            }

            // This setting is stored as "false" in both modes, and no in-memory field is updated
            // for it.
            unosPodatka("ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA", "false");


            string query = "update PROGRAM set PODATAK = '2.5.8.7' WHERE NAZIV = 'VERZIJA'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Adds three purchase-cost columns to PRIMKA_KALKULACIJE_DETALJI in one ALTER and creates
        /// PRETPOREZ. PRETPOREZ repeats one group of columns (rate, base, input tax, MSO
        /// percentage, MSO, NSO) for rates 1, 2 and 3, and every numeric column defaults to 0. The
        /// version update runs in the same batch.
        /// </summary>
        public void izmjene2589()
        {
            List<string> queries = new List<string>();

            queries.Add("ALTER TABLE PRIMKA_KALKULACIJE_DETALJI ADD POV_NAK_JEDINICNO FLOAT DEFAULT 0, POV_NAK FLOAT DEFAULT 0, NABAVNI_PDV FLOAT DEFAULT 0");
            queries.Add("CREATE TABLE PRETPOREZ ([ID][varchar](36) NOT NULL PRIMARY KEY, ID_KALKULACIJE INTEGER DEFAULT NULL, [ID_URA][varchar](36) DEFAULT NULL, NEOPOREZIVO FLOAT DEFAULT 0, OSLOBODJENO FLOAT DEFAULT 0, POV_NAK FLOAT DEFAULT 0, UKUPNO_RACUN  FLOAT DEFAULT 0,  STOPA_PDV_1 FLOAT DEFAULT 0, OSNOVICA_PDV_1 FLOAT DEFAULT 0, PRETPOREZ_PDV_1 FLOAT DEFAULT 0, STOPA_PDV_1_MSO_POSTOTAK FLOAT DEFAULT 0,  STOPA_1_MSO FLOAT DEFAULT 0, STOPA_1_NSO FLOAT DEFAULT 0,  STOPA_PDV_2 FLOAT DEFAULT 0, OSNOVICA_PDV_2 FLOAT DEFAULT 0, PRETPOREZ_PDV_2 FLOAT DEFAULT 0, STOPA_PDV_2_MSO_POSTOTAK FLOAT DEFAULT 0,  STOPA_2_MSO FLOAT DEFAULT 0, STOPA_2_NSO FLOAT DEFAULT 0,  STOPA_PDV_3 FLOAT DEFAULT 0, OSNOVICA_PDV_3 FLOAT DEFAULT 0, PRETPOREZ_PDV_3 FLOAT DEFAULT 0, STOPA_PDV_3_MSO_POSTOTAK FLOAT DEFAULT 0,  STOPA_3_MSO FLOAT DEFAULT 0, STOPA_3_NSO FLOAT DEFAULT 0) ");
            queries.Add("update PROGRAM set PODATAK = '2.5.8.9' WHERE NAZIV = 'VERZIJA'");

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries.ToArray(), true);
        }

        /// <summary>
        /// Moves the company address from the old "Adresa" key to ADRESA_ULICA, adds empty entries
        /// for the new NKD, house-number and owner keys, removes "Vlasnik" and "Adresa", and
        /// refreshes the address fields in PodaciOTvrtci.
        /// </summary>
        public void izmjene2590()
        {
            //provjera ispravnosti zapisa u bazi zbog promjene AlmeNix Manager-a

            unosPodatka("NKD_PODRUCJE_DJELATNOSTI", "");
            unosPodatka("NKD_SIFRA_DJELATNOSTI", "");
            unosPodatka("NKD_OPIS_DJELATNOSTI", "");

            // "Adresa" is read here before izbrisiPodatak removes it below; with the steps
            // reversed, ADRESA_ULICA would receive whatever procitajPodatak returns for a missing
            // key.
            unosPodatka("ADRESA_ULICA", procitajPodatak("Adresa"));
            unosPodatka("ADRESA_KUCNI_BROJ", "");
            unosPodatka("ADRESA_KUCNI_BROJ_DODATAK", "");

            unosPodatka("VLASNIK_OPG_OBRT_IME", "");
            unosPodatka("VLASNIK_OPG_OBRT_PREZIME", "");

            izbrisiPodatak("Vlasnik");
            izbrisiPodatak("Adresa");

            // The in-memory fields are re-read from the stored keys, so the running program sees
            // the values just written.
            PodaciOTvrtci.ADRESA_KUCNI_BROJ = procitajPodatak("ADRESA_KUCNI_BROJ");
            PodaciOTvrtci.ADRESA_KUCNI_BROJ_DODATAK = procitajPodatak("ADRESA_KUCNI_BROJ_DODATAK");
            PodaciOTvrtci.ADRESA_ULICA = procitajPodatak("ADRESA_ULICA");


            String query = "update PROGRAM set PODATAK = '2.5.9.0' WHERE NAZIV = 'VERZIJA'";

            int result = DataManager.ExecuteNonQuery(Konstante.connString, query, true);

        }

        /// <summary>
        /// After reloading the hidden settings, sets EMAIL_PORT to "2525" when EMAIL_SMTP_SERVER
        /// contains the marker text tested below. Other servers keep their port.
        /// </summary>
        public void izmjene2591()
        {
            //promjene u smtp postavkama

            procitajSkrivenePodatke();

            // Contains is a case-sensitive ordinal match, so the same text in different letter
            // case does not change the port. EMAIL_SMTP_SERVER must be non-null here.
            if (PodaciOTvrtci.EMAIL_SMTP_SERVER.Contains("till-vendor"))
            {
                unosSkrivenog("EMAIL_PORT", "2525");
            }

            String query = "update PROGRAM set PODATAK = '2.5.9.1' WHERE NAZIV = 'VERZIJA'";

            int result = DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Adds POREZNA_GRUPA_ID, defaulting to -1, to MATERIJALI and RADOVI, and adds an invoice
        /// note column to POREZNE_GRUPE. The UPDATEs fill the values that existing rows would
        /// otherwise keep as NULL.
        /// </summary>
        public void izmjene2595()
        {
            List<string> queries = new List<string>();

            queries.Add("ALTER TABLE MATERIJALI ADD POREZNA_GRUPA_ID INT DEFAULT -1");
            queries.Add("UPDATE MATERIJALI SET POREZNA_GRUPA_ID = -1 WHERE POREZNA_GRUPA_ID IS NULL");
            queries.Add("ALTER TABLE RADOVI ADD POREZNA_GRUPA_ID INT DEFAULT -1");
            queries.Add("UPDATE RADOVI SET POREZNA_GRUPA_ID = -1 WHERE POREZNA_GRUPA_ID IS NULL");
            queries.Add("ALTER TABLE POREZNE_GRUPE ADD NAPOMENA_NA_RACUNU NVARCHAR(250) DEFAULT ''");
            queries.Add("UPDATE POREZNE_GRUPE SET NAPOMENA_NA_RACUNU = '' WHERE NAPOMENA_NA_RACUNU IS NULL");

            // Outside hospitality mode, every tax group is deleted and the standard groups are
            // inserted for the active language. Croatian gets four groups (25, 13, 5, 0) and
            // Slovenian gets three (22, 9.5, 0). With any other language, the table has no rows
            // after the DELETE.
            if (!PodaciOTvrtci.ugostiteljstvo)
            {
                queries.Add("DELETE FROM POREZNE_GRUPE");

                if (PodaciOTvrtci.jezikHrvatski)
                {
                    // IME is Konstante.PDV followed by a space and the rate; for example, ID 1
                    // gets the value of Konstante.PDV followed by " 25", with PDV 25.
                    queries.Add("INSERT INTO POREZNE_GRUPE (ID, IME, PDV, TRGOVACKA_ROBA) VALUES (1, '" + Konstante.PDV + " 25', 25, 1)");
                    queries.Add("INSERT INTO POREZNE_GRUPE (ID, IME, PDV, TRGOVACKA_ROBA) VALUES (2, '" + Konstante.PDV + " 13', 13, 1)");
                    queries.Add("INSERT INTO POREZNE_GRUPE (ID, IME, PDV, TRGOVACKA_ROBA) VALUES (3, '" + Konstante.PDV + " 5', 5, 1)");
                    queries.Add("INSERT INTO POREZNE_GRUPE (ID, IME, PDV, TRGOVACKA_ROBA) VALUES (4, '" + Konstante.PDV + " 0', 0, 1)");
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    queries.Add("INSERT INTO POREZNE_GRUPE (ID, IME, PDV, TRGOVACKA_ROBA) VALUES (1, '" + Konstante.PDV + " 22', 22, 1)");
                    queries.Add("INSERT INTO POREZNE_GRUPE (ID, IME, PDV, TRGOVACKA_ROBA) VALUES (2, '" + Konstante.PDV + " 9.5', 9.5, 1)");
                    queries.Add("INSERT INTO POREZNE_GRUPE (ID, IME, PDV, TRGOVACKA_ROBA) VALUES (3, '" + Konstante.PDV + " 0', 0, 1)");
                }
            }

            // The tax-group batch runs before the version update, and result is overwritten by the
            // count from the version query.
            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries.ToArray(), true);

            String query = "update PROGRAM set PODATAK = '2.5.9.5' WHERE NAZIV = 'VERZIJA'";

            result = DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Widens PROGRAM.podatak to 250 characters and creates RACUN_E_RACUN, which holds one row
        /// per e-invoice submission attempt with message IDs, acknowledgement status and error
        /// text.
        /// </summary>
        public void izmjene2596()
        {
            // eRačun - nova logika
            String[] queries = new String[] {
                "alter table PROGRAM  alter column podatak nvarchar(250)",

                "CREATE TABLE RACUN_E_RACUN ([ID]   [varchar](36) NOT NULL PRIMARY KEY, [RACUN_ID] INT NOT NULL,  [DATE] [datetime]    NOT NULL, MESSAGE_ID [varchar](36), MESSAGE_ACK_ID [varchar](36),  MESSAGE_ACK_STATUS [varchar](max), MESSAGE_ACK_STATUS_CODE [varchar](36), MESSAGE_ACK_STATUS_TEXT [nvarchar](max),  SUPPLIER_INVOICE_ID [varchar](36),  INVOICE_ID [varchar](36),  INVOICE_TIMESTAMP [DATETIME], ERROR_CODE [varchar](36),  ERROR_MESSAGE [varchar](max), EXCEPTION_MESSAGE_1  [varchar](max), EXCEPTION_MESSAGE_2  [varchar](MAX))"
            };

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries, true);

            // The certificate entries are handled only when the batch returned a positive count.
            // They are then written only if no client certificate path is stored yet.
            if (result > 0)
            {
                procitajSkrivenePodatke();

                // IsNullOrEmpty treats both a missing (null) path and an empty string as not
                // configured. In that case all three certificate entries are written with empty
                // values.
                if(String.IsNullOrEmpty(PodaciOTvrtci.eRacunClientCertPath))
                {
                    unosSkrivenog("eRacunServiceCertPath", "");
                    unosSkrivenog("eRacunClientCertPath", "");
                    unosSkrivenog("eRacunClientCertPass", "");
                }
            }

            String query = "update PROGRAM set PODATAK = '2.5.9.6' WHERE NAZIV = 'VERZIJA'";

            int result1 = DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Both new FIZICKA columns are nullable with a NULL default, so existing rows need no
        /// backfill.
        /// </summary>
        public void izmjene2597()
        {
            //da se može unositi GLN i SPL kod fizičke osobe.
            //GLN = Global Location Number, SPL (SIFRA_POSLOVNE_JEDINICE)

            List<string> queries = new List<string>();

            queries.Add("ALTER TABLE FIZICKA ADD GLN [VARCHAR](36) DEFAULT NULL");
            queries.Add("ALTER TABLE FIZICKA ADD SIFRA_POSLOVNE_JEDINICE [VARCHAR](36) DEFAULT NULL");

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries.ToArray(), true);
         
            int result1 = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.5.9.7' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Widens PROGRAM.PODATAK again, from the 250 characters set in izmjene2596 to 400, so that
        /// longer values fit in any PROGRAM row.
        /// </summary>
        public void izmjene2598()
        {
            //za e-račun spremanje poziva na broj
            List<string> queries = new List<string>();

            queries.Add("alter table   PROGRAM  alter column PODATAK NVARCHAR(400)");

            int result = DataManager.ExecuteNonQuery(Konstante.connString, queries.ToArray(), true);

            int result1 = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.5.9.8' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds two hospitality settings, each stored as "false", before recording version 2.5.9.9.
        /// </summary>
        public void izmjene2599()
        {
            unosPodatka("ISPISI_NAZIV_STOLA_VELIKIM_SLOVIMA", "false");
            unosPodatka("DOZVOLI_KONOBARU_PROMJENU_NACINA_PLACANJA_RACUNA", "false");

            int result = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.5.9.9' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds SAKRIJ_VIRMANSKO_PLACANJE as "false" and SIFRA_NORMATIVA_SUBVENCIJA as the text of
        /// int.MinValue.
        /// </summary>
        public void izmjene2604()
        {
           unosPodatka("SAKRIJ_VIRMANSKO_PLACANJE", "false");
           // int.MinValue.ToString() gives "-2147483648", which cannot collide with any valid
           // non-negative code.
           unosPodatka("SIFRA_NORMATIVA_SUBVENCIJA", int.MinValue.ToString());

            int result = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.0.4' WHERE NAZIV = 'VERZIJA'", true);
        }
    }


}
