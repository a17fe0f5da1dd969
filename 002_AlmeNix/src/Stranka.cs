/*
 * Stranka holds one party record (a person or a legal entity) on top of Osoba, and StrankaManager
 * reads and writes such records in the FIZICKA table, joining POSTA for postal data. Every query
 * is built as SQL text, and string values pass through zaSql, which doubles single quotes, before
 * being wrapped in quotes. The read paths map result columns into a Stranka, mostly by position,
 * then load the Posta through PosteManager and overwrite Drzava with that Posta's country. Insert
 * and update first check that no other record holds the same customer card, and report a clash
 * through the out error string instead of writing.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Party record stored as one FIZICKA row; Pravna separates legal entities (Naziv filled) from
    /// persons (Ime and Prezime filled).
    /// </summary>
    public class Stranka: Osoba
    {
        private string imePrezimeNaziv = "";
        /// <summary>
        /// Joins Ime, Prezime and naziv with single spaces and trims only the ends, so Ime "Ana",
        /// Prezime "Horvat" and empty naziv give "Ana Horvat", while Ime "Ana", empty Prezime and
        /// naziv "X" keep an inner double space, "Ana  X". Insert and update store this in
        /// IME_PREZIME_NAZIV.
        /// </summary>
        public string ImePrezimeNaziv { get { return (this.Ime + ' ' + this.Prezime + ' ' + this.naziv).Trim(); } }
        private string naziv = "";
        public string Naziv { get { return naziv; } set { naziv = value; } }

        private string nazivDodatno = "";
        private string sifraPoslovneJedinice = "";

        public string NazivDodatno { get { return nazivDodatno; } set { nazivDodatno = value; } }

        private string kontaktOsoba = "";
        public string KontaktOsoba { get { return kontaktOsoba; } set { kontaktOsoba = value; } }

        private bool pravna = false;
        public bool Pravna { get { return pravna; } set { pravna = value; } }

        /// <summary>
        /// Read from the B2B column by vratiFizicku and written by both insert and update through
        /// Konstante.vratiBoolNoZaBazu.
        /// </summary>
        public bool b2b = false;
        /// <summary>
        /// Alias of the inherited Jmbg, stored in the MBG column.
        /// </summary>
        public string MBG { get { return this.Jmbg; } set { this.Jmbg = value; } }

        private string drzava = "";
        /// <summary>
        /// Whatever is set here is replaced on load by the country of the linked Posta.
        /// </summary>
        public string Drzava { get { return drzava; } set { drzava = value; } }

        private string karticaKupca = "";
        public string KarticaKupca { get { return karticaKupca; } set { karticaKupca = value; } }

        private double karticaKupcaPopust=0;
        /// <summary>
        /// Written to SQL with any comma turned into a dot; loaded with TryParse, so an empty or
        /// unparsable column yields 0.
        /// </summary>
        public double KarticaKupcaPopust { get { return karticaKupcaPopust; } set { karticaKupcaPopust = value; } }

        /// <summary>
        /// Delivery address fields; vratiFizicku fills them inside a try block, so they keep these
        /// defaults when the columns cannot be read.
        /// </summary>
        public string AdresaDostavaNaziv = "";
        public string AdresaDostavaUlica = "";
        public string AdresaDostavaKucniBroj = "";
        public int AdresaDostavaPostaId = 0;
        public string AdresaDostavaDrzava = "";

        private string gln = "";
        public string GLN { get { return this.gln; } set { this.gln = value; } }
        public string SifraPoslovneJedinice { get { return this.sifraPoslovneJedinice; } set { this.sifraPoslovneJedinice = value; } }
    }
    /// <summary>
    /// Data access for FIZICKA rows; each method builds its own SQL and runs it on
    /// Konstante.connString, except the copy method, which takes both connection strings.
    /// </summary>
    public class StrankaManager
    {
        private static string tableName = "FIZICKA";

        /// <summary>
        /// Lists columns explicitly and inner-joins POSTA, so a row whose POSTA id has no match is
        /// left out. The trailing "ID &gt; -1" condition lets the search methods append " and ..."
        /// clauses directly.
        /// </summary>
        private static string queryPravna =
            "select "+tableName+".ID,"+tableName+".OIB,"+tableName+".NAZIV,"+tableName+".NAZIV_DODATNO,"+tableName+ ".MBG,"+tableName+".VAT_ID," + tableName+".KUCNI_BROJ,"+ tableName+".ULICA,"+ tableName+".TELEFON1 " +
            "," + tableName + ".FAX," + tableName + ".MOBITEL1," + tableName + ".EMAIL1," + tableName + ".WWW" +
            "," + tableName + ".KONTAKT_OSOBA," + tableName + ".KARTICA_KUPCA,"+tableName+ ".KARTICA_KUPCA_POPUST" +
            ",POSTA.BROJ AS POSTA_BROJ, POSTA.IME AS POSTA_IME, POSTA.DRZAVA AS POSTA_DRZAVA " +

            " from " + tableName + " INNER JOIN POSTA ON POSTA.ID = " + tableName + ".POSTA " +
            " where PRAVNA = TRUE AND " + tableName + ".ID " + " > -1";

        /// <summary>
        /// Returns every FIZICKA column plus aliased POSTA columns; the inner join drops rows
        /// without a matching POSTA entry.
        /// </summary>
        private static string queryFizicka =
            "select " + tableName + ".*, POSTA.BROJ AS POSTA_BROJ, POSTA.IME AS POSTA_IME, POSTA.DRZAVA AS POSTA_DRZAVA " +
            " from " + tableName + " INNER JOIN POSTA ON POSTA.ID = " + tableName + ".POSTA " +
            " where PRAVNA = FALSE AND " + tableName + ".ID " + " > -1";

        /// <summary>
        /// Makes a value fit inside a quoted SQL literal: null becomes empty and each apostrophe is
        /// doubled, so O'Brien becomes O''Brien. Callers add the surrounding quotes.
        /// </summary>
        private static string zaSql(string vrijednost)
        {
            return vrijednost == null ? "" : vrijednost.Replace("'", "''");
        }

        public DataTable VratiFizicke()
        {
            return DataManager.ExecuteQuery(Konstante.connString, queryFizicka, tableName);
        }
        /// <summary>
        /// Replaces every FIZICKA row in the target database with the rows of the source database.
        /// Rows are copied column by column by ordinal, so both tables must have the same column
        /// order and compatible types.
        /// </summary>
        public bool prekopirajFizickeUBazuSConnStringom(string connStringIzvorna, string connStrPonorna)
        {
            DataSet dsIzvorna = new DataSet();
            DataSet dsCiljna = new DataSet();
            SqlDataAdapter daIzvorna;

            string queryFizickaSve = "select * FROM FIZICKA";

            // This delete runs before the try block and is executed on its own, so if the copy
            // later throws, the target table stays empty.
            DataManager.ExecuteNonQuery(connStrPonorna, "DELETE FROM fizicka", true); // bolje je deletat u ponornoj pa da ne moze doc do konflikta

            try
            {
                SqlConnection conn2 = new SqlConnection(connStringIzvorna);
                daIzvorna = new SqlDataAdapter(queryFizickaSve, conn2);
                SqlCommandBuilder commandBuilder2 = new SqlCommandBuilder(daIzvorna);
                // Loads primary key information into the schema, which the command builder needs
                // to generate the commands used by Update.
                daIzvorna.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                daIzvorna.Fill(dsIzvorna);

                SqlConnection conn1 = new SqlConnection(connStrPonorna);
                SqlDataAdapter daCiljna = new SqlDataAdapter(queryFizickaSve, conn1);
                SqlCommandBuilder commandBuilder1 = new SqlCommandBuilder(daCiljna);
                daCiljna.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // Filled after the delete, so normally this only brings the target schema with no
                // rows; new rows are added to this table.
                daCiljna.Fill(dsCiljna);

                daCiljna.Update(dsCiljna);

                for (int i = 0; i < dsIzvorna.Tables[0].Rows.Count; i++)
                {
                    DataRow newRow = dsCiljna.Tables[0].NewRow();
                    DataRow row2 = dsIzvorna.Tables[0].Rows[i];

                    for (int j = 0; j < row2.ItemArray.Length; j++)
                    {
                        // Copies by position, so a column moved in either database would land in
                        // the wrong target column.
                        newRow[j] = row2[j];
                    }

                    dsCiljna.Tables[0].Rows.Add(newRow);
                }
                // Each row added in the loop is in the Added state, so Update sends one INSERT per
                // row through the command built by commandBuilder1.
                daCiljna.Update(dsCiljna);

                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable VratiPravneNovi()
        {
            return DataManager.ExecuteQuery(Konstante.connString, queryPravna, tableName);
        }
        /// <summary>
        /// Appends each non-empty criterion as a raw SQL fragment after " and ". For example
        /// {"FIZICKA.PREZIME like 'H%'", "", null} adds one clause. Because POSTA is joined,
        /// columns that exist in both tables, such as ID, IME or DRZAVA, must be qualified with the
        /// table name or the query becomes ambiguous.
        /// </summary>
        public DataTable vratiFizickePretrazivanje(string[] criteria)
        {
            string query = queryFizicka;

            // Pocetak pretrazivanja s and-om
            for (int i = 0; i < criteria.Length; i++)
            {
                if (criteria[i] != null && criteria[i] != "")
                {
                    query += " and " + criteria[i];
                }
            }

            // Izvrsavanje query-a
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }
        /// <summary>
        /// Same appending rule as the person search, applied to queryPravna; fragments are not
        /// escaped, so the caller must pass valid SQL.
        /// </summary>
        public DataTable vratiPravnePretrazivanje(string[] criteria)
        {
            string query = queryPravna; 

            // Pocetak pretrazivanja s and-om
            for (int i = 0; i < criteria.Length; i++)
            {
                if (criteria[i] != null && criteria[i] != "")
                {
                    query += " and " + criteria[i];
                }
            }

            // Izvrsavanje query-a
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        //vraca stranku koja ima tu karticu kao privatnu, ne pravnu
        public Stranka vratiFizickuPoKarticiKupca(string karticaKupca)
        {
            // Null or empty card means no lookup and a null result, which insert and update read
            // as no clash.
            if (string.IsNullOrEmpty(karticaKupca))
                return null;

            // Matches any FIZICKA row with this card, whatever its PRAVNA value.
            string query = "select ID from " + tableName + " where KARTICA_KUPCA = '" + zaSql(karticaKupca) + "'";

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows.Count == 0)
                return null;
            // When several rows share the card, only the first returned row is used.
            long id = Convert.ToInt64(dt.Rows[0][0].ToString());
            return vratiFizicku(id);


        }
        /// <summary>
        /// Loads every FIZICKA row, persons and legal entities alike, without the POSTA join;
        /// returns an empty array when there are none.
        /// </summary>
        public Stranka[] vratiFizickeKaoObjekte()
        {
            string query = "select * from " + tableName;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows.Count == 0)
                return new Stranka[0];

            Stranka[] fizicke = new Stranka[dt.Rows.Count];
            int i = 0;
            foreach (DataRow dataRow in dt.Rows)
            {
                Stranka fizicka = new Stranka();
                // Columns are mapped by position; indices 15 and 22 are not read, so the table's
                // column order must match these indices.
                fizicka.Id = Convert.ToInt64(dataRow[0].ToString());
                fizicka.MBG = dataRow[1].ToString();
                fizicka.Ime = dataRow[2].ToString();
                fizicka.Prezime = dataRow[3].ToString();
                fizicka.Ulica = dataRow[4].ToString();
                fizicka.KucniBroj = dataRow[5].ToString();
                fizicka.Posta = Convert.ToInt32(dataRow[6].ToString());
                fizicka.Tel1 = dataRow[7].ToString();
                fizicka.Tel2 = dataRow[8].ToString();
                fizicka.Fax = dataRow[9].ToString();
                fizicka.Mob1 = dataRow[10].ToString();
                fizicka.Mob2 = dataRow[11].ToString();
                fizicka.Email1 = dataRow[12].ToString();
                fizicka.Email2 = dataRow[13].ToString();
                fizicka.Www = dataRow[14].ToString();
                fizicka.Naziv = dataRow[16].ToString();
                fizicka.NazivDodatno = dataRow[17].ToString();
                fizicka.KontaktOsoba = dataRow[18].ToString();
                // Convert.ToBoolean accepts only "True" or "False" text, so a NULL value (empty
                // text) would throw here.
                fizicka.Pravna = Convert.ToBoolean(dataRow[19].ToString());
                fizicka.Drzava = dataRow[20].ToString();
                fizicka.OIB = dataRow[21].ToString();
                fizicka.VAT_ID = dataRow[23].ToString();
                fizicka.KarticaKupca = dataRow["KARTICA_KUPCA"].ToString();
                double popust = 0;
                double.TryParse(dataRow["KARTICA_KUPCA_POPUST"].ToString(),out popust);
                fizicka.KarticaKupcaPopust = popust;
                // One Posta lookup per row, so loading N rows runs N additional queries; Drzava
                // read from column 20 is then replaced.
                Posta p = new PosteManager().vratiPostuPoID(fizicka.Posta);
                fizicka.Drzava = p.Drzava;
                fizicka.postaObjekt = p;

                fizicke[i++] = fizicka;

            }
            return fizicke;
        }
        /// <summary>
        /// Loads one row by ID. When no row matches, it returns a new empty Stranka rather than
        /// null, so callers cannot use a null check to detect a missing ID.
        /// </summary>
        public Stranka vratiFizicku(long id)
        {
            string query = "select * from " + tableName + " where ID = " + id;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows.Count == 0)
                return new Stranka();

            Stranka fizicka = new Stranka();
            fizicka.Id = Convert.ToInt64(dt.Rows[0][0].ToString());
            fizicka.MBG = dt.Rows[0][1].ToString();
            fizicka.Ime = dt.Rows[0][2].ToString();
            fizicka.Prezime = dt.Rows[0][3].ToString();
            fizicka.Ulica = dt.Rows[0][4].ToString();
            fizicka.KucniBroj = dt.Rows[0][5].ToString();
            fizicka.Posta = Convert.ToInt32(dt.Rows[0][6].ToString());
            fizicka.Tel1 = dt.Rows[0][7].ToString();
            fizicka.Tel2 = dt.Rows[0][8].ToString();
            fizicka.Fax = dt.Rows[0][9].ToString();
            fizicka.Mob1 = dt.Rows[0][10].ToString();
            fizicka.Mob2 = dt.Rows[0][11].ToString();
            fizicka.Email1 = dt.Rows[0][12].ToString();
            fizicka.Email2 = dt.Rows[0][13].ToString();
            fizicka.Www = dt.Rows[0][14].ToString();
            fizicka.Naziv = dt.Rows[0][16].ToString();
            fizicka.NazivDodatno = dt.Rows[0][17].ToString();
            fizicka.KontaktOsoba = dt.Rows[0][18].ToString();
            fizicka.Pravna = Convert.ToBoolean(dt.Rows[0][19].ToString());
            // Read by name rather than position; a NULL value gives empty text, which
            // Convert.ToBoolean rejects.
            fizicka.b2b = Convert.ToBoolean(dt.Rows[0]["B2B"].ToString());
            fizicka.Drzava = dt.Rows[0][20].ToString();
            fizicka.OIB = dt.Rows[0][21].ToString();
            fizicka.VAT_ID = dt.Rows[0][23].ToString();
            if (dt.Rows[0]["GLN"] != null)
            {
                // A NULL column arrives as DBNull, whose text is empty, so GLN becomes "".
                fizicka.GLN = dt.Rows[0]["GLN"].ToString();
            }
            if (dt.Rows[0]["SIFRA_POSLOVNE_JEDINICE"] != null)
            {
                fizicka.SifraPoslovneJedinice = dt.Rows[0]["SIFRA_POSLOVNE_JEDINICE"].ToString();
            }
            fizicka.KarticaKupca = dt.Rows[0]["KARTICA_KUPCA"].ToString();
            double popust = 0;
            double.TryParse(dt.Rows[0]["KARTICA_KUPCA_POPUST"].ToString(), out popust);
            fizicka.KarticaKupcaPopust = popust;
            
            // If any delivery column is absent, the indexer throws; fields assigned before that
            // point keep their values, the rest keep defaults, and the error is only logged.
            try{
                fizicka.AdresaDostavaNaziv = dt.Rows[0]["ADRESA_DOSTAVA_NAZIV"].ToString();
                fizicka.AdresaDostavaUlica = dt.Rows[0]["ADRESA_DOSTAVA_ULICA"].ToString();
                fizicka.AdresaDostavaKucniBroj = dt.Rows[0]["ADRESA_DOSTAVA_KBR"].ToString();
                // Writes straight into the public field; unparsable or empty text leaves it 0.
                int.TryParse(dt.Rows[0]["ADRESA_DOSTAVA_POSTA_ID"].ToString(), out fizicka.AdresaDostavaPostaId);
                fizicka.AdresaDostavaDrzava = dt.Rows[0]["ADRESA_DOSTAVA_DRZAVA"].ToString(); 
            }catch(Exception e)
            {
                Konstante.loggerAlmeNix.Error("VratiFizicku", e);
            }
            // Runs after all columns are read, so the Posta's country replaces the DRZAVA column
            // value.
            Posta p = new PosteManager().vratiPostuPoID(fizicka.Posta);
            fizicka.postaObjekt = p;
            fizicka.Drzava = p.Drzava;

            return fizicka;
        }
        public bool fizickaJeVecUBazi(string MBG)
        {
            return false;
        }
        public bool oibJeVecUbazi(string OIB)
        {
            // Counts rows with the given OIB; the value is formatted by
            // Konstante.vratiStringZaBazu instead of zaSql.
            return DataManager.SelectInt("SELECT COUNT(*) FROM FIZICKA WHERE OIB = " + Konstante.vratiStringZaBazu(OIB)) > 0;
        }
        /// <summary>
        /// Inserts using the Id the caller puts in the object. An empty error means the insert was
        /// attempted; a non-empty one means nothing was written.
        /// </summary>
        public void unosStranke(Stranka fizicka, out string error)
        {
            error = "";
            // A null card also enters this branch, but the lookup returns null for it, so it never
            // blocks the insert.
            if (fizicka.KarticaKupca != "")
            {
                if (vratiFizickuPoKarticiKupca(fizicka.KarticaKupca) != null)
                {
                    // Picks one of two message texts depending on PodaciOTvrtci.jezikHrvatski; the
                    // card is echoed unescaped since it only goes to the message.
                    error = PodaciOTvrtci.jezikHrvatski  ? "Kupac sa karticom '" + fizicka.KarticaKupca + "' je već unesen u bazu!" : "Kupec z številko kartice '" + fizicka.KarticaKupca + "' je že vpisan v bazo!";
                    return;
                }
            }
            // The column list and the value list must stay in the same order and count. Id, Posta
            // and AdresaDostavaPostaId go in unquoted; Pravna is written as bool text
            // "True"/"False" while B2B uses vratiBoolNoZaBazu; the discount swaps a comma for a
            // dot, so 5,5 under a comma-decimal culture becomes 5.5.
            string insertQuery = "" +
                                 "insert into " + tableName +
                                 " (ID, " +
                                 "MBG, " +
                                 "IME, " +
                                 "PREZIME, " +
                                 "ULICA, " +
                                 "KUCNI_BROJ, " +
                                 "POSTA, " +
                                 "TELEFON1, " +
                                 "TELEFON2, " +
                                 "FAX, " +
                                 "MOBITEL1, " +
                                 "MOBITEL2, " +
                                 "EMAIL1, " +
                                 "EMAIL2, " +
                                 "WWW, " +
                                 "IME_PREZIME_NAZIV, " +
                                 "NAZIV, " +
                                 "NAZIV_DODATNO, " +
                                 "KONTAKT_OSOBA, " +
                                 "PRAVNA, " +
                                 "DRZAVA, " +
                                 "VAT_ID, " +
                                 "OIB, " +
                                 "KARTICA_KUPCA, " +
                                 "KARTICA_KUPCA_POPUST, " +
                                 "ADRESA_DOSTAVA_NAZIV, " +
                                 "ADRESA_DOSTAVA_ULICA, " +
                                 "ADRESA_DOSTAVA_KBR," +
                                 "ADRESA_DOSTAVA_POSTA_ID, " +
                                 "ADRESA_DOSTAVA_DRZAVA, " +
                                 "GLN, " +
                                 "SIFRA_POSLOVNE_JEDINICE, " +
                                 "B2B" +
                                 ")" +
                                 " values (" +
                                 fizicka.Id + ", " +
                                 "'" + zaSql(fizicka.MBG) + "'" + ", " +
                                 "'" + zaSql(fizicka.Ime) + "'" + ", " +
                                 "'" + zaSql(fizicka.Prezime) + "'" + ", " +
                                 "'" + zaSql(fizicka.Ulica) + "'" + ", " +
                                 "'" + zaSql(fizicka.KucniBroj) + "'" + ", " +
                                 fizicka.Posta + ", " +
                                 "'" + zaSql(fizicka.Tel1) + "'" + ", " +
                                 "'" + zaSql(fizicka.Tel2) + "'" + ", " +
                                 "'" + zaSql(fizicka.Fax) + "'" + ", " +
                                 "'" + zaSql(fizicka.Mob1) + "'" + ", " +
                                 "'" + zaSql(fizicka.Mob2) + "'" + ", " +
                                 "'" + zaSql(fizicka.Email1) + "'" + ", " +
                                 "'" + zaSql(fizicka.Email2) + "'" + ", " +
                                 "'" + zaSql(fizicka.Www) + "'" + ", " +
                                 "'" + zaSql(fizicka.ImePrezimeNaziv) + "'" + ", " +
                                 "'" + zaSql(fizicka.Naziv) + "'" + ", " +
                                 "'" + zaSql(fizicka.NazivDodatno) + "'" + ", " +
                                 "'" + zaSql(fizicka.KontaktOsoba) + "'" + ", " +
                                 fizicka.Pravna.ToString() + ", " +
                                 "'" + zaSql(fizicka.Drzava) + "'" + ", " +
                                 "'" + zaSql(fizicka.VAT_ID) + "'" + ", " +
                                 "'" + zaSql(fizicka.OIB) + "'" + ", " +
                                 "'" + zaSql(fizicka.KarticaKupca) + "', " +
                                 fizicka.KarticaKupcaPopust.ToString().Replace(",", ".") + ", " +
                                 "'" + zaSql(fizicka.AdresaDostavaNaziv) + "', " +
                                 "'" + zaSql(fizicka.AdresaDostavaUlica) + "', " +
                                 "'" + zaSql(fizicka.AdresaDostavaKucniBroj) + "', " +
                                 fizicka.AdresaDostavaPostaId + ", " +
                                 "'" + zaSql(fizicka.AdresaDostavaDrzava) + "', " +
                                 Konstante.vratiStringZaBazu(fizicka.GLN) + ", " +
                                 Konstante.vratiStringZaBazu(fizicka.SifraPoslovneJedinice) + ", " +
                                 Konstante.vratiBoolNoZaBazu(fizicka.b2b) + 
                                 ")";
            DataManager.ExecuteNonQuery(Konstante.connString, insertQuery, true);
        }
        /// <summary>
        /// Updates the row with the object's Id. The card check only fails when the first row
        /// holding the card has a different Id, so a record may keep its own card.
        /// </summary>
        public void izmjenaFizicku(Stranka fizicka, out string error)
        {
            error = "";
            if (fizicka.KarticaKupca != "")
            {
                Stranka fizickaKK=vratiFizickuPoKarticiKupca(fizicka.KarticaKupca);
                if (fizickaKK != null && fizickaKK.Id!=fizicka.Id)
                {
                    error = PodaciOTvrtci.jezikHrvatski  ? "Kupac sa karticom '" + fizicka.KarticaKupca + "' je već unesen u bazu!" : "Kupec z številko kartice '" + fizicka.KarticaKupca + "' je že vpisan v bazo!";
                    return;
                }
            }

            // Rewrites every stored column, including ID to its own value; if no row has this ID
            // nothing is changed and no error is returned.
            string updateQuery = "update " + tableName +
                          " set ID = " + fizicka.Id +
                        ", MBG = '" + zaSql(fizicka.MBG) + "'" +
                        ", IME = '" + zaSql(fizicka.Ime) + "'" +
                        ", PREZIME = '" + zaSql(fizicka.Prezime) + "'" +
                        ", ULICA = '" + zaSql(fizicka.Ulica) + "'" +
                        ", KUCNI_BROJ = '" + zaSql(fizicka.KucniBroj) + "'" +
                        ", POSTA = " + fizicka.Posta +
                        ", TELEFON1 = '" + zaSql(fizicka.Tel1) + "'" +
                        ", TELEFON2 = '" + zaSql(fizicka.Tel2) + "'" +
                        ", FAX = '" + zaSql(fizicka.Fax) + "'" +
                        ", MOBITEL1 = '" + zaSql(fizicka.Mob1) + "'" +
                        ", MOBITEL2 = '" + zaSql(fizicka.Mob2) + "'" +
                        ", EMAIL1 = '" + zaSql(fizicka.Email1) + "'" +
                        ", EMAIL2 = '" + zaSql(fizicka.Email2) + "'" +
                        ", WWW = '" + zaSql(fizicka.Www) + "'" +
                        ", IME_PREZIME_NAZIV = '" + zaSql(fizicka.ImePrezimeNaziv) + "'" +
                        ", NAZIV = '" + zaSql(fizicka.Naziv) + "'" +
                        ", NAZIV_DODATNO = '" + zaSql(fizicka.NazivDodatno) + "'" +
                        ", KONTAKT_OSOBA = '" + zaSql(fizicka.KontaktOsoba) + "'" +
                        ", PRAVNA = " + Konstante.vratiBoolNoZaBazu(fizicka.Pravna) +
                        ", B2B = " + Konstante.vratiBoolNoZaBazu(fizicka.b2b) +
                        ", DRZAVA = '" + zaSql(fizicka.Drzava) + "'" +
                        ", VAT_ID = '" + zaSql(fizicka.VAT_ID) + "'" +
                        ", OIB = '" + zaSql(fizicka.OIB) + "'" +
                        ", KARTICA_KUPCA = '" + zaSql(fizicka.KarticaKupca) + "'" +
                        ", KARTICA_KUPCA_POPUST = " + fizicka.KarticaKupcaPopust.ToString().Replace(",",".") +
                        ", ADRESA_DOSTAVA_NAZIV = '" + zaSql(fizicka.AdresaDostavaNaziv) + "'" +
                        ", ADRESA_DOSTAVA_ULICA = '" + zaSql(fizicka.AdresaDostavaUlica) + "'" +
                        ", ADRESA_DOSTAVA_KBR =  '" + zaSql(fizicka.AdresaDostavaKucniBroj) + "'" +
                        ", ADRESA_DOSTAVA_POSTA_ID = " + fizicka.AdresaDostavaPostaId +
                        ", ADRESA_DOSTAVA_DRZAVA =  '" + zaSql(fizicka.AdresaDostavaDrzava) + "'" +
                        ", GLN=" + Konstante.vratiStringZaBazu(fizicka.GLN) + 
                        ", SIFRA_POSLOVNE_JEDINICE=" + Konstante.vratiStringZaBazu(fizicka.SifraPoslovneJedinice)+
                        " where ID = " + fizicka.Id;
            DataManager.ExecuteNonQuery(Konstante.connString, updateQuery, true);
        }

        /// <summary>
        /// Moves a record between legal entity and person, then saves it through izmjenaFizicku and
        /// shows any card error as a warning.
        /// </summary>
        public void prebaciUpravnuIliFizicku(long id, bool pravna)
        {
            Stranka s = vratiFizicku(id);
            string error;
            if (!pravna)
            {
                s.Ime = s.Naziv;
                // For a legal entity becoming a person, "Ivan Horvat Kovač" gives Ime "Ivan" and
                // appends "Horvat Kovač" after any existing Prezime. A one-word Naziv becomes Ime
                // with Prezime untouched; repeated spaces yield empty parts and so extra inner
                // spaces.
                string[] split = s.Naziv.Split(new char[] { ' ' });
                if (split != null && split.Length > 1)
                {
                    s.Ime = split[0].Trim();
                    for (int i = 1; i < split.Length; i++)
                        s.Prezime = s.Prezime + ' ' + split[i];
                    s.Prezime = s.Prezime.Trim();
                }
                s.Naziv = "";
            }
            else
            {
                // For a person becoming a legal entity, Ime and Prezime are joined into Naziv and
                // then cleared; an empty Prezime leaves only the trailing space, which Trim
                // removes.
                s.Naziv = s.Ime + ' ' + s.Prezime;
                s.Naziv = s.Naziv.Trim();
                s.Ime = "";
                s.Prezime = "";
            }
            s.Pravna = pravna;
            izmjenaFizicku(s, out error);
            if (!String.IsNullOrEmpty(error))
                Konstante.porukaUpozorenja(error);
        }

        /// <summary>
        /// Deletes the row with this ID; a missing ID deletes nothing.
        /// </summary>
        public void izbrisiFizicku(long id)
        {
            string deleteQuery = "delete from " + tableName +
                             " where ID = " + id;
            DataManager.ExecuteNonQuery(Konstante.connString, deleteQuery, true);
        }

        /// <summary>
        /// Returns the stored IME_PREZIME_NAZIV column, that is the ImePrezimeNaziv value from the
        /// last insert or update, or an empty string when the ID is missing.
        /// </summary>
        public string VratiNazivIliImeStranke(long id)
        {
            string queryString = "select IME_PREZIME_NAZIV from " + tableName + " WHERE ID = " + id;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, queryString, tableName);
            if (dt == null || dt.Rows.Count == 0)
                return String.Empty;

            return dt.Rows[0][0].ToString();
        }
        /// <summary>
        /// Returns MAX(ID) plus one, for example 42 when the highest ID is 41. On an empty table
        /// MAX yields NULL, whose text is empty, so the result is 0.
        /// </summary>
        public long vratiSljedeciRedniBrojStranke()
        {
            string queryString = "select max(ID) from " + tableName ;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, queryString, tableName);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0][0].ToString() == String.Empty)
                return 0;

            return Convert.ToInt64(dt.Rows[0][0].ToString()) + 1;

        }
    }
}
