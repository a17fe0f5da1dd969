/*
 * Loads, caches, searches, saves and deletes employee rows from ZAPOSLENI, and builds a per-day
 * work-time report from sign-in records and invoices. It can also copy the KORISNICI and ZAPOSLENI
 * tables from one database to another. Each instance keeps one cache of employees that have a
 * login row. VratiZaposleneKaoObjekte fills the cache on first use,
 * OsvjeziZaposlenUCachuZaposleneKaoObjekte clears it so the next read reloads it, and
 * vratiZaposlenogIzCahcha searches it. The insert does not create IDs;
 * vratiSljedeciRedniBrojZaposlenog supplies max(ID)+1. String values are put into SQL text after
 * zaSql doubles their single quotes.
 */
using System;
using System.Linq;
using System.Data;

namespace AlmeNix
{
    public partial class ZaposleniManager
    {
        static string tableName = "ZAPOSLENI";
        /// <summary>
        /// Takes every ZAPOSLENI column plus the post office number and name. The LEFT OUTER JOIN
        /// keeps employees whose POSTA has no match, with nulls in those columns. IDs -1 and -2 are
        /// excluded. Because the text already ends inside a WHERE clause, callers add " and ..." or
        /// " order by ...".
        /// </summary>
        static string queryZapPret = "select " + tableName + ".*, POSTA.BROJ AS POSTA_BROJ, POSTA.IME AS POSTA_IME" +
            "  from " + tableName + "  LEFT OUTER JOIN POSTA ON POSTA.ID = " + tableName + ".POSTA  WHERE  " + tableName + ".ID NOT IN " +
            " (-1, -2)";

        /// <summary>
        /// Cache of employees with login data; null means it has not been loaded yet or was
        /// cleared.
        /// </summary>
        Zaposleni[] zaposleni = null;

        #region "Konstruktor"

        public ZaposleniManager()
        {

        }

        #endregion

        //Udvostrucuje navodnike da vrijednost ostane unutar SQL stringa
        private static string zaSql(string vrijednost)
        {
            // Example: O'Brien becomes O''Brien. Null stays null, and C# concatenation then adds
            // nothing between the surrounding quotes.
            return vrijednost == null ? null : vrijednost.Replace("'", "''");
        }

        #region "Vrati Zaposlene Kao Objekt"

        public Zaposleni[] VratiZaposleneKaoObjekte()
        {
            // The cache loads only while it is null, so later changes in the database are not seen
            // until it is cleared. It holds only employees that have a KORISNICI row.
            if (zaposleni == null)
            {
                zaposleni = vratiSveZaposleneSKorisnickimImenom();
            }

            return zaposleni;
        }

        public void OsvjeziZaposlenUCachuZaposleneKaoObjekte()
        {
            zaposleni = null;
        }

        public Zaposleni vratiZaposlenogIzCahcha(long zapId)
        {
            // Loads the cache if needed, then searches it in order. Returns the first employee
            // with a matching Id, or null.
            Zaposleni[] zS = this.VratiZaposleneKaoObjekte();
            for (int i = 0; i < zS.Length; i++)
            {
                if (zS[i].Id == zapId) return zS[i];
            }
            return null;
        }

        public DataTable vratiEvidencijuRadaZaPeriodZaSveZaposlene(DateTime datumOd, DateTime datumDo, int timeShift = 0)
            {
            // The range runs from the start of the datumOd day to the end of the datumDo day. Both
            // bounds are pasted into every BETWEEN below.
            string stringOd = Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd);
            string stringDo = Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

            // The TRY/CATCH first drops any leftover #PRIJAVA_TEMP and ignores the error if the
            // table does not exist. It then fills the table with one row per day and employee,
            // holding the earliest and latest sign-in record time. This text is sent in the same
            // batch as izraz1, so the temp table is visible to it.
            string izraz = "BEGIN TRY DROP TABLE #PRIJAVA_TEMP END TRY BEGIN CATCH END CATCH " +
                " SELECT CONVERT(date, PP.DATUM) as DATUM, ZAPOSLENI_ID AS ZAPOSLENI_ID,  Z.IME AS IME, Z.PREZIME AS PREZIME, MIN(CAST(PP.DATUM AS time)) as MIN_TIME,   MAX(CAST(PP.DATUM AS time)) as MAX_TIME INTO #PRIJAVA_TEMP " +
                " FROM PRIJAVA_U_PROGRAM AS PP INNER JOIN ZAPOSLENI AS Z ON PP.ZAPOSLENI_ID = Z.ID " +
                " WHERE PP.DATUM Between    " + stringOd + "  And " + stringDo +
                " GROUP BY CONVERT(date, PP.DATUM), ZAPOSLENI_ID, IME, PREZIME";


            string izraz1 = "";
            if (PodaciOTvrtci.ugostiteljstvo)
            {
                // @StartTime is the timeShift hour on the base date 1900-01-01 plus one minute,
                // for example 06:01 for timeShift 6. The first invoice is MIN(VRIJEME) if that is
                // after @StartTime; otherwise it is the earliest invoice after @StartTime on that
                // day. If the day has invoices on both sides of @StartTime, the last invoice is
                // the latest one before it; otherwise it is MAX(VRIJEME).
                izraz1 = "" +
                    " DECLARE @StartTime DATEtime = '1900-01-01T" + Konstante.vratiStringsNznakovaSVodecimNulama(timeShift.ToString(), 2) + ":01:00'" +
                    " SELECT " +
" CASE " +
"    WHEN CONVERT(date, R1.DATUM) " +
"    IS NULL THEN PP.DATUM " +
" ELSE " +
" CONVERT(date, R1.DATUM) " +
" END AS DATUM, " +
" CASE " +
"    WHEN " +
" ZAPOSLENI.IME " +
"    IS NULL THEN PP.IME " +
" ELSE " +
" ZAPOSLENI.IME " +
" END AS IME, " +
" CASE " +
" WHEN " +
" ZAPOSLENI.PREZIME " +
"    IS NULL THEN PP.PREZIME " +
" ELSE " +
" ZAPOSLENI.PREZIME " +
" END AS PREZIME, " +
" CASE WHEN MIN(R1.VRIJEME) > @StartTime THEN MIN(R1.VRIJEME) ELSE  " +
     " ((select min(r.VRIJEME) from racun_ugostiteljstvo as r where r.vrijeme > @StartTime AND R.ZAPOSLENI = ZAPOSLENI.ID " +
                        " AND CONVERT(date, R.DATUM) = CONVERT(date, r1.DATUM))) END AS VRIJEME_PRVI_RACUN,  " +
    "    CASE WHEN(MAX(R1.VRIJEME) > @StartTime AND MIN(R1.VRIJEME) < @StartTime) THEN " +
     " ((select MAX(r.VRIJEME) from racun_ugostiteljstvo as r where r.vrijeme < @StartTime AND R.ZAPOSLENI = ZAPOSLENI.ID " +
                        " AND CONVERT(date, R.DATUM) = CONVERT(date, r1.DATUM))) ELSE MAX(R1.VRIJEME) END AS VRIJEME_ZADNJI_RACUN, " +
" PP.MIN_TIME, " +
"PP.MAX_TIME " +
" FROM(RACUN_UGOSTITELJSTVO AS R1 INNER JOIN ZAPOSLENI ON R1.ZAPOSLENI = ZAPOSLENI.ID) FULL OUTER JOIN #PRIJAVA_TEMP AS PP " +
" ON R1.ZAPOSLENI = PP.ZAPOSLENI_ID AND CONVERT(date, R1.DATUM) = CONVERT(date, PP.DATUM) " +
" WHERE R1.DATUM Between  " +
    "     " + stringOd + "  And " + stringDo +
" or " +
" PP.DATUM Between  " +
"      " + stringOd + "  And " + stringDo +
" GROUP BY CONVERT(date, R1.DATUM), PP.DATUM, PP.MIN_TIME, PP.MAX_TIME, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, PP.IME, PP.PREZIME, PP.ZAPOSLENI_ID, ZAPOSLENI.ID " +
"  ORDER BY DATUM  BEGIN TRY DROP TABLE #PRIJAVA_TEMP END TRY BEGIN CATCH END CATCH ";
            }
            else
            {
                // The FULL OUTER JOIN keeps days that have only invoices or only sign-ins. The
                // CASE expressions take the date and name from the invoice side, or from
                // #PRIJAVA_TEMP when the invoice side is null. Invoice times come from
                // DATUM_ISPISA, cast to time and then to text.
                izraz1 = " SELECT " +
    " CASE " +
    "    WHEN CONVERT(date, RACUN.DATUM) " +
    "    IS NULL THEN PP.DATUM " +
" ELSE " +
  " CONVERT(date, RACUN.DATUM) " +
" END AS DATUM, " +
" CASE " +
"    WHEN " +
" ZAPOSLENI.IME " +
"    IS NULL THEN PP.IME " +
" ELSE " +
" ZAPOSLENI.IME " +
" END AS IME, " +
" CASE " +
" WHEN " +
" ZAPOSLENI.PREZIME " +
"    IS NULL THEN PP.PREZIME " +
" ELSE " +
" ZAPOSLENI.PREZIME " +
" END AS PREZIME, " +
" CAST(MIN(CAST(RACUN.DATUM_ISPISA AS time))AS VARCHAR(9))"+
  "  AS VRIJEME_PRVI_RACUN, "+
"CAST(MAX(CAST(RACUN.DATUM_ISPISA AS time)) AS VARCHAR(9))" +
  "  AS VRIJEME_ZADNJI_RACUN ," +
"  PP.MIN_TIME, " +
"PP.MAX_TIME " +
" FROM(RACUN INNER JOIN ZAPOSLENI ON RACUN.ZAPOSLENI = ZAPOSLENI.ID) FULL OUTER JOIN #PRIJAVA_TEMP AS PP " +
" ON RACUN.ZAPOSLENI = PP.ZAPOSLENI_ID AND CONVERT(date, RACUN.DATUM) = CONVERT(date, PP.DATUM) " +
" WHERE RACUN.DATUM Between  " +
    "     " + stringOd + "  And " + stringDo +
" or " +
" PP.DATUM Between  " +
"      " + stringOd + "  And " + stringDo +
" GROUP BY CONVERT(date, RACUN.DATUM), PP.DATUM, PP.MIN_TIME, PP.MAX_TIME, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, PP.IME, PP.PREZIME " +
" ORDER BY DATUM  BEGIN TRY DROP TABLE #PRIJAVA_TEMP END TRY BEGIN CATCH END CATCH ";
            }

            // Both statements run as one batch, and the second ends by dropping #PRIJAVA_TEMP
            // again.
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz + izraz1, "EVIDENCIJA");
            return dt;
        }


        private Zaposleni[] vratiSveZaposleneSKorisnickimImenom()
        {
            // The INNER JOIN leaves out employees without a KORISNICI row. Rows below are read by
            // position, so index 0 to 6 must keep this SELECT order; AKTIVNI is read by name.
            string izraz = "SELECT KORISNICI.KORISNIK, KORISNICI.LOZINKA, KORISNICI.GAZDA, " +
                " ZAPOSLENI.IME, ZAPOSLENI.PREZIME, KORISNICI.ZAPOSLENI_ID, ZAPOSLENI.JMBG , ZAPOSLENI.AKTIVNI " +
                " FROM KORISNICI INNER JOIN ZAPOSLENI ON KORISNICI.ZAPOSLENI_ID = ZAPOSLENI.ID   " +
                "  ";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, "ZAPOSLENI");
            // The array is sized to the row count and filled in row order through i.
            Zaposleni[] zaposl = new Zaposleni[dt.Rows.Count];

            Zaposleni zap;
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                zap = new Zaposleni();
                zap.korisnickoIme = dr[0].ToString();
                zap.korisnickaLozinka = dr[1].ToString();
                // Convert.ToBoolean on the text "True" or "False" works, but an empty text from a
                // null GAZDA or AKTIVNI throws.
                zap.korisnikGazda = Convert.ToBoolean(dr[2].ToString());
                zap.aktivni = Convert.ToBoolean(dr["AKTIVNI"].ToString());

                zap.Ime = dr[3].ToString();
                zap.Prezime = dr[4].ToString();
                zap.Id = Convert.ToInt64(dr[5].ToString());
                // The JMBG column is stored in OIB.
                zap.OIB = dr[6].ToString();


                zaposl[i++] = zap;
            }

            return zaposl;
        }

        #endregion

        #region "DataTable"

        #region "Vraca svakog zaposlenog u bazi sa imenom i prezimnom u koloni"

        public DataTable VratiZaposlene()
        {
            // Returns every employee except IDs -1 and -2, sorted by surname.
            string izraz = queryZapPret +
                " order by " + tableName + ".PREZIME";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, tableName);
            return dt;
        }

        #endregion

        #region "Funkcije koje vraca imena i id od svih zaposlenih u odredjenom combo boxu"

        public string VratiImeIPrezime(long id) 
        {
            string izraz = "select IME, PREZIME from " + tableName +
                            " where ID = " + id;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, tableName);

            // Returns an empty string when the ID is not found. Otherwise it returns "IME PREZIME"
            // joined by one space.
            if (dt == null || dt.Rows.Count == 0)
                return string.Empty;

            return dt.Rows[0][0].ToString() + " " + dt.Rows[0][1].ToString();
        }

        //vraca u dvodimenzionalni array indeks id i ime i prezima zaposlenog svih zaposlenih - samo AKTIVNI
        public string[,] VratiIdIImeIPrezimeOIBAktivinih()
        {
            // Only rows with AKTIVNI = 1 are included.
            string izraz = "select ID, IME, PREZIME,JMBG from " + tableName + " WHERE AKTIVNI = 1";

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, tableName);
            // With no rows, it returns null, not an empty array.
            if (dt == null || dt.Rows.Count == 0)
                return null;

            // Each row holds its values as text: ID, IME, PREZIME, JMBG.
            string[,] array = new string[dt.Rows.Count, 4];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                array[i, 0] = dt.Rows[i][0].ToString();
                array[i, 1] = dt.Rows[i][1].ToString();
                array[i, 2] = dt.Rows[i][2].ToString();
                array[i, 3] = dt.Rows[i][3].ToString();
            }

            return array;
        }

        #endregion

        #region "Vraca zaposlene za odredjene kriterije pretrazivanja"

        public DataTable vratiZaposlenePretrazivanje(string[] criteria)
        {
            string izraz = queryZapPret;
            // Each non-empty entry is appended as a raw SQL condition joined with " and ". Null or
            // empty entries are skipped, and an array with no usable entries returns all
            // employees, unsorted. The entries are not passed through zaSql, so callers must hand
            // in finished SQL.
            for (int j = 0; j < criteria.Length; j++)
            {
                if (criteria[j] != null && criteria[j] != "")
                {
                    izraz += " and " + criteria[j];
                }

            }

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, tableName);
            return dt;
        }
        #endregion

        #endregion


        #region "Vraca zaposlenog na temelju id-a"

        //Parametar za prijavni podatci ako je true onda dopuni i lozinu i korisnicko ime cita iz tablice KORISNICI
        public Zaposleni vratiZaposlenog(long id, Boolean iPodatkeZaPrijavuUAplikaciju)
        {
            // The base record loads first. If the ID is missing, this is a blank Zaposleni, but
            // login data can still be copied onto it.
            Zaposleni zap = vratiZaposlenog(id);

            if (iPodatkeZaPrijavuUAplikaciju)
            {
                string izraz = "select  KORISNIK, LOZINKA,  GAZDA from KORISNICI " +
                "  WHERE ZAPOSLENI_ID = " + id;
                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, "KORISNICI");
                // Only the first KORISNICI row is used. With none, the login fields keep their
                // empty defaults.
                if (dt.Rows.Count > 0)
                {
                    zap.korisnickoIme = dt.Rows[0][0].ToString();
                    zap.korisnickaLozinka = dt.Rows[0][1].ToString();

                    zap.korisnikGazda = Convert.ToBoolean(dt.Rows[0][2].ToString());

                }
            }

            return zap;
        }

        //Metoda vraca zaposlenog bez unosa korisnickog imena i paswordsa
        public Zaposleni vratiZaposlenog(long id)
        {
            // Columns are read by position, which assumes ZAPOSLENI holds ID, JMBG, IME, PREZIME,
            // ULICA, KUCNI_BROJ, POSTA, and then the phone, fax, e-mail and WWW columns in the
            // order the insert lists them.
            string izraz = "select * from " + tableName + " where ID = " + id;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, tableName);

            if (dt == null || dt.Rows.Count == 0)
                return new Zaposleni();

            Zaposleni zap = new Zaposleni();
            zap.Id = Convert.ToInt64(dt.Rows[0][0].ToString());
            zap.Jmbg = dt.Rows[0][1].ToString();
            // Column 1 (JMBG) fills both Jmbg and OIB.
            zap.OIB = dt.Rows[0][1].ToString();
            zap.Ime = dt.Rows[0][2].ToString();
            zap.Prezime = dt.Rows[0][3].ToString();
            zap.Ulica = dt.Rows[0][4].ToString();
            zap.KucniBroj = dt.Rows[0][5].ToString();
            zap.Posta = Convert.ToInt32(dt.Rows[0][6].ToString());
            zap.aktivni = Convert.ToBoolean(dt.Rows[0]["AKTIVNI"].ToString());

            zap.Tel1 = dt.Rows[0][7].ToString();
            zap.Tel2 = dt.Rows[0][8].ToString();
            zap.Fax = dt.Rows[0][9].ToString();
            zap.Mob1 = dt.Rows[0][10].ToString();
            zap.Mob2 = dt.Rows[0][11].ToString();
            zap.Email1 = dt.Rows[0][12].ToString();
            zap.Email2 = dt.Rows[0][13].ToString();
            zap.Www = dt.Rows[0][14].ToString();



            return zap;
        }

        #endregion

        #region "Query koji poziva procedura zaposlenog"

        // Provjera da li se zaposleni nalazi već u bazi:
        public bool zaposleniJeVecUBazi(string JMBG)
        {
            return false;
        }

        // Unos zaposlenog query:
        public void unosZaposlenog(Zaposleni zaposleni)
        {
            // The caller supplies ID. Text fields are quoted after zaSql, while Posta is written
            // as a bare number.
            string izraz = "insert into " + tableName + " (ID, JMBG, IME, PREZIME, ULICA, KUCNI_BROJ, POSTA" +
                ", TELEFON1, TELEFON2, FAX, MOBITEL1, MOBITEL2, EMAIL1, EMAIL2, WWW, AKTIVNI) values (" +
               zaposleni.Id + ", '" + zaSql(zaposleni.Jmbg) + "', '" + zaSql(zaposleni.Ime) + "', '" + zaSql(zaposleni.Prezime) + "', '" +
               zaSql(zaposleni.Ulica) + "', '" + zaSql(zaposleni.KucniBroj) + "', " + zaposleni.Posta +
               ", '" + zaSql(zaposleni.Tel1) + "', '" + zaSql(zaposleni.Tel2) + "', '" +
                zaSql(zaposleni.Fax) + "', '" + zaSql(zaposleni.Mob1) + "', '" + zaSql(zaposleni.Mob2) + "', '" + zaSql(zaposleni.Email1) + "', '" +
                zaSql(zaposleni.Email2) + "', '" + zaSql(zaposleni.Www) + "', " + Konstante.vratiBoolNoZaBazu(zaposleni.aktivni) + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, izraz, true);
        }

        // Promjena query:
        public void izmjenaZaposlenog(Zaposleni zaposleni)
        {

            // ID is set to the same value the WHERE clause uses, so the key does not change. Every
            // other column is overwritten with the object's values.
            string izraz = "update " + tableName + " set ID = " + zaposleni.Id +
                ", JMBG = '" + zaSql(zaposleni.Jmbg) + "', IME = '" + zaSql(zaposleni.Ime) + "', PREZIME = '" + zaSql(zaposleni.Prezime) + "', ULICA = '" +
                zaSql(zaposleni.Ulica) + "', KUCNI_BROJ = '" + zaSql(zaposleni.KucniBroj) + "', POSTA = " + zaposleni.Posta +
                ", TELEFON1 = '" + zaSql(zaposleni.Tel1) + "', TELEFON2 = '" + zaSql(zaposleni.Tel2) + "', FAX = '" +
                zaSql(zaposleni.Fax) + "', MOBITEL1 = '" + zaSql(zaposleni.Mob1) + "', MOBITEL2 = '" + zaSql(zaposleni.Mob2) + "', EMAIL1 = '" +
                zaSql(zaposleni.Email1) + "', EMAIL2 = '" + zaSql(zaposleni.Email2) + "', WWW = '" + zaSql(zaposleni.Www) + "'" +
                ", AKTIVNI = " + Konstante.vratiBoolNoZaBazu(zaposleni.aktivni) +
                " where ID = " + zaposleni.Id;

            DataManager.ExecuteNonQuery(Konstante.connString, izraz, true);
        }

        //Brisanje zaposlenog
        public void izbrisiZaposlenog(long id)
        {
            // Removes only the ZAPOSLENI row; this statement does not touch KORISNICI rows for the
            // ID.
            string izraz = "delete from " + tableName + " where ID = " + id;
            DataManager.ExecuteNonQuery(Konstante.connString, izraz, true);
        }
        #endregion

        //Funkcija koja vraca sljedeci redni broj zaposlenog
        public long vratiSljedeciRedniBrojZaposlenog()
        {
            string izraz = "select max(ID) from " + tableName;
            // On an empty table, max(ID) is NULL and its text is empty, so the method returns 0.
            // Otherwise it returns max+1; for example, a max of 12 gives 13.
            string res = DataManager.ExecuteQuery(Konstante.connString, izraz, tableName).Rows[0][0].ToString();
            if (res == string.Empty)
                return 0;
            else return Convert.ToInt64(res) + 1;
        }

        #region "Kopiranje baze zaposlenih sa localhost servera"

        public bool prekopirajKorisnikeUBazuSConnStringom(string connStringIzvorna, string connStrPonorna)
        {
            DataSet sourceDatabase = new DataSet();
            DataSet targetDatabase = new DataSet();
            string selectCmdString = "select * FROM KORISNICI";

            try
            {
                System.Data.SqlClient.SqlConnection cnSource =
                        new System.Data.SqlClient.SqlConnection(connStringIzvorna);
                System.Data.SqlClient.SqlDataAdapter daSource
                    = new System.Data.SqlClient.SqlDataAdapter(selectCmdString, cnSource);
                System.Data.SqlClient.SqlCommandBuilder sourceCmdBldr
                    = new System.Data.SqlClient.SqlCommandBuilder(daSource);
                daSource.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                // Reads the whole source table before anything in the target changes.
                daSource.Fill(sourceDatabase);

                // Empties the target KORISNICI only after the source read has succeeded.
                DataManager.ExecuteNonQuery(connStrPonorna, "DELETE FROM KORISNICI", true);

                System.Data.SqlClient.SqlConnection cnTarget =
                  new System.Data.SqlClient.SqlConnection(connStrPonorna);
                System.Data.SqlClient.SqlDataAdapter daTarget
                    = new System.Data.SqlClient.SqlDataAdapter(selectCmdString, cnTarget);
                System.Data.SqlClient.SqlCommandBuilder targetCmdBldr
                    = new System.Data.SqlClient.SqlCommandBuilder(daTarget);
                daTarget.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                // Filling from the now-empty target gives the table schema, with keys, that NewRow
                // needs.
                daTarget.Fill(targetDatabase);

                daTarget.Update(targetDatabase);


                for (int i = 0; i < sourceDatabase.Tables[0].Rows.Count; i++)
                {
                    DataRow rowTarget = targetDatabase.Tables[0].NewRow();
                    DataRow rowSource = sourceDatabase.Tables[0].Rows[i];
                    // Values are copied by column index, so both tables must have the same column
                    // order.
                    for (int k = 0; k < rowSource.ItemArray.Length; k++)
                    {
                        rowTarget[k] = rowSource[k];
                    }
                    targetDatabase.Tables[0].Rows.Add(rowTarget);
                }
                // Sends the added rows as inserts, using commands generated by the
                // SqlCommandBuilder. The method returns true only if this succeeds; any exception
                // passes to the caller.
                daTarget.Update(targetDatabase);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }



        }


        public bool prekopirajZaposleneUBazuSConnStringom(string connStringIzvorna, string connStrPonorna)
        {
            DataSet sourceDatabase = new DataSet();
            DataSet targetDatabase = new DataSet();
            string selectCmdString = "select * FROM " + tableName;

            // Unlike the KORISNICI copy, the target table is emptied before the try and before the
            // source is read. A failed source read therefore leaves the target ZAPOSLENI empty.
            DataManager.ExecuteNonQuery(connStrPonorna, "DELETE FROM " + tableName, true);

            try
            {
                System.Data.SqlClient.SqlConnection cnSource =
                        new System.Data.SqlClient.SqlConnection(connStringIzvorna);
                System.Data.SqlClient.SqlDataAdapter daSource
                    = new System.Data.SqlClient.SqlDataAdapter(selectCmdString, cnSource);
                System.Data.SqlClient.SqlCommandBuilder sourceCmdBldr
                    = new System.Data.SqlClient.SqlCommandBuilder(daSource);
                daSource.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                daSource.Fill(sourceDatabase);

                System.Data.SqlClient.SqlConnection cnTarget =
                  new System.Data.SqlClient.SqlConnection(connStrPonorna);
                System.Data.SqlClient.SqlDataAdapter daTarget
                    = new System.Data.SqlClient.SqlDataAdapter(selectCmdString, cnTarget);
                System.Data.SqlClient.SqlCommandBuilder targetCmdBldr
                    = new System.Data.SqlClient.SqlCommandBuilder(daTarget);
                daTarget.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                daTarget.Fill(targetDatabase);

                daTarget.Update(targetDatabase);


                // Copies each source row, column by column by index, into a new target row. The
                // Update below then inserts all of them.
                for (int i = 0; i < sourceDatabase.Tables[0].Rows.Count; i++)
                {
                    DataRow rowTarget = targetDatabase.Tables[0].NewRow();
                    DataRow rowSource = sourceDatabase.Tables[0].Rows[i];
                    for (int k = 0; k < rowSource.ItemArray.Length; k++)
                    {
                        rowTarget[k] = rowSource[k];
                    }
                    targetDatabase.Tables[0].Rows.Add(rowTarget);
                }
                daTarget.Update(targetDatabase);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }



        }

        #endregion
    }
}
