using eRacun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class PostavkeIPodaciMan
    {
        public void izmjene2606()
        {
            // Only Croatian installs get the upgrade notices; for other languages the
            // PodaciOTvrtci message fields are left as they were.
            if (PodaciOTvrtci.jezikHrvatski)
            {
                // The UG notice has its own text, while the MP and MPV notices share another.
                PodaciOTvrtci.PorukeONadogradnjiUG = "Od 1.4.2020 primjenjuju se  nova pravila o fiskalizaciji pratećih dokumenata (ponude, otpremnice i slično), a pravila koje dokumente treba fiskalizirati nisu jednostavna, te će izdavanje istih biti onemogućeno." + Environment.NewLine +
"Ukoliko vam je izdavanje ponuda neophodno, posavjetujte se prvo sa vašim knjigovodstvom, te nam se nakon što dobro razumijete o čemu se radi, obratite kako bi vam mogli ukjučiti tu opciju.";

                // The chained assignment stores the same string reference in both
                // PorukeONadogradnjiMP and PorukeONadogradnjiMPV.
                PodaciOTvrtci.PorukeONadogradnjiMP = PodaciOTvrtci.PorukeONadogradnjiMPV = "Od 1.4.2020 počinju nova pravila o fiskalizaciji pratećih dokumenata (ponude, otpremnice i slično), a za koje izvjesno da će doći do konverzije (kupnje robe ili usluge), te vas molimo da u skladu s tome izdajete samo virmanske ponude, a uplate po ponudi primate na vaš žiro račun."
+ Environment.NewLine + "Informativne ponude nisu se obavezne fiskalizirati"
+ Environment.NewLine + "Ukoliko vam je izdavanje gotovinskih  ponuda neophodno, morati ćete ih fiskalizirati, ali se prije svega posavjetujte prvo sa vašim knjigovodstvom, te nam se nakon toga obratite kako bi vam mogli ukjučiti tu opciju.";
            }

            // JIR and ZKP are added as VARCHAR(36) with an empty-string default to both
            // PONUDA_UGOSTITELJSTVO and PONUDA, so the two tables keep matching columns.
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD JIR VARCHAR(36) DEFAULT ''", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA ADD  JIR VARCHAR(36) DEFAULT ''", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD  ZKP VARCHAR(36) DEFAULT ''", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA ADD  ZKP VARCHAR(36) DEFAULT ''", true);
            //ondr
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD  ONDR BIT DEFAULT 0", true);
            // In SQL Server, adding a nullable column with a DEFAULT does not fill rows that
            // already exist; they get NULL, and only rows inserted later take the default.
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA ADD    ONDR BIT DEFAULT 0", true);

            // These backfills give old rows ONDR = 0; because of the IS NULL filter, a rerun
            // changes nothing once no NULLs are left.
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE PONUDA_UGOSTITELJSTVO SET ONDR = 0 WHERE ONDR IS NULL", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE PONUDA SET ONDR = 0 WHERE ONDR IS NULL", true);

            //FISKALIZIRAN
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD  FISKALIZIRAN BIT DEFAULT 0", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA ADD    FISKALIZIRAN BIT DEFAULT 0", true);

            // Same backfill as for ONDR, here for FISKALIZIRAN on both offer tables.
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE PONUDA_UGOSTITELJSTVO SET FISKALIZIRAN = 0 WHERE FISKALIZIRAN IS NULL", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE PONUDA SET FISKALIZIRAN = 0 WHERE FISKALIZIRAN IS NULL", true);

            //DATUM_FISK
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD  DATUM_FISK DATETIME", true);
            // DATUM_FISK has no default and no backfill, so existing offers keep NULL for it.
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA ADD  DATUM_FISK DATETIME", true);

            //DATUM_ISPISA
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD  DATUM_ISPISA DATETIME", true);

            //FISKALIZACIJA_POTREBNA
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA_UGOSTITELJSTVO  ADD  FISKALIZACIJA_POTREBNA BIT DEFAULT 0", true);
            // FISKALIZACIJA_POTREBNA follows the ONDR pattern: a BIT column with default 0 plus a
            // NULL-to-0 update on both tables.
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PONUDA ADD    FISKALIZACIJA_POTREBNA BIT DEFAULT 0", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE PONUDA_UGOSTITELJSTVO SET FISKALIZACIJA_POTREBNA = 0 WHERE FISKALIZACIJA_POTREBNA IS NULL", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE PONUDA SET FISKALIZACIJA_POTREBNA = 0 WHERE FISKALIZACIJA_POTREBNA IS NULL", true);

            //ZKP_PD i JIR_PD
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD  ZKP_PD VARCHAR(36) DEFAULT ''", true);
            // ZKP_PD and JIR_PD go onto both invoice tables; the NULLs these columns leave in old
            // rows are filled only later, by izmjene2611.
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN  ADD  ZKP_PD VARCHAR(36) DEFAULT ''", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD  JIR_PD VARCHAR(36) DEFAULT ''", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN  ADD  JIR_PD VARCHAR(36) DEFAULT ''", true);

            // The version row is written after every schema statement above has been sent.
            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.0.6' WHERE NAZIV = 'VERZIJA'", true);

            // The setting is "false" only when the install is both Croatian and ugostiteljstvo; a
            // Croatian install without ugostiteljstvo, or any other language, gets "true".
            if (PodaciOTvrtci.jezikHrvatski && PodaciOTvrtci.ugostiteljstvo)
            {
                unosSkrivenog("PONUDE_OTPREMNICE_OMOGUCENE", "false");
            }
            else
            {
                unosSkrivenog("PONUDE_OTPREMNICE_OMOGUCENE", "true");

            }




        }

        /// <summary>
        /// Adds E_RACUN_LAST_STATUS (NVARCHAR(50), default '') to both invoice tables, turns the
        /// NULLs of existing rows into empty strings and then records version 2.6.0.7.
        /// </summary>
        public void izmjene2607()
        {



            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN_UGOSTITELJSTVO  ADD  E_RACUN_LAST_STATUS NVARCHAR(50) DEFAULT ''", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN  ADD  E_RACUN_LAST_STATUS NVARCHAR(50) DEFAULT ''", true);


            // Without this, existing invoices would hold NULL here rather than the '' that the
            // default gives new rows.
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN_UGOSTITELJSTVO SET E_RACUN_LAST_STATUS = '' WHERE E_RACUN_LAST_STATUS IS NULL", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET E_RACUN_LAST_STATUS = '' WHERE E_RACUN_LAST_STATUS IS NULL", true);


            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.0.7' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Sets the hidden EMAIL_PORT setting to 587 only for a matching SMTP server, then records
        /// version 2.6.0.9.
        /// </summary>
        public void izmjene2609()
        {
            this.procitajSkrivenePodatke();
            // string.Contains is an ordinal, case-sensitive match, so a server name holding the
            // substring in different letter case leaves the port unchanged.
            if (PodaciOTvrtci.EMAIL_SMTP_SERVER.Contains("pos-blagajne"))
            {
                this.unosSkrivenog("EMAIL_PORT", "587");
            }
            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.0.9' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Repeats the E_RACUN_LAST_STATUS backfill of izmjene2607 and fills the ZKP_PD and JIR_PD
        /// columns from izmjene2606 with '' on both invoice tables; each UPDATE touches only NULL
        /// rows, so running it after those steps changes only rows still left empty.
        /// </summary>
        public void izmjene2611()
        {

            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN_UGOSTITELJSTVO SET E_RACUN_LAST_STATUS = '' WHERE E_RACUN_LAST_STATUS IS NULL", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET E_RACUN_LAST_STATUS = '' WHERE E_RACUN_LAST_STATUS IS NULL", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN_UGOSTITELJSTVO SET ZKP_PD = '' WHERE ZKP_PD IS NULL", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET ZKP_PD = '' WHERE ZKP_PD IS NULL", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN_UGOSTITELJSTVO SET JIR_PD = '' WHERE JIR_PD IS NULL", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET JIR_PD = '' WHERE JIR_PD IS NULL", true);



            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.1.1' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds PORABAT, NABAVNA_JED_PORABAT and NABAVNA_UK_PORABAT to PRIMKA_KALKULACIJE_DETALJI,
        /// creates GRID_VIDLJIVI_STUPCI and registers that table's grid columns, then records
        /// version 2.6.1.6.
        /// </summary>
        public void izmjene2616()
        {
            // Rows present before this step hold NULL in the three new columns; izmjene2619 finds
            // those rows through PORABAT IS NULL and fills them.
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PRIMKA_KALKULACIJE_DETALJI ADD PORABAT FLOAT DEFAULT 0", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PRIMKA_KALKULACIJE_DETALJI ADD NABAVNA_JED_PORABAT FLOAT DEFAULT 0", true);
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PRIMKA_KALKULACIJE_DETALJI ADD NABAVNA_UK_PORABAT FLOAT DEFAULT 0", true);
            // GRID_VIDLJIVI_STUPCI stores a TABLICA/STUPAC pair with a VIDLJIV flag; it has no
            // primary key, so the table itself does not stop the same pair from being stored
            // twice.
            DataManager.ExecuteNonQuery(Konstante.connString, "CREATE TABLE GRID_VIDLJIVI_STUPCI (TABLICA [varchar](250) NOT NULL, STUPAC [varchar](250) NOT NULL, VIDLJIV BIT NOT NULL DEFAULT 0)", true);

            // Passes the table name and 14 of its column names; the three columns added just above
            // are not among them.
            DataManager.upisiVidljiveStupce("PRIMKA_KALKULACIJE_DETALJI", new string[] { "REDNI_BROJ", "ID_MATERIJALA", "MATERIJAL_OPIS", "NABAVNA_JED_BEZ_RABATA", "NABAVNA_UK_BEZ_RABATA", "RABAT", "NABAVNA_JEDINICNO", "NABAVNA_UKUPNO", "MARZA", "BP_JEDINICNO", "BP_UKUPNO", "PRODAJNA_JEDINICNO", "PRODAJNA_UKUPNO", "BROJ_ETIKETA_ZA_ISPISATI" });

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.1.6' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Writes the card-payment setting and fills the three columns that izmjene2616 added to
        /// PRIMKA_KALKULACIJE_DETALJI, then records version 2.6.1.9.
        /// </summary>
        public void izmjene2619()
        {
            unosPodatka("NACIN_PLACANJA_KARTICE_SAMO_1_KARTICA", "false");

            // Each NULL row gets PORABAT = 0 and net prices computed from the gross ones with
            // RABAT as a percent: for NABAVNA_JED_BEZ_RABATA 200 and RABAT 10 this gives 200 - 200
            // * 10 / 100 = 180, and the total is computed the same way from NABAVNA_UK_BEZ_RABATA.
            // Rows already filled are skipped, so reruns leave them as they are.
            DataManager.ExecuteNonQuery(Konstante.connString, "       UPDATE PRIMKA_KALKULACIJE_DETALJI SET PORABAT = 0,  NABAVNA_JED_PORABAT = NABAVNA_JED_BEZ_RABATA - (NABAVNA_JED_BEZ_RABATA * RABAT / 100), NABAVNA_UK_PORABAT = NABAVNA_UK_BEZ_RABATA - (NABAVNA_UK_BEZ_RABATA * RABAT / 100) WHERE PORABAT IS NULL", true);

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.1.9' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Makes no schema change: it stores "2623" in izmjeneBroj, sets updateNakonCitanjaPostavki
        /// and records version 2.6.2.3.
        /// </summary>
        public void izmjene2623()
        {
            izmjeneBroj = "2623";
            updateNakonCitanjaPostavki = true;
            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.2.3' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Writes the display names NazivMaterijaliArtikli and NazivUslugeRadovi according to the
        /// install language, then records version 2.6.2.6.
        /// </summary>
        public void izmjene2626()
        {



            // Croatian is tested first, so an install with both language flags set gets the
            // Croatian pair, and an install with neither flag falls through to the English pair.
            if (PodaciOTvrtci.jezikHrvatski)
            {
                unosPodatka("NazivMaterijaliArtikli", "Artikli");
                unosPodatka("NazivUslugeRadovi", "Usluge");
            }
            else if (PodaciOTvrtci.jezikSlovenski)
            {
                unosPodatka("NazivMaterijaliArtikli", "Artikli");
                unosPodatka("NazivUslugeRadovi", "Storitve");
            }
            else
            {
                unosPodatka("NazivMaterijaliArtikli", "Items");
                unosPodatka("NazivUslugeRadovi", "Services");
            }


            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.2.6' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Sets POSTA_OBAVEZNA_KOD_FIZICKE to "true" and records version 2.6.2.7.
        /// </summary>
        public void izmjene2627()
        {
            unosPodatka("POSTA_OBAVEZNA_KOD_FIZICKE", "true");

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.2.7' WHERE NAZIV = 'VERZIJA'", true);
        }
        /// <summary>
        /// Stores BOJA_GLAVNOG_PROZORA as an empty string and records version 2.6.2.9.
        /// </summary>
        public void izmjene2629()
        {
            unosPodatka("BOJA_GLAVNOG_PROZORA", "");

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.2.9' WHERE NAZIV = 'VERZIJA'", true);
        }
        public void izmjene2630()
        {
            // The limit is written as the string "1000000", like every other setting value in this
            // class.
            unosPodatka("MAX_MOGUCI_IZNOS_RACUNA", "1000000");

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.3.0' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Creates SASTAVNICE_PRODAJNOG_ARTIKLA, whose key is the three columns
        /// ID_PRODAJNOG_MATERIJALA, ID_MATERIJALA and DATUM_PRIMJENE, so one pair may appear once
        /// per DATUM_PRIMJENE. It then adds SASTAVLJENI_ARTIKAL to MATERIJALI and RACUN_ID to
        /// PRIMKA_KALKULACIJA, replaces NULLs in ZAPISNIK_O_PROMJENI_CIJENE and records version
        /// 2.6.3.1.
        /// </summary>
        public void izmjene2631()
        {
            //spremanje tablice pr> sastavnica
            DataManager.ExecuteNonQuery(Konstante.connString, "CREATE TABLE SASTAVNICE_PRODAJNOG_ARTIKLA(ID_PRODAJNOG_MATERIJALA[nvarchar](50) NOT NULL, [ID_MATERIJALA][nvarchar](50) NOT NULL,[KOLICINA][float] NULL,[SYNC_WITH_SERVER][bit] NULL, [DATUM_PRIMJENE][datetime] NOT NULL,CONSTRAINT[PKS_ASTAVNICE_PRODAJNOG_ARTIKLA] PRIMARY KEY CLUSTERED(    ID_PRODAJNOG_MATERIJALA ASC,    [ID_MATERIJALA] ASC,    [DATUM_PRIMJENE] ASC )) ON[PRIMARY]", true);


            //sastavljeni artikl primka
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE MATERIJALI ADD SASTAVLJENI_ARTIKAL BIT DEFAULT 0", true);

            // Existing MATERIJALI rows get 0 here, since the DEFAULT applies only to rows inserted
            // later.
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE MATERIJALI SET SASTAVLJENI_ARTIKAL = 0 WHERE SASTAVLJENI_ARTIKAL IS NULL", true);


            // int.MinValue concatenates into the SQL text as -2147483648, which becomes the column
            // default here and, on the next statement, the value for existing rows.
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE PRIMKA_KALKULACIJA ADD RACUN_ID INTEGER DEFAULT " + int.MinValue, true);

            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE PRIMKA_KALKULACIJA SET RACUN_ID = " + int.MinValue + " WHERE RACUN_ID IS NULL", true);
            //ENTITETI ZAPISNIK O POVEĆANJU CIJENE u bazi
            string[] sql = new string[]{  @"update ZAPISNIK_O_PROMJENI_CIJENE set iznos_popusta = 0 where iznos_popusta is null",
                                         @"update ZAPISNIK_O_PROMJENI_CIJENE set popust = 0 where popust is null",
                                         @"update ZAPISNIK_O_PROMJENI_CIJENE set kolicina = 0 where kolicina is null",
                                         @"update ZAPISNIK_O_PROMJENI_CIJENE set cjenik_id = -1 where cjenik_id is null",
                                         @"update ZAPISNIK_O_PROMJENI_CIJENE set RAZLIKA_ZBOG_OSLOBODJENJA_PDV = 0 where RAZLIKA_ZBOG_OSLOBODJENJA_PDV is null",
            };

            // The array overload receives all five UPDATEs at once; each changes only NULL values,
            // setting cjenik_id to -1 and the other columns to 0.
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.3.1' WHERE NAZIV = 'VERZIJA'", true);

        }
        /// <summary>
        /// Adds UGOVOR_OZNAKA and DATUM_ISPORUKE_DO to both invoice tables and records version
        /// 2.6.3.4.
        /// </summary>
        public void izmjene2634()
        {
            // UGOVOR_OZNAKA has no default and no backfill, so old rows keep NULL there.
            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN ADD UGOVOR_OZNAKA NVARCHAR (250)", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN ADD DATUM_ISPORUKE_DO DATETIME", true);

            // For existing invoices DATUM_ISPORUKE_DO is copied from DATUM_ISPORUKE; where that
            // value is NULL the copy stays NULL, and a rerun tries the copy again.
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET DATUM_ISPORUKE_DO  = DATUM_ISPORUKE WHERE DATUM_ISPORUKE_DO IS NULL", true);


            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN_UGOSTITELJSTVO ADD UGOVOR_OZNAKA NVARCHAR (250)", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "ALTER TABLE RACUN_UGOSTITELJSTVO ADD DATUM_ISPORUKE_DO DATETIME", true);

            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN_UGOSTITELJSTVO SET DATUM_ISPORUKE_DO  = DATUM_ISPORUKE WHERE DATUM_ISPORUKE_DO IS NULL", true);


            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.3.4' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds ten layout columns to GUMB_MATERIJAL, writes FAKTOR_POVECANJA_GUMBA and
        /// PRIKAZI_PRAZNE_GUMBE, then records version 2.6.3.6.
        /// </summary>
        public void izmjene2636()
        {
            string sql = "ALTER TABLE GUMB_MATERIJAL ADD X VARCHAR(10)";
            // Unlike most steps, these statements go through ExecuteNonQueryBezPoruke, which takes
            // no third argument.
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL ADD Y VARCHAR(10)";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL   ADD SLIKA VARCHAR(50)";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL ADD BOJA VARCHAR(20)";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL ADD BOJA_FONTA VARCHAR(20)";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL ADD VELICINA_FONTA VARCHAR(10)";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL ADD POZICIJA_TEKSTA VARCHAR(10)";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL ADD SLIKA_BLOB VARBINARY(MAX)";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL ADD TAB_PAGE_NAME VARCHAR(40) DEFAULT ''";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "ALTER TABLE GUMB_MATERIJAL ADD TAB_PAGE_TEXT VARCHAR(40) DEFAULT ''";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            // This UPDATE has no WHERE clause, so it sets both tab columns to '' on every row,
            // including values already present when it runs again.
            sql = "UPDATE GUMB_MATERIJAL SET TAB_PAGE_NAME = '', TAB_PAGE_TEXT=''";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            unosSkrivenog("FAKTOR_POVECANJA_GUMBA", "1");
            unosPodatka("PRIKAZI_PRAZNE_GUMBE", "true");

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.3.6' WHERE NAZIV = 'VERZIJA'", true);
        }
        /// <summary>
        /// Same as izmjene2623, but stores "2638" in izmjeneBroj before recording version 2.6.3.8.
        /// </summary>
        public void izmjene2638()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2638";
            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.3.8' WHERE NAZIV = 'VERZIJA'", true);
        }

        public void izmjene2639()
        {
            // SQL Server numbers existing rows itself when an IDENTITY column is added, so no
            // backfill follows; a table can hold only one IDENTITY column, so this ALTER fails if
            // one already exists.
            string sql = "ALTER TABLE PONUDA_POSTAVKE_NORMATIVI ADD RN INT IDENTITY";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.3.9' WHERE NAZIV = 'VERZIJA'", true);


        }

        public void izmjene2640()
        {
            // The rate is stored as "0".
            unosPodatka("VALUTA_STRANA_TECAJ_STRANA_NAPRAMA_DOMACA", "0");

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.4.0' WHERE NAZIV = 'VERZIJA'", true);

            if (!(DataManager.ExecuteNonQuery(Konstante.connString, "SELECT COUNT(*) FROM RAZNI_PODACI WHERE NAZIV  = 'DEFAULT_ISPIS_RACUNA_NA_A4'", true) > 0))
            {
                unosPodatka("DEFAULT_ISPIS_RACUNA_NA_A4", "FALSE");

            }


           // All three notice fields start with the same text, and only Croatian installs get it.
           if(PodaciOTvrtci.jezikHrvatski)
            {
                string infoPoruke = "Pondejeljak 5.9.2022 je zadnji datum za dvojno iskazivanje cijena €/KN. Program vam je upravo nadograđen, a dvojni prikaz cijena na računima biti će iskazan na ukupnim iznosima računa prema fiksnom tečaju. U gornjem desnom kutu programa imate i gumb koji pokreće informativni kalkulator za preračun cijene po fiksnom tečaju za vašu internu upotrebu. "
+ Environment.NewLine + " Dvojno iskazivanje trajati će sve do 31.12.2023."
+ Environment.NewLine + " Kod prvog pokretanja u 2023 program će vam u cjenicima zamijeniti cijene u EUR pa do toga datuma unesite primke koje ste dobili u kunama i ispišite stanje skladišta, promete i sve ostalo što smatrate relevantnim."
+ Environment.NewLine + "Cijene u kunama možete prilagoditi i prije kraja 2022 kako bi vam cijene u EUR-ima nakon konverzije bile zaokružene na iznose koje vi želite (imate obračun kod normativa/artikala pa ćete znati kakva je cijena u drugoj valuti.";
                PodaciOTvrtci.PorukeONadogradnjiUG = infoPoruke;
                PodaciOTvrtci.PorukeONadogradnjiMPV = infoPoruke;
                PodaciOTvrtci.PorukeONadogradnjiMP = infoPoruke;
                // Strings are immutable, so += builds a new string for PorukeONadogradnjiUG alone;
                // MPV and MP keep the text without the extra sentence.
                PodaciOTvrtci.PorukeONadogradnjiUG += "Također, možete ispisati novi cjenik (izbornik - cjenik) gdje su vam cijene prikazane u obje valute." + Environment.NewLine;

            }
        }

        /// <summary>
        /// Adds two label offsets and a currency-wording setting, an IZBRISANO flag on two order
        /// tables and the NARUDZBE_IZBRISANE table, then records version 2.6.4.1.
        /// </summary>
        public void izmjene2641()
        {
            unosPodatka("ISPIS_EUR_VALUTE_SLOVIMA", "false");
            // Both offsets for small labels start at -100.
            unosPodatka("X_OFFSET_NALJEPNICE_MALE", "-100");
            unosPodatka("Y_OFFSET_NALJEPNICE_MALE", "-100");

            //narudzbe
            string sql = "ALTER TABLE NARUDZBE_UGOSTITELJSTVO ADD IZBRISANO BIT DEFAULT 0";
            // The ALTER goes through ExecuteNonQueryBezPoruke, while the backfill that follows
            // uses ExecuteNonQuery with true.
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            // Old orders get IZBRISANO = 0 instead of NULL.
            sql = "UPDATE NARUDZBE_UGOSTITELJSTVO SET IZBRISANO = 0 WHERE IZBRISANO IS NULL";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE NARUDZBE_POSTAVKA_NORMATIVI ADD IZBRISANO BIT DEFAULT 0";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);
            sql = "UPDATE NARUDZBE_POSTAVKA_NORMATIVI SET IZBRISANO = 0 WHERE IZBRISANO IS NULL";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            // ID_STARE_NARUDZBE is the primary key, so each old order maps to at most one new
            // order and a second row for the same old ID is rejected; several old orders may still
            // point to the same new one.
            sql = "CREATE TABLE NARUDZBE_IZBRISANE (ID_STARE_NARUDZBE INTEGER NOT NULL PRIMARY KEY, ID_NOVE_NARUDZBE INTEGER NOT NULL )";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.4.1' WHERE NAZIV = 'VERZIJA'", true);


        }
     

        /// <summary>
        /// Sets BROJ_TABOVA_U_UGOSTITELJSTVU to "25" and records version 2.6.4.4.
        /// </summary>
        public void izmjene2644()
        {
            unosPodatka("BROJ_TABOVA_U_UGOSTITELJSTVU", "25");
           
            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.4.4' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Writes a conversion flag and two eRacun settings, sets the Croatian notices from a
        /// shared constant, adds SERVICE_MIDDLEMAN_NAME to RACUN_E_RACUN with a backfill, then
        /// records version 2.6.4.5.
        /// </summary>
        public void izmjene2645()
        {

            // This one goes through unosSkrivenog, while the two eRacun values below go through
            // unosPodatka.
            unosSkrivenog("EUR_KONVERZIJA_ZAVRSENA", "false");


            unosPodatka("eRacunSaljiRacunePutemEposlovanjeHr", "false");
            unosPodatka("eRacunEposlovanjeApiKey", "");

            if (PodaciOTvrtci.jezikHrvatski)
            {
                // Unlike izmjene2640, one text from Common.Constants.EurInfoPoruka goes to all
                // three fields with nothing appended.
                var infoMessage = Common.Constants.EurInfoPoruka;

                PodaciOTvrtci.PorukeONadogradnjiUG = infoMessage;
                PodaciOTvrtci.PorukeONadogradnjiMPV = infoMessage;
                PodaciOTvrtci.PorukeONadogradnjiMP = infoMessage;


            }

            string query = $"ALTER TABLE RACUN_E_RACUN ADD SERVICE_MIDDLEMAN_NAME VARCHAR (500) DEFAULT ''";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);

            // Interpolating the enum value gives its member name, so existing RACUN_E_RACUN rows
            // get 'Fina', while rows inserted later without a value get the column default ''.
            query = $"UPDATE RACUN_E_RACUN SET SERVICE_MIDDLEMAN_NAME= '{eRacun.eRacun.Posrednik.Fina.ToString()}' WHERE SERVICE_MIDDLEMAN_NAME IS NULL";
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.4.5' WHERE NAZIV = 'VERZIJA'", true);




        }
        
        /// <summary>
        /// Scans every base table and renames any column called SINHRONIZIRANO_SA_SERVEROM or
        /// SIHNRONIZIRANO_SA_SERVEROM to SYNC_WITH_SERVER. It then adds ID identity columns and
        /// SYNC_WITH_SERVER flags to further tables and records version 2.6.4.6.
        /// </summary>
        public void izmjene2646()
        {

            //popravka SYNC_WITH BAZA
            string sql = "SELECT  * FROM  INFORMATION_SCHEMA.TABLES WHERE  TABLE_TYPE = 'BASE TABLE'";
            // INFORMATION_SCHEMA.TABLES lists base tables from every schema, but the rename built
            // below always targets dbo.
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, sql, "TABLES");


            var syncWrongNameSerbian = "SINHRONIZIRANO_SA_SERVEROM";
            var syncWrongNameSloven = "SIHNRONIZIRANO_SA_SERVEROM";
            var syncCorrectName = "SYNC_WITH_SERVER";

            List<string> sqlList = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                // Single quotes are doubled because the name is placed inside SQL string literals;
                // a table named A'B becomes A''B.
                var tableName = dr["TABLE_NAME"].ToString().Replace("'", "''");
                //rename column ako se zove sinhronizirano sa serverom
                var renameColumnSerbian = $"EXEC sp_rename 'dbo.{tableName}.{syncWrongNameSerbian}', '{syncCorrectName}', 'COLUMN';";
                var renameColumnSloven = $"EXEC sp_rename 'dbo.{tableName}.{syncWrongNameSloven}', '{syncCorrectName}', 'COLUMN';";

                //provjera da ol zove
                var ifExistsRenameColumnSerbian = $"IF EXISTS (  " +
  $"SELECT *  " +
  $"FROM INFORMATION_SCHEMA.COLUMNS  " +
  $"WHERE table_name = '{tableName}' " +
  $"  AND column_name = '{syncWrongNameSerbian}') {renameColumnSerbian}"+
$"  ELSE"+
$"  SELECT 0 AS[Status];";

                var ifExistsRenameColumnSloven = $"IF EXISTS (  " +
$"SELECT *  " +
$"FROM INFORMATION_SCHEMA.COLUMNS  " +
$"WHERE table_name = '{tableName}' " +
$"  AND column_name = '{syncWrongNameSloven}') {renameColumnSloven}" +
$"  ELSE" +
$"  SELECT 0 AS[Status];";


               // Both batches are queued for every table, the ...Serbian one first.
               sqlList.Add(ifExistsRenameColumnSerbian);
               sqlList.Add(ifExistsRenameColumnSloven);
            }

            //novi stupci za sinhronizaciju
            sqlList.Add("ALTER TABLE SASTAVNICE ADD ID BIGINT IDENTITY");
            sqlList.Add("ALTER TABLE MENU_SASTAVNICE ADD ID BIGINT IDENTITY");
            sqlList.Add("ALTER TABLE  NORMATIVI_DODACI ADD SYNC_WITH_SERVER bit DEFAULT 0");
            // NARUDZBE_IZBRISANE is created by izmjene2641, so this ALTER needs that step to have
            // run first.
            sqlList.Add("ALTER TABLE  NARUDZBE_IZBRISANE ADD SYNC_WITH_SERVER bit DEFAULT 0");
            sqlList.Add("ALTER TABLE  VOZILA ADD SYNC_WITH_SERVER bit DEFAULT 0");
            sqlList.Add("ALTER TABLE  VRSTA_VOZILA ADD SYNC_WITH_SERVER bit DEFAULT 0");
            sqlList.Add("ALTER TABLE  TABOVI ADD SYNC_WITH_SERVER bit DEFAULT 0");
            sqlList.Add("ALTER TABLE  TABOVI_STOLOVI ADD SYNC_WITH_SERVER bit DEFAULT 0");
            sqlList.Add("ALTER TABLE  STOLOVI ADD SYNC_WITH_SERVER bit DEFAULT 0");
            sqlList.Add("ALTER TABLE  GUMB ADD SYNC_WITH_SERVER bit DEFAULT 0");
            sqlList.Add("ALTER TABLE  GUMB_MATERIJAL ADD SYNC_WITH_SERVER bit DEFAULT 0");
            sqlList.Add("ALTER TABLE  GUMB_STOLOVI ADD SYNC_WITH_SERVER bit DEFAULT 0");

            var upit = "";
            // Statements run one by one in list order, so every rename is sent before the new
            // columns are added; upit collects each sent statement followed by a newline.
            foreach (string query in sqlList)
            {
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);
                upit += query + Environment.NewLine;
            }

            upit = upit ?? "";

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.4.6' WHERE NAZIV = 'VERZIJA'", true);

        }

        /// <summary>
        /// Changes NAZIV in FIZICKA to NVARCHAR(250); SQL Server rejects the change if existing
        /// values would be cut. Then records version 2.6.4.7.
        /// </summary>
        public void izmjene2647()
        {
            var upit = @"ALTER TABLE FIZICKA ALTER COLUMN NAZIV NVARCHAR(250)";

            DataManager.ExecuteNonQuery(Konstante.connString, upit, true);

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.4.7' WHERE NAZIV = 'VERZIJA'", true);

        }

        /// <summary>
        /// Adds OSNOVICA_PDV_0 to PRETPOREZ, sets it to 0 in existing rows and records version
        /// 2.6.5.1.
        /// </summary>
        public void izmjene2651()
        {
            // The ALTER must come before the UPDATE in the array, since the UPDATE names the new
            // column.
            var upit = new[]{ @"ALTER TABLE PRETPOREZ ADD OSNOVICA_PDV_0 FLOAT DEFAULT 0",@"UPDATE PRETPOREZ SET OSNOVICA_PDV_0 = 0 WHERE OSNOVICA_PDV_0 IS NULL" };

            DataManager.ExecuteNonQuery(Konstante.connString, upit, true);

            int da = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.5.1' WHERE NAZIV = 'VERZIJA'", true);

        }
    }
}
