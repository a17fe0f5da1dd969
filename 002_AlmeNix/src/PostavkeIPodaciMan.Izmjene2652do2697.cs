using System;
using System.Security;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using System.ServiceModel;
using System.ServiceModel.Channels;

using System.Xml.Serialization;
using AlmeNix.Properties;
using FiskalizacijaSI;

using System.Management;

using log4net;

namespace AlmeNix
{
    public partial class PostavkeIPodaciMan
    {
        /// <summary>
        /// Adds the POVRATNA and ZADUZENJE columns to CJENIK_IZMJENE_POSTAVKE and sets existing
        /// rows to 0.
        /// </summary>
        public void izmjene2652()
        {
            // Each UPDATE comes after its ALTER because it names a column that exists only once
            // the ALTER has run; the DEFAULT alone leaves old rows NULL.
            string[] drugiString = new[]{
                   "ALTER TABLE CJENIK_IZMJENE_POSTAVKE ADD POVRATNA BIT DEFAULT 0",
                   "UPDATE CJENIK_IZMJENE_POSTAVKE SET POVRATNA = 0 WHERE POVRATNA IS NULL" ,
                     "ALTER TABLE CJENIK_IZMJENE_POSTAVKE ADD ZADUZENJE FLOAT DEFAULT 0",
                     "UPDATE CJENIK_IZMJENE_POSTAVKE SET ZADUZENJE = 0 WHERE ZADUZENJE IS NULL"
            };

            DataManager.ExecuteNonQuery(Konstante.connString, drugiString, true);



            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.5.2' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Only stores the default "false" for PRIKAZ_MANJEG_FORMA_ZA_UNOS_STRANKE; izmjene2697
        /// later writes "true" under the same name.
        /// </summary>
        public void izmjene2653()
        {
            unosPodatka("PRIKAZ_MANJEG_FORMA_ZA_UNOS_STRANKE", "false");


            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.5.3' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Creates the STOLICE table with no primary key; izmjene2658 sends the same CREATE again
        /// and then adds the key.
        /// </summary>
        public void izmjene2655()
        {
            string stoloviStoliceSql = " CREATE TABLE [STOLICE]( " +
                " [ID] [int] NOT NULL, " +
                " [ID_STOL][int] NOT NULL, " +
                " [POZICIJA] [int] NULL, " +
                " [NAZIV] [nvarchar] (50) NULL, " +
                " [SIFRA1] [nvarchar] (20) NULL, " +
                " [SIFRA2] [nvarchar] (20) NULL, " +
                " [SYNC_WITH_SERVER] [bit] NULL DEFAULT 0 )";

            // Runs through ExecuteNonQueryBezPoruke, not the ExecuteNonQuery overload with the
            // true flag that most other steps use.
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, stoloviStoliceSql);

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.5.5' WHERE NAZIV = 'VERZIJA'", true);

        }


        /// <summary>
        /// Sets up seats per table: the STOLICE table with a composite key, a STOLICA column on
        /// three order/receipt/offer item tables, and a seat-count setting.
        /// </summary>
        public void izmjene2658()
        {
            // Same CREATE text as in izmjene2655, sent again before the key is added.
            string stoloviStoliceSql = " CREATE TABLE [STOLICE]( " +
                " [ID] [int] NOT NULL, " +
                " [ID_STOL][int] NOT NULL, " +
                " [POZICIJA] [int] NULL, " +
                " [NAZIV] [nvarchar] (50) NULL, " +
                " [SIFRA1] [nvarchar] (20) NULL, " +
                " [SIFRA2] [nvarchar] (20) NULL, " +
                " [SYNC_WITH_SERVER] [bit] NULL DEFAULT 0 )";

            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, stoloviStoliceSql);

            // The primary key on (ID, ID_STOL) means a seat ID only has to be unique within one
            // table. New STOLICA columns default to -1. Only NARUDZBE_POSTAVKA_NORMATIVI gets the
            // NULL-to -1 backfill here.
            string[] sqlIzmjene = new[]{
                 "ALTER TABLE STOLICE ADD CONSTRAINT PK_STOLICE PRIMARY KEY (ID,ID_STOL)",
                 "ALTER TABLE NARUDZBE_POSTAVKA_NORMATIVI ADD STOLICA INT DEFAULT -1",
                 "ALTER TABLE RACUN_POSTAVKA_NORMATIVI ADD STOLICA INT DEFAULT -1",
                 "ALTER TABLE PONUDA_POSTAVKE_NORMATIVI ADD STOLICA INT DEFAULT -1",
                 "UPDATE  NARUDZBE_POSTAVKA_NORMATIVI SET STOLICA  = -1 WHERE STOLICA IS NULL"
                   
            };

            // Each statement is sent in its own call, not as one array as in izmjene2652.
            foreach (var item in sqlIzmjene)
            {
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, item);
            }


            // Stored as the string "0", like the other numeric settings in this file.
            unosPodatka("BROJ_STOLICA_NA_TABU_DODACI", "0");


            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.5.8' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds a single setting with the default "false", then bumps the version.
        /// </summary>
        public void izmjene2659()
        {
            unosPodatka("PITAJ_ZA_STOLICU_KOD_DODAVANJA_NA_STOL", "false");


            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.5.9' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Widens RAZNI_PODACI.NAZIV to NVARCHAR(100) NOT NULL and re-keys the table on it. Adds
        /// the OPP and ONU columns to NARUDZBE_UGOSTITELJSTVO. Stores three empty printing filters.
        /// </summary>
        public void izmjene2661()
        {

            // The first statement finds the current primary-key constraint by type 'PK' and parent
            // table in sysobjects, puts its name into the DROP text and runs it with EXEC. SQL
            // Server will not alter a column that a primary key uses, so the drop must come before
            // the ALTER COLUMN, and PK_RAZNI_PODACI is added back afterwards.
            string[] drugiString = new[]{
                   " DECLARE @SQL VARCHAR(4000) "  +
                   " SET @SQL = 'ALTER TABLE dbo.RAZNI_PODACI DROP CONSTRAINT |ConstraintName|'" +
                    " SET @SQL = REPLACE(@SQL, '|ConstraintName|', ( SELECT name" +
                    " FROM sysobjects WHERE xtype = 'PK' AND parent_obj = OBJECT_ID('RAZNI_PODACI'))) "  +
                   " EXEC(@SQL)",
                   " ALTER TABLE RAZNI_PODACI ALTER COLUMN NAZIV NVARCHAR (100) NOT NULL"  ,
                     " ALTER TABLE RAZNI_PODACI ADD CONSTRAINT PK_RAZNI_PODACI PRIMARY KEY (NAZIV)" ,
                     "ALTER TABLE NARUDZBE_UGOSTITELJSTVO ADD OPP VARCHAR (16) DEFAULT ''",
                     "ALTER TABLE NARUDZBE_UGOSTITELJSTVO ADD ONU INT DEFAULT -1",
                     "UPDATE NARUDZBE_UGOSTITELJSTVO SET OPP = '' WHERE OPP IS NULL",
                     "UPDATE NARUDZBE_UGOSTITELJSTVO SET ONU = -1 WHERE ONU IS NULL"
            };

            // The order in the array carries the drop, alter and re-add sequence, then the new
            // columns with their backfills ('' for OPP, -1 for ONU).
            DataManager.ExecuteNonQuery(Konstante.connString, drugiString, true);


            // These three settings start empty.
            unosPodatka("NARUDZBE_ISPIS_SAMO_SA_OVIH_NAPLATNIH_UREDJAJA", "");
            unosPodatka("NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA", "");
            unosPodatka("NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA_NAZIV_PISACA", "");

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.6.1' WHERE NAZIV = 'VERZIJA'", true);

        }

        /// <summary>
        /// Writes the default only when the setting is missing or empty, so a value already chosen
        /// is kept.
        /// </summary>
        public void izmjene2662()
        {
            string pom = procitajPodatak("DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA_SAMO_ZA_SEBE");

            // String.IsNullOrEmpty covers both a missing row and a stored empty string.
            if (String.IsNullOrEmpty(pom))
            {   
                unosPodatka("DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA_SAMO_ZA_SEBE", "false");        

            }

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.6.2' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds one setting with the default "false".
        /// </summary>
        public void izmjene2663()
        {
            unosPodatka("NARUDZBE_ISPIS_SVIH_STAVKI_NA_SVE_PISACE_BEZ_ODVAJANJA", "false");
            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.6.3' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds NARUDZBENICA_OZNAKA to RACUN and RACUN_UGOSTITELJSTVO and fills it on RACUN from
        /// KOMENTAR.
        /// </summary>
        public void izmjene2664()
        {
            //dodaj polje NARUDZBENICA_OZNAKA u RACU i kopiraj podatak iz KOMENTAR

            string sql = "ALTER TABLE RACUN ADD NARUDZBENICA_OZNAKA NVARCHAR (50)";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD NARUDZBENICA_OZNAKA NVARCHAR (50)";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            // Runs after the ALTER on RACUN. It copies KOMENTAR only where KOMENTAR is not NULL,
            // and it only touches RACUN; RACUN_UGOSTITELJSTVO rows keep NULL in the new column.
            sql = "UPDATE RACUN SET NARUDZBENICA_OZNAKA = KOMENTAR WHERE KOMENTAR IS NOT NULL";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.6.4' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds tip fields to both receipt tables: amount, payment method, response text, a bit
        /// flag and a fiscalisation timestamp. Each ALTER is sent for RACUN and then for
        /// RACUN_UGOSTITELJSTVO.
        /// </summary>
        public void izmjene2665()
        {
            // The FLOAT column has DEFAULT 0 but old rows stay NULL here; izmjene2667 fills those
            // NULLs.
            string sql = "ALTER TABLE RACUN ADD IZNOS_NAPOJNICE FLOAT DEFAULT 0";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD IZNOS_NAPOJNICE FLOAT DEFAULT 0";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN ADD NACIN_PLACANJA_NAPOJNICE VARCHAR (10) DEFAULT ''";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD NACIN_PLACANJA_NAPOJNICE VARCHAR (10) DEFAULT ''";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN ADD NAPOJNICA_ODGOVOR VARCHAR (10) DEFAULT ''";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD NAPOJNICA_ODGOVOR VARCHAR (10) DEFAULT ''";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN ADD ONDR_NAPOJNICE BIT  DEFAULT 0";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD ONDR_NAPOJNICE  BIT  DEFAULT 0";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN ADD DATUM_VRIJEME_FISK_NAPOJNICE DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD DATUM_VRIJEME_FISK_NAPOJNICE DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            // Stored as "true", so tip entry defaults to a percentage unless the setting is
            // changed.
            unosPodatka("NAPOJNICA_DEFAULT_UNOS_U_POSTOTKU", "true");

            // The notice is set only when fiscalisation is on and the language is Croatian.
            // Otherwise the notice fields are left as they are.
            if (PodaciOTvrtci.FISKALIZACIJA && PodaciOTvrtci.jezikHrvatski)
            {
                String porukaZaNadogradnju = "Od 1.1.2024. u sustavu fiskalizacije omogućen je neoporezivi iznos napojnice." + Environment.NewLine +
                    "Napojnicu dodajete prije nego što završite račun preko gumba Dodatno - Unos napojnice. " + Environment.NewLine +
                    "Možete upisati iznos napojnice ili postotak računa. Za ostale informacije kontaktirajte vaše knjigovodstvo jer će se napojnice bilježiti kroz JOPPD obrazac.";

                // The same text goes into all three notice fields: UG, MP and MPV.
                PodaciOTvrtci.PorukeONadogradnjiUG = porukaZaNadogradnju;
                PodaciOTvrtci.PorukeONadogradnjiMP = porukaZaNadogradnju;
                PodaciOTvrtci.PorukeONadogradnjiMPV = porukaZaNadogradnju;
            }

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.6.5' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Backfills the NULL IZNOS_NAPOJNICE values left by izmjene2665 on both receipt tables.
        /// Rows that already hold an amount are not touched.
        /// </summary>
        public void izmjene2667()
        {
            String sql1 = "UPDATE RACUN SET IZNOS_NAPOJNICE = 0 WHERE IZNOS_NAPOJNICE IS NULL";
            String sql2 = "UPDATE RACUN_UGOSTITELJSTVO SET IZNOS_NAPOJNICE = 0 WHERE IZNOS_NAPOJNICE IS NULL";

            DataManager.ExecuteNonQuery(Konstante.connString, sql1, true);
            DataManager.ExecuteNonQuery(Konstante.connString, sql2, true);

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.6.7' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Inserts the setting only when podatakJeVecUBazi reports it missing. The value written is
        /// the setting's own name.
        /// </summary>
        public void izmjene2670()
        {
            if (!podatakJeVecUBazi("ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_NARUDZBE"))
            {
                unosPodatka("ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_NARUDZBE", "ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_NARUDZBE");
            }

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.0' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds the ISPISAN flag to RACUN_UGOSTITELJSTVO, fills empty delivery end dates and
        /// creates the PORUKE_ZA_ISPIS_NA_POS table.
        /// </summary>
        public void izmjene2671()
        {
            String sql;

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD ISPISAN BIT DEFAULT 1";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            // Also matches ISPISAN = 0, so after this step every existing row holds 1, whatever it
            // held before.
            sql = "UPDATE RACUN_UGOSTITELJSTVO SET ISPISAN = 1 WHERE ISPISAN IS NULL OR ISPISAN = 0";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            // Rows without DATUM_ISPORUKE_DO take DATUM_ISPORUKE. For example, a row with only a
            // start date ends up with the same start and end.
            sql = "UPDATE RACUN_UGOSTITELJSTVO SET DATUM_ISPORUKE_DO = DATUM_ISPORUKE WHERE DATUM_ISPORUKE_DO IS NULL";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            // The ID is an IDENTITY key, so inserts leave it out. PRINTER and PORUKA are NOT NULL,
            // SLIKA holds optional binary data, and ISPISANA defaults to 0.
            sql = " CREATE TABLE PORUKE_ZA_ISPIS_NA_POS ( " +
                                        " [ID] [int]   IDENTITY(1,1) PRIMARY KEY, " +
                                        " [PRINTER][VARCHAR] (50) NOT NULL, " +
                                        " [PRINTER_BROJ][INT] NULL, " +
                                        " [ZAPOSLENI_ID] [int] NULL, " +
                                         " [PORUKA] [varchar] (250) NOT NULL, " +
                                        " [SLIKA]  VARBINARY(MAX)  NULL, " +
                                        " [ISPISANA] [bit] NULL DEFAULT 0 )";

            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sql);


            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.1' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds the nullable PRINTER and PRINTER_BROJ columns to RACUN_UGOSTITELJSTVO and a
        /// shift-editing setting set to "false".
        /// </summary>
        public void izmjene2672()
        {
            String sql;

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD PRINTER VARCHAR (50) DEFAULT NULL";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            sql = "ALTER TABLE RACUN_UGOSTITELJSTVO ADD  PRINTER_BROJ INT NULL";
            DataManager.ExecuteNonQuery(Konstante.connString, sql, true);

            unosPodatka("VISE_KONOBARA_U_SMJENI_DOZVOLI_IZMJENU", "false");           

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.2' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Stores four automatic report settings: two flags set to "false" and an e-mail and a date
        /// left empty.
        /// </summary>
        public void izmjene2673()
        {
            unosPodatka("IZVJESTAJ_AUTOMATSKO_SLANJE", "false");
            unosPodatka("IZVJESTAJ_AUTOMATSKO_SLANJE_MJESECNO", "false");
            unosPodatka("IZVJESTAJ_AUTOMATSKO_SLANJE_EMAIL", "");
            unosPodatka("IZVJESTAJ_AUTOMATSKO_SLANJE_DATUM", "");

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.3' WHERE NAZIV = 'VERZIJA'", true);

        }

        /// <summary>
        /// Adds an auto-numbered BIGINT ID as primary key to NORMATIVI_DODACI_POSTAVKE_NARUDZBE.
        /// Adding an IDENTITY column also numbers the rows already in the table.
        /// </summary>
        public void izmjene2674()
        {
            String s = "alter table NORMATIVI_DODACI_POSTAVKE_NARUDZBE add ID BIGINT IDENTITY(1,1) PRIMARY KEY";
            DataManager.ExecuteNonQuery(Konstante.connString, s, true);

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.4' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Runs no schema SQL. It only records on this instance that an update is pending and which
        /// step asked for it, then bumps the version. Nothing in this file reads the two values.
        /// </summary>
        public void izmjene2675()
        {
            updateNakonCitanjaPostavki = true;
            izmjeneBroj = "2675";

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.5' WHERE NAZIV = 'VERZIJA'", true);


        }

        /// <summary>
        /// Copies-per-print is set to "1" only when the setting is missing or empty. The other two
        /// settings are written without a check.
        /// </summary>
        public void izmjene2676()
        {
            if (String.IsNullOrEmpty(procitajPodatak("NARUDZBE_BROJ_KOPIJA_ISPISA_NARUDZBE")))
            {
                unosPodatka("NARUDZBE_BROJ_KOPIJA_ISPISA_NARUDZBE", "1");
            }

            unosPodatka("NARUDZBE_OZNACI_PROMIJENJENE_IZBRISANE", "true");
            unosPodatka("NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0", "");

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.6' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Builds five INSERTs for TABOVI_STOLOVI with empty captions.
        /// </summary>
        public void izmjene2678()
        {
            String[] izmjene = new String[5];
            // The loop runs i from 6 to izmjene.Length * 2 = 10 inclusive, which is five passes.
            // Index i - 6 fills slots 0 to 4 with tabPage6 to tabPage10. If the array size
            // changes, the upper bound changes with it, and only a size of 5 fills the array
            // exactly.
            for(int i = 0 + 6; i <= izmjene.Length * 2; i++)
            {
                izmjene[i - 6] = String.Format("INSERT INTO TABOVI_STOLOVI (TAB_NAME, NATPIS) VALUES ('tabPage{0}', '')", i);
            }

            DataManager.ExecuteNonQuery(Konstante.connString, izmjene, true);

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.8' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Only changes notice text, plus the version bump.
        /// </summary>
        public void izmjene2679()
        {
            // The notice is set only with fiscalisation on, Croatian language, and at least one
            // MATERIJALI row with PovratnaNaknada = 1. The COUNT query runs only when the first
            // two conditions hold.
            if (PodaciOTvrtci.FISKALIZACIJA && PodaciOTvrtci.jezikHrvatski && DataManager.SelectInt("SELECT COUNT(*) FROM MATERIJALI WHERE PovratnaNaknada=1") > 0)
            {
                String porukaZaNadogradnju = "Od 1.1.2025. mijenja se iznos povratne naknade sa 0,07 EUR na 0,10 EUR." + Environment.NewLine;

                // Outside hospitality mode, a second sentence is appended to the notice.
                if (!PodaciOTvrtci.ugostiteljstvo)
                {
                    porukaZaNadogradnju += "Aplikacija AlmeNix će vas pri prvom pokretanju u 2025. godini pitati želite li korigirati cijene na način da maloprodajne cijene sa PDV-om ostanu iste. Ukoliko izaberete DA, MPC cijene će ostati iste, ukoliko izaberete NE, cijene će se uvećati za 0,03 EUR-a (razlika povratne naknade).";
                }

                // All three notice fields get the same text.
                PodaciOTvrtci.PorukeONadogradnjiUG = porukaZaNadogradnju;
                PodaciOTvrtci.PorukeONadogradnjiMP = porukaZaNadogradnju;
                PodaciOTvrtci.PorukeONadogradnjiMPV = porukaZaNadogradnju;
            }

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.7.9' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds RAZINA_PRISTUPA to KORISNICI from UserLevelEnum values and turns on three manager
        /// permissions.
        /// </summary>
        public void izmjene2680()
        {
            // The enum values are cast to int and joined into the SQL text. The DEFAULT covers new
            // users; the two UPDATEs set existing users from GAZDA. A row with GAZDA NULL matches
            // neither and keeps NULL.
            string s1 = "alter table KORISNICI add RAZINA_PRISTUPA INT DEFAULT " + (int)UserLevelEnum.Default;
            string s2 = "UPDATE KORISNICI SET RAZINA_PRISTUPA = " + (int)UserLevelEnum.Admin + " WHERE GAZDA = 1"; // sa gazda na razinu 10
            string s3 = "UPDATE KORISNICI SET RAZINA_PRISTUPA = " + (int)UserLevelEnum.Default + " WHERE GAZDA = 0"; // za ostale na 0
            DataManager.ExecuteNonQuery(Konstante.connString, new[] { s1, s2, s3 }, true);

            unosPodatka("DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA", "true");
            unosPodatka("DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA_PO_NORMATIVIMA", "true");
            unosPodatka("DOZVOLI_VODITELJU_PREGLED_RACUNA_ZA_TEKUCI_DAN", "true");

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.8.0' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Marks every existing NORMATIVI and DOBAVLJACI row as active. Creates NORMATIVI_OPCIJE,
        /// which pairs a lead item ID with an option item ID and declares no key.
        /// </summary>
        public void izmjene2683()
        {
            string[] s1 = new[]
            {
                "alter table NORMATIVI add AKTIVNI BIT DEFAULT 1",
                "UPDATE NORMATIVI SET AKTIVNI = 1",
                "alter table DOBAVLJACI add AKTIVNI BIT DEFAULT 1",
                "UPDATE DOBAVLJACI SET AKTIVNI = 1",
                "CREATE TABLE NORMATIVI_OPCIJE  (NORMATIV_ID_VODECI INT NOT NULL, NORMATIV_ID_OPCIJA INT NOT NULL)"
            };

            DataManager.ExecuteNonQuery(Konstante.connString, s1, true);

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.8.3' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Adds the SIDRENA_CIJENA flag to MATERIJALI, cleared on every row, and sets a retail
        /// notice when the language is Croatian.
        /// </summary>
        public void izmjene2684()
        {
            string[] s1 = new[]
            {
                "alter table MATERIJALI add SIDRENA_CIJENA BIT DEFAULT 0",
                "UPDATE MATERIJALI SET SIDRENA_CIJENA = 0"
            };

            DataManager.ExecuteNonQuery(Konstante.connString, s1, true);

            if (PodaciOTvrtci.jezikHrvatski)
            {
                // Only the MP field is set directly; the UG notice is left as it is.
                PodaciOTvrtci.PorukeONadogradnjiMP = "Prema novom zakonu o obaveznom prikazu sidrenih cijena, na ispis naljepnica i kartona sa cijenama dodana je potrebna sidrena cijena na 02.05.2025." + Environment.NewLine +
                    "Za ispis iste označite artikal (stavite kvačicu) u šifraniku sa oznakom 'sidrena cijena' za one artikle za koje je nužno ispisivati sidrenu cijenu (posavjetujte se sa knjigovodstvom).";

                // MPV gets the same text only when neither maliRacuni nor maliRacuni2 is set.
                if (!PodaciOTvrtci.maliRacuni && !PodaciOTvrtci.maliRacuni2)
                    PodaciOTvrtci.PorukeONadogradnjiMPV = PodaciOTvrtci.PorukeONadogradnjiMP;
            }

            string s_zadnji = "update PROGRAM set PODATAK = '2.6.8.4' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, s_zadnji, true);
        }

        /// <summary>
        /// Stores a .NET custom numeric format: the comma adds group separators and ".##" shows at
        /// most two decimals. With this pattern 1234.5 formats as 1,234.5 in an invariant culture.
        /// </summary>
        public void izmjene2685()
        {
            unosPodatka("FORMAT_CIJENE", "#,###.##");

            string s_zadnji = "update PROGRAM set PODATAK = '2.6.8.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, s_zadnji, true);
        }

        /// <summary>
        /// Adds OPCIJE_KAO_DODACI to NORMATIVI, cleared on every row. Adds IDS_NORMATIVA to
        /// NORMATIVI_DODACI with 'All' as default and backfill.
        /// </summary>
        public void izmjene2687()
        {
            string[] s1 = new[]
            {
                "alter table NORMATIVI add OPCIJE_KAO_DODACI BIT DEFAULT 0",
                "UPDATE NORMATIVI SET OPCIJE_KAO_DODACI = 0",
                "ALTER TABLE NORMATIVI_DODACI ADD IDS_NORMATIVA VARCHAR (250) DEFAULT 'All'",
                "UPDATE NORMATIVI_DODACI SET IDS_NORMATIVA = 'All' WHERE IDS_NORMATIVA IS NULL"
            };

            DataManager.ExecuteNonQuery(Konstante.connString, s1, true);

            string s_zadnji = "update PROGRAM set PODATAK = '2.6.8.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, s_zadnji, true);
        }

        /// <summary>
        /// Stores empty contact-person names and empty e-invoicing credentials, and sets a notice
        /// when the language is Croatian.
        /// </summary>
        public void izmjene2689()
        {
            unosPodatka("KontaktOsobaPrezime", "");
            unosPodatka("KontaktOsobaIme", "");

            unosPodatka("eRacunEposlovanjeUsername", "");
            unosPodatka("eRacunEposlovanjePassword", "");

            if (PodaciOTvrtci.jezikHrvatski)
            {
                // The chained assignment puts the same text into both UG and MP.
                PodaciOTvrtci.PorukeONadogradnjiUG = PodaciOTvrtci.PorukeONadogradnjiMP =
                    "Prema novom zakonu o Fiskalizaciji 2.0 od 01.01.2026. doći će do većih promijena. Za maloprodajne račune plaćene gotovinom ili karticom sve ostaje isto uz razliku što PU kod R1/2 računa bilježi i OIB stranke. " + Environment.NewLine +
                    "Za virmanske/transakcijske račune mijenja se puno toga, pa će tako svi vaši artikli i usluge morati biti povezani sa određenim klasifikacijskim brojem, a računi, kako izlazni kao i vaši ulazni slati će se i na PU." + Environment.NewLine +
                    "Naš sustav je trenutno u nadogradnji pa ćete negdje u listopadu imati spremno riješenje za slanje i primanje e-računa." + Environment.NewLine +
                    "Također, naš će sustav čuvati te račune u digitalnoj arhivi (koja je obavezna), a slanje i primanje računa odvija se putem posrednika, te će se naplaćivati u ovisnosti od samog posrednika." + Environment.NewLine + Environment.NewLine +
                    "Pokušati ćemo tu biti što konkurentiji uz zadržavanje kvalitete." + Environment.NewLine +
                    "Više o tome u narednom razdbolju.";

                // MPV copies MP under the same maliRacuni and maliRacuni2 check as izmjene2684.
                if (!PodaciOTvrtci.maliRacuni && !PodaciOTvrtci.maliRacuni2)
                    PodaciOTvrtci.PorukeONadogradnjiMPV = PodaciOTvrtci.PorukeONadogradnjiMP;
            }


            string s_zadnji = "update PROGRAM set PODATAK = '2.6.8.9' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, s_zadnji, true);
        }

        /// <summary>
        /// Adds an empty KPD_SIFRA code column to MATERIJALI, RADOVI and NORMATIVI, then runs the
        /// KPD script held in eRacunB2G.KpdSqlInsert.kpdString.
        /// </summary>
        public void izmjene2690()
        {
            string[] s1 = new[]
            {
                "alter table MATERIJALI add KPD_SIFRA VARCHAR (10)   DEFAULT ''",
                "UPDATE MATERIJALI SET KPD_SIFRA = '' WHERE KPD_SIFRA IS NULL",

                "alter table RADOVI add KPD_SIFRA VARCHAR  (10)   DEFAULT ''",
                "UPDATE RADOVI SET KPD_SIFRA = '' WHERE KPD_SIFRA IS NULL",

                "alter table NORMATIVI add KPD_SIFRA VARCHAR  (10)   DEFAULT ''",
                "UPDATE NORMATIVI SET KPD_SIFRA = '' WHERE KPD_SIFRA IS NULL",

            };

            DataManager.ExecuteNonQuery(Konstante.connString, s1, true);

            // Runs after the column changes; izmjene2695 sends the same script again.
            DataManager.ExecuteNonQuery(Konstante.connString, eRacunB2G.KpdSqlInsert.kpdString, true);

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.9.0' WHERE NAZIV = 'VERZIJA'", true);
        }
        /// <summary>
        /// Changes nothing but the version row.
        /// </summary>
        public void izmjene2692()
        {

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.9.2' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Creates the e-invoice tables (documents, status history, reporting requests, stored
        /// XML/PDF) and a status lookup table filled from eInvoice_Status.
        /// </summary>
        public void izmjene2694()
        {

            // No foreign keys are declared. Rows are linked only by matching values:
            // statusHistoryId and eReportingRequestsId point to the two child tables, and id
            // matches the id column of E_INVOICE_DOCUMENTS_BLOBS. Every table uses id_internal as
            // its own identity key.
            string s1 = "CREATE TABLE E_INVOICE_DOCUMENTS (" +
                "id_internal  INT IDENTITY(1, 1) PRIMARY KEY," +
                "id BIGINT NOT NULL," +
                "insertedOn DATETIME NULL," +
                "modifiedOn DATETIME NULL," +
                "documentId varchar (36)," +
                "documentType varchar (36)," +
                "issuedOn DATETIME NULL," +
                "amount FLOAT, " +
                "currency varchar (10)," +
                "supplierPartyName nvarchar (150)," +
                "supplierPartyVATId varchar (36)," +
                "supplierPartyBusinessUnit varchar (36)," +
                "supplierPartyGLN varchar (36)," +
                "customerPartyName nvarchar (150)," +
                "customerPartyVATId varchar (36)," +
                "customerPartyBusinessUnit varchar (36)," +
                "customerPartyGLN varchar (36)," +
                "status int," +
                "statusHistoryId varchar (36)," +
                "eReportingRequestsId varchar (36)," +
                "POS_ALMENIX_DOCUMENT_ID BIGINT, " +
                "POSREDNIK INT, " +
                "DIRECTION bit " +
                ")";

            string s2 = "CREATE TABLE E_INVOICE_DOCUMENTS_STATUS_HISTORY (" +
                "id_internal  INT  IDENTITY(1, 1) PRIMARY KEY," +
                "statusHistoryId varchar(36)," +
                "createdOn datetime," +
                "status INT," +
                "statusText varchar (250)," +
                "partialPaymentAmount Float," +
                "note varchar (36))";

            string s3 = "CREATE TABLE E_INVOICE_DOCUMENTS_REPORTING_REQUESTS (" +
                "id_internal  INT IDENTITY(1, 1) PRIMARY KEY," +
                "eReportingRequestsId varchar(36)," +
                "type int, " +
                "description nvarchar (100)," +
                "createdOn datetime," +
                "success bit," +
                "errorCode varchar (36)," +
                "errorDescription nvarchar (250)," +
                "completedOn datetime," +
                "referenceId varchar (36)," +
                "paymentDate datetime," +
                "paidAmount float," +
                "paymentType INT," +
                "rejectionDate datetime," +
                "rejectionType INT," +
                "rejectionReason nvarchar (250))";

            string s4 = "CREATE TABLE E_INVOICE_DOCUMENTS_BLOBS (" +
                "id_internal  INT IDENTITY(1, 1) PRIMARY KEY," +
                "id BIGINT NOT NULL," +
                "DOCUMENT_XML VARBINARY(MAX), " +
                "DOCUMENT_PDF VARBINARY(MAX))";


            // The CREATE must stay first in this array, because the INSERTs after it need the
            // table. Each value is the eInvoice_Status member cast to int. The name argument
            // already carries its SQL quotes, so String.Format places it as a string literal.
            string[] s5 = new[]
            {
                "CREATE TABLE E_INVOICE_STATUS_ENUM (value  INT  PRIMARY KEY, name nvarchar (250))",               
                
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.Zaprimljen, "'Na čekanju (zaprimljeno u ePoslovanje, čeka validaciju)'"),
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.NaSlanju,  "'Na slanju (dokument je zaprimljen u ePoslovanje, potpisan i čeka slanje prema informatičkom posredniku primatelja)'"),
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.Poslan, "'Poslan (dokument je uspješno poslan prema informatičkom posredniku primatelja)'"),
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.Isporucen,  "'Isporučen (dokument je uspješno isporučen kupcu)'"),
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.Odobren,  "'Odobren (dokument je odobren od strane kupca)'"),
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.Odbijen,  "'Odbijen (dokument je odbijen od strane kupca)'"),
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.PlacenUPotpunosti,  "'Plaćen u potpunosti (dokument je u potpunosti plaćen)'"),
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.PlacenParcijalno,  "'Parcijalno plaćen(dokument je djelomično plaćen)'"),
                String.Format("INSERT INTO E_INVOICE_STATUS_ENUM (value, name) values ({0}, {1})", (int)eInvoice_Status.NeuspjesnaIsporuka,  "'Neuspješna isporuka (neuspješno slanje dokumenta prema informatičkom posredniku primatelja)'"),

            };




            // The four CREATE statements are sent one at a time, before the lookup table batch.
            DataManager.ExecuteNonQuery(Konstante.connString, s1, true);
            DataManager.ExecuteNonQuery(Konstante.connString, s2, true);
            DataManager.ExecuteNonQuery(Konstante.connString, s3, true);
            DataManager.ExecuteNonQuery(Konstante.connString, s4, true);

            DataManager.ExecuteNonQuery(Konstante.connString, s5, true);

            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.9.4' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Renames KPD_SIFRARNIK.NAZIV_HR_EN to NAZIV_EN and reloads the KPD script.
        /// </summary>
        public void izmjene2695()
        {
            // The nested IF EXISTS checks make the rename run only when the table exists and still
            // has the old column name. If the table or column is missing, nothing happens, so a
            // second run makes no change.
            string s1 = " IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[KPD_SIFRARNIK]') AND type in (N'U')) " +
                " IF EXISTS(SELECT 1 FROM sys.columns WHERE  Name = N'NAZIV_HR_EN' and object_id = OBJECT_ID(N'[dbo].[KPD_SIFRARNIK]'))   " +
                " EXEC sp_rename 'KPD_SIFRARNIK.NAZIV_HR_EN', 'NAZIV_EN', 'COLUMN'";
            DataManager.ExecuteNonQuery(Konstante.connString, s1, true);
            // The script is sent after the rename step.
            DataManager.ExecuteNonQuery(Konstante.connString, eRacunB2G.KpdSqlInsert.kpdString, true);
      
            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.9.5' WHERE NAZIV = 'VERZIJA'", true);
        }

        /// <summary>
        /// Turns on the smaller client-entry form both in memory and in the stored setting. Adds a
        /// B2B flag set on every FIZICKA row. Stores a hidden setting through unosSkrivenog.
        /// </summary>
        public void izmjene2697()
        {
            // The PodaciOTvrtci field is set as well, so the current session uses the new value
            // without reading the setting again.
            PodaciOTvrtci.PRIKAZ_MANJEG_FORMA_ZA_UNOS_STRANKE = true;
            unosPodatka("PRIKAZ_MANJEG_FORMA_ZA_UNOS_STRANKE", "true");

            string s1 = "alter table FIZICKA add B2B BIT DEFAULT 1";
            // No WHERE clause, so every existing row gets B2B = 1, matching the DEFAULT for new
            // rows.
            string s2 = "update FIZICKA set B2B=1 ";
            DataManager.ExecuteNonQuery(Konstante.connString, new[] { s1,s2 }, true);
            unosSkrivenog("PONUDE_OTPREMNICE_OMOGUCENE", "true");
            int count = DataManager.ExecuteNonQuery(Konstante.connString, "update PROGRAM set PODATAK = '2.6.9.7' WHERE NAZIV = 'VERZIJA'", true);
        }


    }

}
