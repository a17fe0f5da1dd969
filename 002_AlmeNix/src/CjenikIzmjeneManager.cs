/*
 * Reads and writes price-change records in CJENIK_IZMJENE and their per-item rows in
 * CJENIK_IZMJENE_POSTAVKE. The two tables are linked by the header ID, which the detail rows store
 * in CJENIK_POPUSTI_ID. Every statement is built as SQL text and run through DataManager with
 * Konstante.connString. String values pass through tekstZaBazu before being quoted, while numbers
 * and dates are formatted inline. vratiSljedeciID supplies a fresh header ID and
 * vratiSljedeciRedniBrojCjenikIzmjeneUTekucojGodini the next yearly number. Detail rows must carry
 * the header's ID so that the delete removes them with it.
 */
using System;
using System.Data;

namespace AlmeNix
{
    /// <summary>
    /// Class za management tablice:
    /// 
    /// CJENIK_IZMJENE
    /// </summary>
    public class CjenikIzmjeneManager
    {
        string tableName = "CJENIK_IZMJENE";
        string tableNameDetalji = "CJENIK_IZMJENE_POSTAVKE";

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal; for example a'b
        /// becomes a''b. A null value gives an empty string.
        /// </summary>
        private static string tekstZaBazu(object vrijednost)
        {
            return vrijednost == null ? "" : vrijednost.ToString().Replace("'", "''");
        }

        /// <summary>
        /// A year without four digits, such as 0 or 99999, drops the date filter and returns every
        /// record. The dates are built only for a four-digit year.
        /// </summary>
        public DataTable VratiCjenikIzmjene(int godina)
        {
            string query = "select ID, REDNI_BROJ, DATUM_OD, DATUM_DO, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN from " + this.tableName;
            // For 2024 the range runs from the start-of-day value of 1 January to the end-of-day
            // value of 31 December, both formatted by Konstante.
            if (godina.ToString().Length == 4)
                query = "select ID, REDNI_BROJ, DATUM_OD, DATUM_DO, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN from " + this.tableName + " where DATUM_OD BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(godina, 1, 1)) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(godina, 12, 31));
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        public CjenikIzmjene vratiCjenikIzmjenu(string cjenikIzmjenaId)
        {
            string query = "SELECT ID, REDNI_BROJ, DATUM_OD, DATUM_DO, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN  FROM " + this.tableName + " where ID = '" + tekstZaBazu(cjenikIzmjenaId) + "'";
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            // Returns null when no table comes back or no row matches, so callers must check the
            // result before using it.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;
            CjenikIzmjene ci = new CjenikIzmjene();
            // The ID is taken from the argument rather than read back from the row.
            ci.Id = cjenikIzmjenaId;
            ci.RedniBroj = Convert.ToInt64(dataTable.Rows[0]["REDNI_BROJ"].ToString());
            ci.datumOd = Convert.ToDateTime(dataTable.Rows[0]["DATUM_OD"].ToString());
            // A DATUM_DO that cannot be converted, such as the empty text of a NULL column, is
            // ignored, and datumDo keeps whatever the new object holds.
            try
            {
                ci.datumDo = Convert.ToDateTime(dataTable.Rows[0]["DATUM_DO"].ToString());
            }
            catch { }
            ci.Naziv = dataTable.Rows[0]["NAZIV"].ToString();
            ci.zaposleniId = Convert.ToInt32(dataTable.Rows[0]["ZAPOSLENI_ID"].ToString());
            // PRISUSTVOVALI is the column behind Napomena here, in the insert and in the update.
            ci.Napomena = dataTable.Rows[0]["PRISUSTVOVALI"].ToString();
            // Convert.ToBoolean on text accepts only True or False in any letter case, so the
            // column's text form must be one of those.
            ci.Zavrsen = Convert.ToBoolean(dataTable.Rows[0]["ZAVRSEN"].ToString());
            return ci;
        }

        /// <summary>
        /// Builds an update that sets ZAVRSEN to 1 for one ID. When samoCommand is true the text is
        /// only returned for the caller to run; otherwise it is also executed. Either way the same
        /// text comes back.
        /// </summary>
        public string cjenikIzmjenaSinhronizirana(string cjenikIzmjenaId, bool samoCommand)
        {
            string sqlCommand = "update  " + tableName +" set ZAVRSEN =  " + 1 + "  WHERE ID = '" + tekstZaBazu(cjenikIzmjenaId) + "'";
            if (!samoCommand)
            DataManager.ExecuteNonQuery(Konstante.connString, sqlCommand, true);
            return sqlCommand;
        }

        public void unosCjenikIzmjene(CjenikIzmjene ci)
        {
            // Dates are quoted after Konstante.ToLongDateString formats them, and the finished
            // flag goes in unquoted through Konstante.vratiBoolNoZaBazu.
            string sqlComand = "insert into " + this.tableName + " (ID, REDNI_BROJ, DATUM_OD, DATUM_DO, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN)  values ('" + tekstZaBazu(ci.Id) + "', " +
            ci.RedniBroj + ", '" + Konstante.ToLongDateString(ci.datumOd) + "', '" + Konstante.ToLongDateString(ci.datumDo) + "', '" + tekstZaBazu(ci.Naziv) + "', " +
            ci.zaposleniId + ", '" + tekstZaBazu(ci.Napomena) + "', "+ Konstante.vratiBoolNoZaBazu(ci.Zavrsen) +")";
            DataManager.ExecuteNonQuery(Konstante.connString, sqlComand, true);
        }

        public void izmjenaCjenikIzmjena(CjenikIzmjene ci)
        {
            // Rewrites every column except ID and ZAVRSEN, so the finished state changes only
            // through the insert or cjenikIzmjenaSinhronizirana.
            string sqlCommand = "UPDATE " + tableName + " SET REDNI_BROJ = " + ci.RedniBroj + ", DATUM_OD = '" + Konstante.ToLongDateString(ci.datumOd) + "', DATUM_DO = '" + Konstante.ToLongDateString(ci.datumDo) + "', NAZIV = '" + tekstZaBazu(ci.Naziv) + "', ZAPOSLENI_ID = " + ci.zaposleniId + ", PRISUSTVOVALI =  '" + tekstZaBazu(ci.Napomena) + "'  WHERE ID = '" + tekstZaBazu(ci.Id) + "'";
            DataManager.ExecuteNonQuery(Konstante.connString, sqlCommand, true);
        }

        public void unosCjenikIzmjenePostavke(CjenikIzmjenaPostavka postavke)
        {
            // Numeric text follows the current culture, which may use a comma as the decimal
            // separator. Replacing it gives a dot literal, so 12,50 becomes 12.50. These numbers
            // go into the statement unquoted.
            string cijenaVP = postavke.CijenaProdajnaVP.ToString().Replace(',', '.');
            string cijenaMP = postavke.CijenaProdajnaMP.ToString().Replace(',', '.');
            string cijenaVPnova = postavke.CijenaProdajnaNovaVP.ToString().Replace(',', '.');
            string cijenaMPnova = postavke.CijenaProdajnaNovaMP.ToString().Replace(',', '.');
            string pdv = postavke.PDVstopa.ToString().Replace(',', '.');
            string popust = postavke.Popust.ToString().Replace(',', '.');
            string kolicina = postavke.kolicina.ToString().Replace(',', '.');
            // Value order must match the column list: the header ID, the material, kolicina, the
            // two current prices, the two new prices, then the discount.
            string sqlComand = "insert into " + this.tableNameDetalji + " (CJENIK_POPUSTI_ID , MATERIJAL_ID, KOLICINA, CIJENA_PRODAJNA_VP, CIJENA_PRODAJNA_MP, CIJENA_PRODAJNA_NOVA_VP, CIJENA_PRODAJNA_NOVA_MP, POPUST)  values ('" + tekstZaBazu(postavke.CjenikIzmjenaId) + "', '" +
            tekstZaBazu(postavke.MaterijalId) + "', " + kolicina + ", " + cijenaVP + ", " + cijenaMP + ", " + cijenaVPnova + ", " + cijenaMPnova + ", " + popust  +")";
            DataManager.ExecuteNonQuery(Konstante.connString, sqlComand, true);
        }

        public long vratiSljedeciRedniBrojCjenikIzmjeneUTekucojGodini()
        {
            // Only headers whose DATUM_OD falls in the current calendar year count, so numbering
            // starts again at 1 each year.
            string query = "select max(REDNI_BROJ) from " + tableName + " where DATUM_OD >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(DateTime.Now.Year, 1, 1)) 
                + " and DATUM_OD <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(DateTime.Now.Year, 12, 31)); 
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            // MAX over no rows yields NULL, whose text is empty, so the first record of a year
            // gets 1.
            if (dataTable == null || dataTable.Rows == null || dataTable.Rows[0] == null || dataTable.Rows[0][0] == null || dataTable.Rows[0][0].ToString() == string.Empty)
            {
                return 1;
            }
            string response = dataTable.Rows[0][0].ToString();
            // If the highest number this year is 7, this returns 8.
            return Convert.ToInt64(response) + 1;
        }


        public string vratiSljedeciID()
        {
            // A random GUID string, created without asking the database.
            return Guid.NewGuid().ToString();
        }


        public void izbrisiCjenikIzmjena(string cjenikIzmjenaId)
        {
            string izbrisiSCommand = "delete from  " + tableName + " where ID = '" + tekstZaBazu(cjenikIzmjenaId) + "'";
            string sqlCommandDetalji = "delete from  " + tableNameDetalji + " where CJENIK_POPUSTI_ID = '" + tekstZaBazu(cjenikIzmjenaId) + "'";
            // The header is deleted before its detail rows, as two separate commands matched on
            // the same ID.
            DataManager.ExecuteNonQuery(Konstante.connString, izbrisiSCommand, true);
            DataManager.ExecuteNonQuery(Konstante.connString, sqlCommandDetalji, true);

        }

    }
}
