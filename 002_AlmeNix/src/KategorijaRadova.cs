/*
 * Reads and writes rows of the KATEGORIJA_RADOVA table by building SQL text and passing it, with
 * Konstante.connString, to DataManager.ExecuteQuery or ExecuteNonQuery. KategorijaRadova carries
 * one row's values, and the insert and update methods splice its KategorijaId, Sifra and
 * Kategorija into the command. A caller needing a fresh key reads it from
 * vratiSljedeciRedniBrojKategorijaRadova before inserting. Setting KategorijaId also overwrites
 * Sifra, so a differing Sifra must be assigned after the id.
 */
using System;
using System.Data;

namespace AlmeNix
{
    public class KategorijaRadovaManager
    {
        private string tableName = "KATEGORIJA_RADOVA";

        /// <summary>
        /// Doubles each single quote so the value stays inside one SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null comes back as null, which then concatenates as empty text.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataTable vratiKategorijeRadova()
        {
            string cmd = "select * from " + tableName;
            return DataManager.ExecuteQuery(Konstante.connString, cmd, tableName);
        }

        public DataTable vratiKategorijeRadovaPretrazivanje(string kategorija)
        {
            // The text is wrapped in % on both sides, so any Kategorija containing it matches; an
            // empty or null search becomes '%%' and matches every non-null row.
            string cmd = "select * from " + tableName + " where Kategorija  LIKE '%" + escapeSql(kategorija) + "%'";
            return DataManager.ExecuteQuery(Konstante.connString, cmd, tableName);
        }

        public DataTable vratiKategorijuRadova(long katMatId)
        {
            string cmd = "select * from " + tableName + " " +
                         "where KategorijaID = " + katMatId;
            return DataManager.ExecuteQuery(Konstante.connString, cmd, tableName);
        }

        public bool kategorijaRadovaJeVecUBazi(long katMatId)
        {
            DataTable dt = vratiKategorijuRadova(katMatId);
            // A null table and a table with no rows both count as absent.
            return (!(dt == null || dt.Rows.Count == 0));
        }

        public void unosKategorijeRadova(KategorijaRadova kategorija)
        {
            string cmd = "insert into " + tableName + " " +
                       "(KategorijaID, " +
                              "Sifra, " +
                              "Kategorija) " +
                       "values " +
                         "(" + kategorija.KategorijaId + ", " +
                               kategorija.Sifra + ", " +
                         "'" + escapeSql(kategorija.Kategorija) + "')";

            DataManager.ExecuteNonQuery(Konstante.connString, cmd, true);
        }

        public void izmjenaKategorijaRadova(KategorijaRadova kategorija, long stariId)
        {
            // The row is found by stariId, so the key itself can be changed in this same
            // statement.
            string cmd = "update " + tableName + " " +
                       "set KategorijaID = " + kategorija.KategorijaId + ", " +
                              "Sifra = " + kategorija.Sifra + ", " +
                              "Kategorija = " + "'" + escapeSql(kategorija.Kategorija) + "' " +
                       "where KategorijaID = " + stariId;

            DataManager.ExecuteNonQuery(Konstante.connString, cmd, true);
        }

        public void izbrisiKategorijuRadova(long katMatId)
        {
            string cmd = "delete from " + tableName + " " +
                       "where KategorijaID = " + katMatId;

            DataManager.ExecuteNonQuery(Konstante.connString, cmd, true);
        }

        public long vratiSljedeciRedniBrojKategorijaRadova()
        {
            string cmd = "select max(KategorijaID) from " + tableName;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, cmd, tableName);
            // On an empty table max() yields a database null whose text is empty, so the result is
            // 1; with a maximum of 7 the result is 8.
            return (!((dt == null || dt.Rows.Count == 0) || dt.Rows[0][0].ToString() == string.Empty))
                ? Convert.ToInt64(dt.Rows[0][0].ToString()) + 1
                : 1;
        }
    }

    public class KategorijaRadova
    {
        long kategorijaId;
        public long KategorijaId
        {
            get { return kategorijaId; }
            set
            {
                kategorijaId = value;
                // Assigning the id resets Sifra to the same value.
                this.sifraKategorije = value;
            }
        }

        long sifraKategorije = 0;
        public long Sifra
        {
            get { return sifraKategorije; }
            set { sifraKategorije = value; }
        }

        string kategorija;
        public string Kategorija
        {
            get { return kategorija; }
            set {
                // Empty text is stored as a single space, while null is kept as null.
                if (value == string.Empty) {
                    value = " ";
                }
                  kategorija = value; }
        }
    }
}
