/*
 * Reads and writes party records in the FIZICKA table through DataManager, using SQL text built by
 * string concatenation and Konstante.connString everywhere except the copy routine, which takes
 * its own two connection strings. Listing and search queries join POSTA for post number, name and
 * country and split rows by the PRAVNA flag, and search appends caller-supplied conditions to
 * those base queries. Loading one record maps columns by position into a Fizicka, then replaces
 * its country with the one from the linked post record. Insert and update first reject a
 * customer-card number already held by a different record, reporting through the out error string
 * instead of throwing.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Common;
using System.Data.OleDb;

namespace AlmeNix
{
	public class FizickaManager
	{
		private static string tableName = "FIZICKA";
		/// <summary>
		/// Legal entities with an explicit column list; the INNER JOIN drops any row whose POSTA
		/// has no matching POSTA.ID, and the closing ID &gt; -1 condition lets the search methods
		/// append more conditions with " and ".
		/// </summary>
		private static string queryPravna = "select " + tableName + ".ID," + tableName + ".OIB," + tableName + ".NAZIV," + tableName + ".NAZIV_DODATNO," + tableName + ".MBG," +
				tableName + ".VAT_ID," + tableName + ".KUCNI_BROJ," + tableName + ".ULICA," + tableName + ".TELEFON1," + tableName + ".FAX," + tableName + 
                ".MOBITEL1," + tableName + ".EMAIL1," + tableName + ".WWW," + tableName + ".KONTAKT_OSOBA," + tableName + ".KARTICA_KUPCA," + tableName +
                ".KARTICA_KUPCA_POPUST,POSTA.BROJ AS POSTA_BROJ, POSTA.IME AS POSTA_IME, POSTA.DRZAVA AS POSTA_DRZAVA  from " + tableName + 
                " INNER JOIN POSTA ON POSTA.ID = " + tableName + ".POSTA  where PRAVNA = TRUE AND  " + tableName + ".ID  > -1";
		/// <summary>
		/// Private persons with every FIZICKA column plus the same three post columns, ending the
		/// same way so conditions can be appended.
		/// </summary>
		private static string queryFizicka = "select " + tableName + ".*, POSTA.BROJ AS POSTA_BROJ, POSTA.IME AS POSTA_IME, POSTA.DRZAVA AS POSTA_DRZAVA  " +
				" from " + tableName + " INNER JOIN POSTA ON POSTA.ID = " + tableName + ".POSTA  where PRAVNA = FALSE AND  " + tableName + ".ID > -1";

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null is returned as null, and concatenating it yields an empty
        /// literal ''.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataTable VratiFizicke()
        {
            return DataManager.ExecuteQuery(Konstante.connString, queryFizicka, tableName);
        }

        /// <summary>
        /// Empties FIZICKA in the target database, then copies every source row into it; returns
        /// true when the final update finishes and rethrows any exception. The delete runs before
        /// the try block, so if a later step fails the target table stays empty.
        /// </summary>
        public bool prekopirajFizickeUBazuSConnStringom(string connStringIzvorna, string connStrPonorna)
        {
            DataSet fizickeIzBaze1 = new DataSet();
            DataSet fizickeIzBaze2 = new DataSet();
            OleDbDataAdapter adapter;

            string myQuery = "select * FROM FIZICKA";

            //ali prvo ukloni sve fizicke iz ciljne baze
            DataManager.ExecuteNonQuery(connStrPonorna, "delete * from fizicka");
            try
            {
                OleDbConnection myOleDbConnection1 = new OleDbConnection(connStringIzvorna);
                adapter = new OleDbDataAdapter(myQuery, myOleDbConnection1);
                OleDbCommandBuilder builder1 = new OleDbCommandBuilder(adapter);
                // AddWithKey loads the primary key into the schema, which the command builders
                // need to generate insert commands.
                adapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                adapter.Fill(fizickeIzBaze1);

                //dupliciramo u drugu connection string
                OleDbConnection myOleDbConnection2 = new OleDbConnection(connStrPonorna);
                OleDbDataAdapter adapter2 = new OleDbDataAdapter(myQuery, myOleDbConnection2);
                OleDbCommandBuilder builder2 = new OleDbCommandBuilder(adapter2);
                adapter2.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                adapter2.Fill(fizickeIzBaze2);
                adapter2.Update(fizickeIzBaze2);

                DataRow newRow;
                DataRow oldRow;

                // Copies values by column index, so both databases need the same FIZICKA column
                // count and order; each copied row is added as a new row and later inserted.
                for (int j = 0; j < fizickeIzBaze1.Tables[0].Rows.Count; j++)
                {
                    newRow = fizickeIzBaze2.Tables[0].NewRow();
                    oldRow = fizickeIzBaze1.Tables[0].Rows[j];
                   
                    for (int i = 0; i < oldRow.ItemArray.Length; i++)
                    {
                        newRow[i] = oldRow[i];
                    }

                    fizickeIzBaze2.Tables[0].Rows.Add(newRow);
                }

                // Sends every added row to the target database as an INSERT generated by builder2.
                adapter2.Update(fizickeIzBaze2);
                return true;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                throw (ex);
            }
        }

		public DataTable VratiPravneNovi()
		{
			return DataManager.ExecuteQuery(Konstante.connString, queryPravna, tableName);
		}

        /// <summary>
        /// Each non-empty criterion is raw SQL appended verbatim after " and ", with no escaping;
        /// for example {"IME like 'A%'", "", null} adds one condition. A null array throws before
        /// any query runs.
        /// </summary>
        public DataTable vratiFizickePretrazivanje(string[] criteria)
        {
            string myQuery = queryFizicka;
            for (int j = 0; j < criteria.Length; j++)
            {
                if (criteria[j] != null && criteria[j] != "")
                {
                    myQuery += " and " + criteria[j];
                }
            }

            return DataManager.ExecuteQuery(Konstante.connString, myQuery, tableName);
        }

        public DataTable vratiPravnePretrazivanje(string[] criteria)
		{
			string myQuery = queryPravna;

			for (int j = 0; j < criteria.Length; j++)
			{
				if (criteria[j] != null && criteria[j] != "")
				{
					myQuery += " and " + criteria[j];
				}
			}
			return DataManager.ExecuteQuery(Konstante.connString, myQuery, tableName);
		}

        /// <summary>
        /// Returns null for an empty card number or when no row matches; otherwise loads the full
        /// record for the first matching ID through vratiFizicku.
        /// </summary>
        public Fizicka vratiFizickuPoKarticiKupca(string karticaKupca)
        {
            if (string.IsNullOrEmpty(karticaKupca))
                return null;
            string myQuery = "select ID from " + tableName + " where KARTICA_KUPCA = '" + Esc(karticaKupca) + "'";
            DataTable pom = DataManager.ExecuteQuery(Konstante.connString, myQuery, tableName);
            if (pom == null || pom.Rows.Count == 0)
                return null;
            else
            {
                long idKupca = Convert.ToInt64(pom.Rows[0][0].ToString());
                return vratiFizicku(idKupca);
            }
        }

		/// <summary>
		/// Returns a new empty Fizicka rather than null when the ID is not found, unlike the card
		/// lookup. Values are read by column position, so the FIZICKA column order must match these
		/// indexes; positions 15 and 22 are not read.
		/// </summary>
		public Fizicka vratiFizicku(long id)
		{
			string myQuery = "select * from " + tableName + " where ID = " + id + "";
			DataTable pom = DataManager.ExecuteQuery(Konstante.connString, myQuery, tableName);
			if (pom == null || pom.Rows.Count == 0)
			{
				return new Fizicka();
			}
			else
			{
				Fizicka fizicka = new Fizicka();
				fizicka.Id = Convert.ToInt64(pom.Rows[0][0].ToString());
				fizicka.MBG = pom.Rows[0][1].ToString();
				fizicka.Ime = pom.Rows[0][2].ToString();
				fizicka.Prezime = pom.Rows[0][3].ToString();
				fizicka.Ulica = pom.Rows[0][4].ToString();
				fizicka.KucniBroj = pom.Rows[0][5].ToString();
				// Convert.ToInt32 throws if the POSTA value is empty, so every loaded row needs a
				// post ID.
				fizicka.Posta = Convert.ToInt32(pom.Rows[0][6].ToString());
                fizicka.Tel1 = pom.Rows[0][7].ToString();
                fizicka.Tel2 = pom.Rows[0][8].ToString();
				fizicka.Fax = pom.Rows[0][9].ToString();
				fizicka.Mob1 = pom.Rows[0][10].ToString();
				fizicka.Mob2 = pom.Rows[0][11].ToString();
				fizicka.Email1 = pom.Rows[0][12].ToString();
				fizicka.Email2 = pom.Rows[0][13].ToString();
				fizicka.Www = pom.Rows[0][14].ToString();
				fizicka.Naziv = pom.Rows[0][16].ToString();
				fizicka.NazivDodatno = pom.Rows[0][17].ToString();
				fizicka.KontaktOsoba = pom.Rows[0][18].ToString();
				// The column text is converted with Convert.ToBoolean, so it must read "True" or
				// "False".
				fizicka.Pravna = Convert.ToBoolean(pom.Rows[0][19].ToString());
				fizicka.Drzava = pom.Rows[0][20].ToString();
				fizicka.OIB = pom.Rows[0][21].ToString();
				fizicka.VAT_ID = pom.Rows[0][23].ToString();
                fizicka.KarticaKupca = pom.Rows[0]["KARTICA_KUPCA"].ToString();
                double postotak = 0.0;
                // An empty or unparsable discount leaves postotak at 0, so a row without a
                // discount loads as 0.0.
                double.TryParse(pom.Rows[0]["KARTICA_KUPCA_POPUST"].ToString(), out postotak);
                fizicka.KarticaKupcaPopust = postotak;

                //kako se ne spremaju vise u bazu postanski broj drzava i mjesto, sad se saljemo sa id, pa to retchamo iz baze
                Posta posta = new PosteManager().vratiPostuPoID(fizicka.Posta);
                // Overwrites the country read from the row a few steps earlier with the country of
                // the linked post record.
                fizicka.Drzava = posta.Drzava;

                return fizicka;
			}
		}

		public bool fizickaJeVecUBazi(string MBG)
		{
            return false;
		}

		/// <summary>
		/// The ID comes from fizicka.Id and is not generated here. A null card number passes the !=
		/// "" test but the lookup returns null for it, so the insert goes ahead.
		/// </summary>
		public void unosFizicku(Fizicka fizicka, out string error)
		{
            error = "";

            if (fizicka.KarticaKupca != "")
            {
                if (vratiFizickuPoKarticiKupca(fizicka.KarticaKupca) != null)
                {
                    error = PodaciOTvrtci.jezikHrvatski ? "Kupac sa karticom '" + fizicka.KarticaKupca + "' je već unesen u bazu!" : "Kupec z številko kartice '" + fizicka.KarticaKupca + "' je že vpisan v bazo!";
                    return;
                }
            }

            string sql = "insert into " + tableName + " (ID, MBG, IME, PREZIME, ULICA, KUCNI_BROJ, POSTA, TELEFON1, TELEFON2, FAX, MOBITEL1, MOBITEL2, " +
				"EMAIL1, EMAIL2, WWW, IME_PREZIME_NAZIV, NAZIV, NAZIV_DODATNO, KONTAKT_OSOBA, PRAVNA, DRZAVA, VAT_ID, OIB, KARTICA_KUPCA, KARTICA_KUPCA_POPUST) values (" +
                fizicka.Id + ", '" + Esc(fizicka.MBG) + "', '" + Esc(fizicka.Ime) + "', '" + Esc(fizicka.Prezime) + "', " +
				"'" + Esc(fizicka.Ulica) + "', '" + Esc(fizicka.KucniBroj) + "', " + fizicka.Posta + ", '" + Esc(fizicka.Tel1) + "', '" + 
				Esc(fizicka.Tel2) + "', '" + Esc(fizicka.Fax) + "', '" + Esc(fizicka.Mob1) + "'," +
				"'" + Esc(fizicka.Mob2) + "', '" + Esc(fizicka.Email1) + "', '" + Esc(fizicka.Email2) + "', '" + Esc(fizicka.Www) + "', " +
				"'" + Esc(fizicka.ImePrezimeNaziv) + "', '" + Esc(fizicka.Naziv) + "', '" + Esc(fizicka.NazivDodatno) + "', '" + Esc(fizicka.KontaktOsoba) + "', " +
				fizicka.Pravna.ToString() + ", '" + Esc(fizicka.Drzava) + "', '" + Esc(fizicka.VAT_ID) + "', '" + Esc(fizicka.OIB) + "', '" + Esc(fizicka.KarticaKupca) + "', " + fizicka.KarticaKupcaPopust.ToString().Replace(",",".") + ")";
			DataManager.ExecuteNonQuery(Konstante.connString, sql);
		}

		/// <summary>
		/// A card match with the same Id is this record itself, so only a match on another record
		/// counts as a duplicate.
		/// </summary>
		public void izmjenaFizicku(Fizicka fizicka, out string error)
		{
            error = "";
            if (fizicka.KarticaKupca != "")
            {
                Fizicka temp = vratiFizickuPoKarticiKupca(fizicka.KarticaKupca);
                if (temp != null && temp.Id != fizicka.Id)
                {
                    error = PodaciOTvrtci.jezikHrvatski ? "Kupac sa karticom '" + fizicka.KarticaKupca + "' je već unesen u bazu!" : "Kupec z številko kartice '" + fizicka.KarticaKupca + "' je že vpisan v bazo!";
                    return;
                }
            }
            // Writes every column, including the stored IME_PREZIME_NAZIV recomputed from the
            // current names, and sets ID to the same value it filters by, so the key does not
            // change.
            string sql = "update " + tableName + " set ID = " + fizicka.Id + ", MBG = '" + Esc(fizicka.MBG) + "', IME = '" + Esc(fizicka.Ime) + "', PREZIME = '" +
				Esc(fizicka.Prezime) + "', ULICA = '" + Esc(fizicka.Ulica) + "', KUCNI_BROJ = '" + Esc(fizicka.KucniBroj) + "', POSTA = " +
				fizicka.Posta + ", TELEFON1 = '" + Esc(fizicka.Tel1) + "', TELEFON2 = '" + Esc(fizicka.Tel2) + "', FAX = '" + Esc(fizicka.Fax) + "', MOBITEL1 = '" + Esc(fizicka.Mob1) + "', " +
				"MOBITEL2 = '" + Esc(fizicka.Mob2) + "', EMAIL1 = '" + Esc(fizicka.Email1) + "', EMAIL2 = '" + Esc(fizicka.Email2) + "', WWW = '" + Esc(fizicka.Www) + "', " +
				"IME_PREZIME_NAZIV = '" + Esc(fizicka.ImePrezimeNaziv) + "', NAZIV = '" + Esc(fizicka.Naziv) + "', NAZIV_DODATNO = '" + Esc(fizicka.NazivDodatno) + "', KONTAKT_OSOBA = '" + 
				Esc(fizicka.KontaktOsoba) + "', PRAVNA = " + fizicka.Pravna.ToString() + ", DRZAVA = '" + Esc(fizicka.Drzava) + "', " +
				"VAT_ID = '" + Esc(fizicka.VAT_ID) + "', OIB = '" + Esc(fizicka.OIB) + "', KARTICA_KUPCA = '" + Esc(fizicka.KarticaKupca) + "', " +
                "KARTICA_KUPCA_POPUST = " + fizicka.KarticaKupcaPopust.ToString().Replace(",", ".") + " where ID = " + fizicka.Id;
			DataManager.ExecuteNonQuery(Konstante.connString, sql);
		}

		public void izbrisiFizicku(long id)
		{
			string sql = "delete from " + tableName +  " where ID = " + id;
			DataManager.ExecuteNonQuery(Konstante.connString, sql);
		}

		/// <summary>
		/// Returns the stored combined name, or an empty string when no row has that ID.
		/// </summary>
		public string VratiNazivIliImeStranke(long id)
		{
			string myQuery = "select IME_PREZIME_NAZIV from " + tableName + " WHERE ID = " + id;
			DataTable pom = DataManager.ExecuteQuery(Konstante.connString, myQuery, tableName);
			if (pom == null || pom.Rows.Count == 0)
			{
				return string.Empty;
			}
			else
			{
				return pom.Rows[0][0].ToString();
			}
		}

		/// <summary>
		/// Returns the largest ID plus one, e.g. 42 when the maximum is 41; on an empty table
		/// max(ID) is NULL, its text is empty, and the result is 0.
		/// </summary>
		public long vratiSljedeciRedniBrojStranke()
		{
			string myQuery = "select max(ID) from " + tableName;
			DataTable pom = DataManager.ExecuteQuery(Konstante.connString, myQuery, tableName);
            if (pom == null || pom.Rows.Count == 0 || pom.Rows[0][0].ToString() == string.Empty)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(pom.Rows[0][0].ToString()) + 1;
            }
		}
	}
}
