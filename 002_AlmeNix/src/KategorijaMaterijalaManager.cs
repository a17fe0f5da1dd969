using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Klasa koja sadrzi sve operacije nad kategorijama materijala
    /// </summary>
    public class KategorijaMaterijalaManager
    {
        private string tableName = "KATEGORIJA_MATERIJALA";

        /// <summary>
        /// Vraca tablicu svih kategorija materijala u bazi
        /// </summary>
        /// <returns></returns>
        public DataTable vratiKategorijeMaterijala()
        {
            string selectCommand = "select * from " + tableName;

            return DataManager.ExecuteQuery(Konstante.connString, selectCommand, tableName);
        }

        /// <summary>
        /// Kopira sve kategorije materijala iz izvorne baze u ponornu bazu
        /// </summary>
        /// <returns></returns>
        public bool prekopirajKategorijeUBazuSConnStringom(string connStringIzvorna, string connStrPonorna)
        {
            DataSet izvornaDS = new DataSet();
            DataSet ponornaDS = new DataSet();
            SqlDataAdapter izvornaDA;

            string selectCommand = "select * FROM KATEGORIJA_MATERIJALA";

            try
            {
                SqlConnection conn = new SqlConnection(connStringIzvorna);
                izvornaDA = new SqlDataAdapter(selectCommand, conn);
                SqlCommandBuilder cbI = new SqlCommandBuilder(izvornaDA);
                // AddWithKey loads the primary key, which the command builder needs to generate
                // the insert command for Update.
                izvornaDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                izvornaDA.Fill(izvornaDS);

                // The target table is emptied only once the source has been read, so a failed
                // read leaves the target as it was.
                DataManager.ExecuteNonQuery(connStrPonorna, "DELETE FROM KATEGORIJA_MATERIJALA", true);

                SqlConnection connP = new SqlConnection(connStrPonorna);
                SqlDataAdapter ponornaDA = new SqlDataAdapter(selectCommand, connP);
                SqlCommandBuilder cbP = new SqlCommandBuilder(ponornaDA);
                ponornaDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                ponornaDA.Fill(ponornaDS);
                // The target DataSet holds no changes here, so this Update sends nothing to the
                // database.
                ponornaDA.Update(ponornaDS);

                DataRow noviRed;
                DataRow stariRed;

                for (int i = 0; i < izvornaDS.Tables[0].Rows.Count; i++)
                {
                    noviRed = ponornaDS.Tables[0].NewRow();
                    stariRed = izvornaDS.Tables[0].Rows[i];
                    for (int j = 0; j < stariRed.ItemArray.Length; j++)
                    {
                        // Columns are copied by position, so both tables must have the same column
                        // order and count.
                        noviRed[j] = stariRed[j];
                    }
                    ponornaDS.Tables[0].Rows.Add(noviRed);
                }
                // Every copied row is in the Added state, so this Update issues one INSERT per
                // row.
                ponornaDA.Update(ponornaDS);

                return true;
            }
            catch (Exception ex)
            {
                String greska = ex.Message;
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }
        }

        /// <summary>
        /// Vraca tablicu kategorija materijala za zadan uvijet u bazi
        /// </summary>
        /// <returns></returns>
        public DataTable vratiKategorijeMaterijalaPretrazivanje(String kategorija)
        {
            // Quotes are doubled, but % and _ in the search text still act as LIKE wildcards; an
            // empty text matches every row.
            string selectCommand = "select * from " + tableName + " where Kategorija  LIKE '%" + escapeSql(kategorija) +
                                    "%'";

            return DataManager.ExecuteQuery(Konstante.connString, selectCommand, tableName);
        }

        /// <summary>
        /// Vraca kategoriju sa zadanim id-em u bazi
        /// </summary>
        /// <param name="katMatId">Id kategorije materijala</param>
        /// <returns></returns>
        public DataTable vratiKategorijuMaterijala(long katMatId)
        {
            string selectCommand = "select * from " + tableName + " where KategorijaID = " + katMatId;

            return DataManager.ExecuteQuery(Konstante.connString, selectCommand, tableName);
        }

        public string vratiCommandZaComboBox()
        {
            return "SELECT KategorijaID AS ID, Kategorija AS NAZIV FROM KATEGORIJA_MATERIJALA ORDER BY Kategorija";
        }       

        /// <summary>
        /// Vraca kategoriju sa zadanim idom u bazi kao objekt
        /// </summary>
        /// <param name="katMatId">Id kategorije materijala</param>
        /// <returns></returns>
        public KategorijaMaterijala vratiKategorijuMaterijalaKaoObjekt(long katMatId)
        {
            string selectCommand = "select * from " + tableName + " where KategorijaID = " + katMatId;

            DataTable tablica = DataManager.ExecuteQuery(Konstante.connString, selectCommand, tableName);

            if (tablica == null || tablica.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                KategorijaMaterijala kategorija = new KategorijaMaterijala();

                // Columns are read by position: 0 is the id, 1 the code, 2 the name. The code is
                // read after the id because setting the id overwrites it.
                kategorija.KategorijaId = Convert.ToInt64(tablica.Rows[0][0].ToString());
                kategorija.SifraKategorije = Convert.ToInt64(tablica.Rows[0][1].ToString());
                kategorija.Kategorija = tablica.Rows[0][2].ToString();
                return kategorija;
            }
        }

        /// <summary>
        /// Provjerava da li kategorija sa zadanim idom u bazi vec postoji
        /// </summary>
        /// <param name="katMatId">Id kategorije materijala</param>
        /// <returns></returns>
        public bool kategorijaMaterijalaJeVecUBazi(long katMatId)
        {
            DataTable tablica = vratiKategorijuMaterijala(katMatId);

            if (tablica == null || tablica.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Unosi novu kategoriju materijala u bazu
        /// </summary>
        /// <param name="kategorija">Objekt koji predstavlja kategoriju materijala</param>
        public void unosKategorijeMaterijala(KategorijaMaterijala kategorija)
        {
            // The name is escaped because it is user text; the numeric fields are concatenated
            // directly. A null name gives empty text inside quotes, not SQL NULL.
            string selectCommand = "insert into " + tableName + " (KategorijaID, SifraKategorije, Kategorija) values (" +
                                    kategorija.KategorijaId + ", " + kategorija.SifraKategorije + 
                                    ", '" + escapeSql(kategorija.Kategorija) + "')";

            DataManager.ExecuteNonQuery(Konstante.connString, selectCommand, true);
        }

        /// <summary>
        /// Mijenja podatke kategorije materijala u bazi
        /// </summary>
        /// <param name="kategorija">Objekt koji predstavlja kategoriju materijala</param>
        /// <param name="stariId">Id kategorije prije promjene</param>
        public void izmjenaKategorijaMaterijala(KategorijaMaterijala kategorija, long stariId)
        {
            // The id itself can change; stariId finds the row, and the new id must not collide
            // with another row.
            string selectCommand = "update " + tableName + " set KategorijaID = " + kategorija.KategorijaId +
                                    ", SifraKategorije = " + kategorija.SifraKategorije + ", Kategorija = '" + 
                                    escapeSql(kategorija.Kategorija) + "' where KategorijaID = " + stariId;

            DataManager.ExecuteNonQuery(Konstante.connString, selectCommand, true);
        }

        /// <summary>
        /// Brise kategoriju materijala iz baze
        /// </summary>
        /// <param name="katMatId">Id kategorije materijala</param>
        public void izbrisiKategorijuMaterijala(long katMatId)
        {
            string selectCommand = "delete from " + tableName + " where KategorijaID = " + katMatId;

            DataManager.ExecuteNonQuery(Konstante.connString, selectCommand, true);
        }

        /// <summary>
        /// Vraca sljedeci redni broj kategorije materijala
        /// </summary>
        /// <returns></returns>
        public long vratiSljedeciRedniBrojKategorijaMaterijala()
        {
            // MAX returns one row with NULL on an empty table, which is handled below as 1.
            string selectCommand = "select max(KategorijaID) from " + tableName;

            DataTable tablica = DataManager.ExecuteQuery(Konstante.connString, selectCommand, tableName);

            if (tablica == null || tablica.Rows.Count == 0)
            {
                return 1;
            }
            else if (tablica.Rows[0][0].ToString() == string.Empty)
            {
                return 1;
            }
            else
            {
                // Example: if the highest id is 41, the method returns 42. This is not reserved,
                // so two concurrent callers can get the same number.
                return Convert.ToInt64(tablica.Rows[0][0].ToString()) + 1;
            }
        }

        private static string escapeSql(string vrijednost)
        {
            // Doubling single quotes makes O'Brien become O''Brien inside a SQL literal.
            return vrijednost == null ? null : vrijednost.Replace("'", "''");
        }
    }
}
