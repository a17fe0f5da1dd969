/*
 * Seeds default records into a fresh database and loads stored settings into static fields of
 * PodaciOTvrtci. The admin-user and sample-supplier inserts go through ZaposleniManager and
 * DataManager. The three public readers query MEMO_FIELDS, PROGRAM and POSLOVNI_PROSTOR and copy
 * the values they find into PodaciOTvrtci, so code that reads those fields sees whatever they held
 * before until the readers have run. The readers handle failure differently: the note reader
 * ignores errors silently, the settings reader shows a warning and stops at the failing row, and
 * the business-premises reader has no catch of its own.
 */
using AlmeNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AlmeNix
{
    public partial class PostavkeIPodaciMan
    {
        

        /// <summary>
        /// Creates an administrator employee with the fixed Id 100005 and login "admin" if none
        /// exists yet. The password is random, so the message box at the end is where the user
        /// first sees it.
        /// </summary>
        private void unosAdminKorisnikaCalrarioModa()
        {
            ZaposleniManager zm = new ZaposleniManager();
            Zaposleni z = new Zaposleni();

            z.aktivni = true;
            z.Ime = "Admin";
            z.korisnickaLozinka = generirajLozinkuAdmina();
            z.korisnickoIme = "admin";
            z.korisnikGazda = true;
            z.Id = 100005;

            // The inserts run only when looking up Id 100005 returns an employee with a different
            // Id. A second run therefore keeps the existing admin and its password unchanged and
            // shows no message.
            if (zm.vratiZaposlenog(z.Id).Id != z.Id)
            {
                zm.unosZaposlenog(z);
                // The employee row is written first, and the login data is then stored under the
                // same Id with the owner flag set to true.
                zm.unosKorisnickihPodataka(z.korisnickoIme, z.korisnickaLozinka, z.Id, z.korisnikGazda, true, true);
                MessageBox.Show("Korisnik: " + z.korisnickoIme + Environment.NewLine + "Lozinka: " + z.korisnickaLozinka);
            }
        }

        /// <summary>
        /// Builds a 12-character password, one character per cryptographically random byte.
        /// </summary>
        private static string generirajLozinkuAdmina()
        {
            // The alphabet has 56 characters and leaves out l, o, I, O, 0 and 1.
            const string znakovi = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            byte[] bajtovi = new byte[12];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(bajtovi);
            }
            char[] lozinka = new char[bajtovi.Length];
            for (int i = 0; i < bajtovi.Length; i++)
            {
                // Each byte (0 to 255) picks an alphabet index by modulo 56. For example, byte 200
                // gives 200 % 56 = 32, which is 'J' (lowercase letters fill indices 0–23, and
                // uppercase starts at 24).
                lozinka[i] = znakovi[bajtovi[i] % znakovi.Length];
            }
            return new string(lozinka);
        }

        /// <summary>
        /// Inserts a sample supplier with the fixed ID 1, whose POSTA column points at the ID of
        /// the POSTA row with BROJ '10412'.
        /// </summary>
        private void unosDefaultDobavljacaCalrarioModa()
        {
            String postaIdPrincipova = "SELECT ID FROM POSTA WHERE BROJ = '10412'";
            // The ID found here is concatenated unquoted into the INSERT below, so the supplier
            // row refers to that POSTA record.
            long postaIdPrincipa = DataManager.SelectInt(postaIdPrincipova);
            
            String sqladd = "INSERT INTO DOBAVLJACI (ID, MBG, NAZIV, ULICA, KUCNI_BROJ, POSTA) VALUES " +
                   " (1,'00000000000', 'Primjer trgovina d.o.o.', 'Glavna ulica', '1', "+postaIdPrincipa+")";

            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, sqladd);

        }
        /// <summary>
        /// Loads four note texts from MEMO_FIELDS, each selected by its NAZIV, into PodaciOTvrtci.
        /// </summary>
        public void procitajNapomeneNaA4Dokumentima()
        {
            // Every statement reads Rows[0][0], so a missing row throws at that line. The empty
            // catch then skips the remaining notes: assignments already made stay, and later
            // fields keep their previous values.
            try
            {
                PodaciOTvrtci.napomenaVeliki = DataManager.ExecuteQuery(Konstante.connString, "SELECT PODATAK FROM MEMO_FIELDS WHERE NAZIV = 'NAPOMENA_NA_A4_RACUNIMA'", "PODATAK").Rows[0][0].ToString();
                PodaciOTvrtci.napomenaVelikiPonude = DataManager.ExecuteQuery(Konstante.connString, "SELECT PODATAK FROM MEMO_FIELDS WHERE NAZIV = 'NAPOMENA_NA_A4_PONUDAMA'", "PODATAK").Rows[0][0].ToString();
                PodaciOTvrtci.napomenaVelikiZTD = DataManager.ExecuteQuery(Konstante.connString, "SELECT PODATAK FROM MEMO_FIELDS WHERE NAZIV = 'NAPOMENA_ZTD'", "PODATAK").Rows[0][0].ToString();
                PodaciOTvrtci.NAPOMENA_NALOG = DataManager.ExecuteQuery(Konstante.connString, "SELECT PODATAK FROM MEMO_FIELDS WHERE NAZIV = 'NAPOMENA_NALOG'", "PODATAK").Rows[0][0].ToString();
            }
            catch { }
        }

        /// <summary>
        /// Reads every row of the PROGRAM table as a NAZIV/PODATAK name–value pair and stores each
        /// recognised name in the matching PodaciOTvrtci field. Names that match no branch are
        /// ignored.
        /// </summary>
        public void procitajSkrivenePodatke()
        {
            try
            {
                DataTable skriveni = DataManager.ExecuteQuery(Konstante.connString, "SELECT * FROM PROGRAM", "PROGRAM");
                // Each row is tested against every name. If the table holds the same NAZIV twice,
                // the row processed later overwrites the earlier value.
                foreach (DataRow row in skriveni.Rows)
                {
                    if (row["NAZIV"].ToString() == "DEFAULT_SKLADISTE")
                    {
                        // Convert.ToInt32 and Convert.ToBoolean throw on text they cannot parse.
                        // The outer catch then shows a warning, and every row after this one is
                        // left unprocessed.
                        PodaciOTvrtci.DEFAULT_SKLADISTE = Convert.ToInt32(row["PODATAK"].ToString());
                    }
                    if (row["NAZIV"].ToString() == "PONUDE_OTPREMNICE_OMOGUCENE")
                    {
                        PodaciOTvrtci.PONUDE_OTPREMNICE_OMOGUCENE = Convert.ToBoolean(row["PODATAK"].ToString());
                    }
                    if (row["NAZIV"].ToString() == "SYNC_WITH_SERVER")
                    {
                        PodaciOTvrtci.SYNC_WITH_SERVER = Convert.ToBoolean(row["PODATAK"].ToString());
                    }
                    if (row["NAZIV"].ToString() == "SYNC_CLOUD_URI")
                    {
                        PodaciOTvrtci.SYNC_CLOUD_URI = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "ONU_R1_2")
                    {
                        // The three payment-device codes are passed through setter methods of
                        // PodaciOTvrtci rather than assigned directly.
                        PodaciOTvrtci.SET_FISKAL_OZNAKA_NAPLATNOG_UREDJAJA_R1_2(row["PODATAK"].ToString());
                    }
                    if (row["NAZIV"].ToString() == "ONU_VIRMAN")
                    {
                        PodaciOTvrtci.SET_FISKAL_OZNAKA_NAPLATNOG_UREDJAJA_VIRMAN(row["PODATAK"].ToString()); 
                    }
                    if (row["NAZIV"].ToString() == "ONU_RACUN_ZA_PREDUJAM")
                    {
                        PodaciOTvrtci.SET_FISKAL_OZNAKA_NAPLATNOG_UREDJAJA_RACUNA_ZA_PREDUJAM(row["PODATAK"].ToString()); 
                    }
                    if (row["NAZIV"].ToString() == "CUSTOMER_ID")
                    {
                        // If CUSTOMER_ID is not a whole number, the text's string hash code is
                        // used instead, widened from int to long. This keeps a bad value from
                        // reaching the outer catch.
                        try
                        {
                            PodaciOTvrtci.CUSTOMER_ID = Convert.ToInt64(row["PODATAK"].ToString());
                        }
                        catch {
                            PodaciOTvrtci.CUSTOMER_ID = row["PODATAK"].ToString().GetHashCode();
                        }
                    }
                    if (row["NAZIV"].ToString() == "OPEN_CASH_DRAWERS_CODES")
                    {
                        PodaciOTvrtci.POS_COMMAND_OPEN_CASH_DRAWERS_CODES = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "COMMAND_PRINTER_NAME")
                    {
                        PodaciOTvrtci.COMMAND_PRINTER_NAME = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "POS_COMMAND_CUT_CODES")
                    {
                        PodaciOTvrtci.POS_COMMAND_CUT_CODES = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "POS_COMMAND_LATIN2_CODE")
                    {
                        PodaciOTvrtci.POS_COMMAND_LATIN2_CODE = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "POS_COMMAND_INIT_CODE")
                    {
                        PodaciOTvrtci.POS_COMMAND_INIT_CODE = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "POS_COMMAND_FEED_CODES")
                    {
                        // An empty value leaves POS_COMMAND_FEED_CODES at whatever it held before,
                        // rather than overwriting it with an empty string.
                        if (!string.IsNullOrEmpty(row["PODATAK"].ToString()))
                            PodaciOTvrtci.POS_COMMAND_FEED_CODES = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "POS_COMMAND_FEED_NUMBER_ENDDOC")
                    {
                        // TryParse writes its out field even when parsing fails, so unparsable
                        // text sets the field to 0. The same applies to the other int and double
                        // settings below, while bool TryParse sets false.
                        int.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.POS_COMMAND_FEED_NUMBER_ENDDOC);
                    }
                    if (row["NAZIV"].ToString() == "POS_COMMAND_REMOVE_CAROTS")
                    {
                        PodaciOTvrtci.POS_COMMAND_REMOVE_CAROTS = Convert.ToBoolean(row["PODATAK"].ToString());
                    }
                    if (row["NAZIV"].ToString() == "POS_COMMAND_USE_CUSTOM_CLASS")
                    {
                        PodaciOTvrtci.POS_COMMAND_USE_CUSTOM_CLASS = Convert.ToBoolean(row["PODATAK"].ToString());
                    }
                    if (row["NAZIV"].ToString() == "SERVIS_INFO")
                    {
                        PodaciOTvrtci.servisInfo = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "LICENCA_PROCITANA")
                    {
                        PodaciOTvrtci.licencaProcitana = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "AUTOMATSKI_RACUNAJ_POPUST")
                    {
                     // An unparsable or empty value turns the automatic discount off (false)
                     // instead of raising an error.
                     bool.TryParse(row["PODATAK"].ToString(),out PodaciOTvrtci.AUTOMATSKI_RACUNAJ_POPUST);
                    }
                    if (row["NAZIV"].ToString() == "DEFAULT_POPUST")
                    {
                       double.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.DEFAULT_POPUST);
                    }
                    if (row["NAZIV"].ToString() == "AUTO_SERVIS")
                    {
                        PodaciOTvrtci.AUTO_SERVIS = Convert.ToBoolean(row["PODATAK"].ToString());
                    }
                    if (row["NAZIV"].ToString() == "EMAIL_SMTP_SERVER")
                    {
                        PodaciOTvrtci.EMAIL_SMTP_SERVER = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "EMAIL_PORT")
                    {
                        int.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.EMAIL_PORT);
                    }
                    if (row["NAZIV"].ToString() == "EMAIL_REQUIRE_AUTHENTICATION")
                    {
                        bool.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.EMAIL_REQUIRE_AUTHENTICATION);
                    }
                    if (row["NAZIV"].ToString() == "EMAIL_USE_SSL")
                    {
                        bool.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.EMAIL_USE_SSL);
                    }
                    if (row["NAZIV"].ToString() == "EMAIL_USE_CDO_FOR_SSL")
                    {
                        bool.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.EMAIL_USE_CDO_FOR_SSL);
                    }
                    if (row["NAZIV"].ToString() == "EMAIL_USE_TLS")
                    {
                        bool.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.EMAIL_USE_TLS);
                    }
                    if (row["NAZIV"].ToString() == "EMAIL_USERNAME")
                    {
                        PodaciOTvrtci.EMAIL_USERNAME = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "EMAIL_PASSWORD")
                    {
                        PodaciOTvrtci.EMAIL_PASSWORD = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "KOIdUsluge")
                    {
                        int.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.KOIdUsluge);
                    }
                    if (row["NAZIV"].ToString() == "KOIdRadaZaMaterijala")
                    {
                        int.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.KOIdRadaZaMaterijala);
                    }
                    if (row["NAZIV"].ToString() == "KOPostotakNaUsluge")
                    {
                        double.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.KOPostotakNaUsluge);
                    }
                    if (row["NAZIV"].ToString() == "KOPostotakNaMaterijale")
                    {
                        double.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.KOPostotakNaMaterijale);
                    }

                    if (row["NAZIV"].ToString() == "HUB3A_MEMO_X_OFFSET_MM_LEFT")
                    {
                        int.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.HUB3A_MEMO_X_OFFSET_MM_LEFT);
                    }
                    if (row["NAZIV"].ToString() == "HUB3A_MEMO_Y_OFFSET_MM_BOTTOM")
                    {
                        int.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.HUB3A_MEMO_Y_OFFSET_MM_BOTTOM);
                    }

                    if (row["NAZIV"].ToString() == "OZNAKA_SLIJEDNOSTI")
                    {
                        PodaciOTvrtci.FISKAL_OZNAKA_SLJEDNOSTI_RACUNA = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "CERT_PATH")
                    {
                        PodaciOTvrtci.FISKAL_CERT_PATH = row["PODATAK"].ToString();
                    }
                    // The certificate password is stored exactly as read, without the decoding
                    // applied to the e-invoice password further down.
                    if (row["NAZIV"].ToString() == "CERT_PASS")
                    {
                        PodaciOTvrtci.FISKAL_CERT_PASS = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "FISKAL_SUPPLIER_SI")
                    {
                        PodaciOTvrtci.FISKAL_SUPPLIER_SI = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "FISKAL_SUPPLIER_HR")
                    {
                        PodaciOTvrtci.FISKAL_SUPPLIER_HR = row["PODATAK"].ToString();
                    }
                    
                    if (row["NAZIV"].ToString() == "FAKTOR_POVECANJA_GUMBA")
                    {
                        // When parsing fails, TryParse first sets the factor to 0, and this branch
                        // then restores it to 1.
                        if (!double.TryParse(row["PODATAK"].ToString(), out PodaciOTvrtci.FAKTOR_POVECANJA_GUMBA))
                        {
                            PodaciOTvrtci.FAKTOR_POVECANJA_GUMBA = 1;
                        }
                    }
                    if (row["NAZIV"].ToString() == "eRacunServiceCertPath")
                    {
                        PodaciOTvrtci.eRacunServiceCertPath = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "eRacunClientCertPath")
                    {
                        PodaciOTvrtci.eRacunClientCertPath = row["PODATAK"].ToString();
                    }
                    if (row["NAZIV"].ToString() == "eRacunClientCertPass")
                    {
                        // The stored text is kept in the ...AESCoded field, and its decrypted form
                        // goes into ...AESDeCoded. An empty value skips decryption and sets the
                        // decoded password to an empty string.
                        PodaciOTvrtci.eRacunClientCertPassAESCoded = row["PODATAK"].ToString();
                        if (!string.IsNullOrEmpty(PodaciOTvrtci.eRacunClientCertPassAESCoded))
                        {
                            PodaciOTvrtci.eRacunClientCertPassAESDeCoded = new SimpleAES().DecryptStringEracunPass(PodaciOTvrtci.eRacunClientCertPassAESCoded);
                        }
                        else
                        {
                            PodaciOTvrtci.eRacunClientCertPassAESDeCoded = "";
                        }
                    }

                }
            }
            catch (Exception sm)
            {
                // The exception message is shown as a warning. Fields set from earlier rows keep
                // their new values, while later rows are not read.
                Konstante.porukaUpozorenja(sm.Message);
            }
        }

        /// <summary>
        /// Loads the fiscal OIB and the premises code for ordinary invoices from POSLOVNI_PROSTOR.
        /// When a code for R1 invoices is given, that code is excluded from the ordinary lookup and
        /// used to check whether an R1/R2 premises exists.
        /// </summary>
        public  void procitajPoslovniProstor(string oznakaPoslovnogProstoraZaR1Racune = null)
        {
            string whereOznakaPoslovnogProstora = "";
            string whereOznakaPoslovnogProstora2 = "";
            if (!String.IsNullOrEmpty(oznakaPoslovnogProstoraZaR1Racune))
            {
                // Single quotes are doubled, so a quote inside the code stays part of the SQL
                // string literal.
                string oznakaZaSql = oznakaPoslovnogProstoraZaR1Racune.Replace("'", "''");
                whereOznakaPoslovnogProstora = " AND OPP <> '" + oznakaZaSql + "'";
                whereOznakaPoslovnogProstora2 = " AND OPP = '" + oznakaZaSql + "'";
            }


            String whereExlRacun_1_2 = "";
            // Builds the quoted codes R001 to R099. For example, i = 7 gives 'R007' and i = 42
            // gives 'R042'. Each is prefixed with a comma.
            for (int i = 1; i < 100; i++)
            {
                if (i < 10)
                {
                    whereExlRacun_1_2 += ",'R00" + i + "'";

                }
                else if (i >= 10 && i < 100)
                {
                    whereExlRacun_1_2 += ",'R0" + i + "'";

                }
            }
            // The loop always adds 99 entries, so this branch always runs. Remove(0, 1) drops the
            // leading comma before the list is wrapped in NOT IN.
            if (whereExlRacun_1_2.Length > 0)
            {
                whereExlRacun_1_2 = whereExlRacun_1_2.Remove(0, 1);
                whereExlRacun_1_2 = " and OPP NOT IN (" + whereExlRacun_1_2 + ")";

            }


            // Selects open, active, fiscalised premises whose start date is no later than the
            // beginning of today, excluding the R0xx codes and the optional R1 code. The newest
            // DATUM_PRIMJENE comes first, with ties broken by the newest DATUM_SLANJA.
            DataTable poslovniProstor = DataManager.ExecuteQuery(Konstante.connString, "SELECT * FROM POSLOVNI_PROSTOR WHERE OZNAKA_ZATVARANJA = false AND AKTIVNI = TRUE " + whereExlRacun_1_2 + " and FISKALIZIRAN = TRUE " + whereOznakaPoslovnogProstora +" AND DATUM_PRIMJENE <=" + Konstante.vratiDatumZaBazuSaSatomPocetakDana(DateTime.Now) + " ORDER BY DATUM_PRIMJENE DESC, DATUM_SLANJA DESC", "PROGRAM");
            if (poslovniProstor.Rows.Count > 0)
            {
                // Only the first row, the most recent by that ordering, is used. If no row
                // matches, the OIB and premises code keep their previous values.
                PodaciOTvrtci.FISKAL_OIB = poslovniProstor.Rows[0]["OIB"].ToString();
                PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA_OBICAN = poslovniProstor.Rows[0]["OPP"].ToString();

            }

            // Same filters, but limited to the given R1 code. With no code given there is no OPP
            // filter, so any qualifying premises counts.
            DataTable poslovniProstorROdmah = DataManager.ExecuteQuery(Konstante.connString, "SELECT * FROM POSLOVNI_PROSTOR WHERE OZNAKA_ZATVARANJA = false AND AKTIVNI = TRUE and FISKALIZIRAN = TRUE " + whereOznakaPoslovnogProstora2 + " AND DATUM_PRIMJENE <=" + Konstante.vratiDatumZaBazuSaSatomPocetakDana(DateTime.Now) + " ORDER BY DATUM_PRIMJENE DESC, DATUM_SLANJA DESC", "PROGRAM");
            // This query only ever clears the R1/R2 premises code when nothing qualifies. A match
            // leaves the field exactly as it was.
            if (poslovniProstorROdmah.Rows.Count == 0)
            {
                PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12 = "";
            }

            
        }

    }
}
