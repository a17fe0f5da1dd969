/*
 * Keeps supplier rows in the DOBAVLJACI table and reads them back as Dobavljac objects, using
 * DataManager with the connection string from Konstante. Lookup, search, insert, update and delete
 * all build SQL text. Text values go through Escape and are placed in quoted literals, while
 * numbers such as ID and POSTA are added directly. unosDobavljaca writes whatever Id the object
 * holds, and vratiSljedeciID gives the next one from the current maximum. A separate routine
 * copies every supplier row from one database into another, emptying the target first.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace AlmeNix
{
    public class DobavljaciManager
    {
        private static string tableName = "DOBAVLJACI";
        /// <summary>
        /// Joins each supplier to its POSTA row and adds the postal number, name and country under
        /// aliased names. Because the join is an INNER JOIN, suppliers without a matching POSTA row
        /// are left out, as are rows with ID -1 or lower. The where clause is already open, so
        /// vratiDobavljacePretrazivanje can add more conditions with " and ".
        /// </summary>
        private static string queryDobavljac = "select " + tableName + ".*, POSTA.BROJ AS POSTA_BROJ, POSTA.IME AS POSTA_IME, POSTA.DRZAVA AS POSTA_DRZAVA " +
                                           " from " + tableName + " INNER JOIN POSTA ON POSTA.ID = " + tableName + ".POSTA " +
                                           " where " + tableName + ".ID  > -1";

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, so O'Neil becomes
        /// O''Neil. Null stays null, and concatenation then turns it into an empty literal ''.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true or rethrows the exception; it never returns false. Values are copied by
        /// column position, so the source and target tables must have the same columns in the same
        /// order.
        /// </summary>
        public bool prekopirajDobavljaceUBazuSConnStringom(string connStringIzvorna, string connStrPonorna)
        {
            DataSet dsIzvorna = new DataSet();
            DataSet dsPonorna = new DataSet();

            SqlDataAdapter adapter;
            string strCommand = "select * FROM DOBAVLJACI";

            try
            {
                // Dohvata izvornu tablicu
                SqlConnection objConnn = new SqlConnection(connStringIzvorna);
                adapter = new SqlDataAdapter(strCommand, objConnn);
                SqlCommandBuilder cmdb = new SqlCommandBuilder(adapter);
                // AddWithKey loads the primary key into the schema, which SqlCommandBuilder needs
                // to generate the write commands.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(dsIzvorna);

                //ocisti tablicu
                DataManager.ExecuteNonQuery(connStrPonorna, "DELETE FROM DOBAVLJACI", true);

                // Dohvata ponorni skup
                SqlConnection objConn = new SqlConnection(connStrPonorna);
                adapter = new SqlDataAdapter(strCommand, objConn);
                SqlCommandBuilder cmdb1 = new SqlCommandBuilder(adapter);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // Filling from the now empty target gives its schema with zero rows, so the rows
                // added below are all new.
                adapter.Fill(dsPonorna);
                adapter.Update(dsPonorna);


                //Kopiranje
                DataRow row2;
                DataRow row1;
                for (int i = 0; i < dsIzvorna.Tables[0].Rows.Count; i++)
                {
                    // The row is created from the target table so it has the target schema. Column
                    // j of the source row goes into column j of the new row.
                    row2 = dsPonorna.Tables[0].NewRow();
                    row1 = dsIzvorna.Tables[0].Rows[i];

                    for (int j = 0; j < row1.ItemArray.Length; j++)
                    {
                        row2[j] = row1[j];
                    }

                    dsPonorna.Tables[0].Rows.Add(row2);
                }

                // Sends each row added in the loop as an INSERT, using the command generated by
                // the builder bound to the target adapter.
                adapter.Update(dsPonorna);

                return true;
            }
            catch (Exception e)
            {
                string poruka = e.Message;
                throw e;
            }

        }

        /// <summary>
        /// Appends each non-null, non-empty element of criteria unchanged after " and ". For
        /// example, {"NAZIV like 'A%'", null, ""} yields "... where DOBAVLJACI.ID &gt; -1 and NAZIV
        /// like 'A%'". Each element must therefore be a complete SQL condition. A null array throws
        /// when Length is read.
        /// </summary>
        public DataTable vratiDobavljacePretrazivanje(string[] criteria)
        {
            string query = queryDobavljac;


            for (int i = 0; i < criteria.Length; i++)
            {
                if (criteria[i] != null && criteria[i] != "")
                {
                    query += " and " + criteria[i];

                }
            }


            return DataManager.ExecuteQuery(Konstante.connString, query, DobavljaciManager.tableName);
        }

        public bool izbrisiDobavljaca(long id)
        {
            // Refuses the delete and returns false while any primka_kalkulacija row still refers
            // to this supplier in DOBAVLJAČ. Otherwise it deletes the row and returns true.
            if (Convert.ToInt64(DataManager.ExecuteQuery(Konstante.connString, "select count(*) from primka_kalkulacija where DOBAVLJAČ = " + id, "DOB").Rows[0][0].ToString()) > 0)
                return false;

            string query = "delete from " + tableName + " where ID = " + id;
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            return true;
        }

        public long vratiSljedeciID()
        {
            string query = "select max(ID) from " + tableName;
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString, query, DobavljaciManager.tableName);

            // max(ID) on an empty table returns one row holding DBNull, whose ToString is empty,
            // so numbering starts at 1. Otherwise, a maximum of 41 gives 42.
            if (dataTable == null || dataTable.Rows == null || dataTable.Rows[0] == null || dataTable.Rows[0][0] == null ||
                dataTable.Rows[0][0].ToString() == string.Empty)
                return 1;

            string max = dataTable.Rows[0][0].ToString();

            return Convert.ToInt64(max) + 1;
        }

        /// <summary>
        /// Returns the distinct NAZIV values in result order, or an empty array when there are
        /// none. A null name appears as an empty string.
        /// </summary>
        public string[] vratiNazive()
        {
            string query = "select distinct NAZIV from " + tableName;
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString, query, DobavljaciManager.tableName);

            if (dataTable == null || dataTable.Rows == null || dataTable.Rows.Count == 0)
                return new string[] { };

            string[] narey = new string[dataTable.Rows.Count];
            for (int i = 0; i < narey.Length; i++)
            {
                narey[i] = dataTable.Rows[i][0].ToString();
            }

            return narey;
        }

        /// <summary>
        /// Columns are read by position: 0 ID, 1 MBG into OIB, 2 Naziv, 3 NazivDodatno, 4 Ulica, 5
        /// KucniBroj, 6 Posta, 7 to 14 phones, fax, emails and web, 15 KontaktOsoba and 17 VAT_ID.
        /// Column 16 is not read. An unknown id returns an empty new Dobavljac, not null. An empty
        /// POSTA makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        public Dobavljac vratiDobavljaca(long id)
        {
            string query = "select * from " + tableName + " where ID = " + id;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, DobavljaciManager.tableName);

            if (dt == null || dt.Rows.Count == 0)
                return new Dobavljac();

            Dobavljac p = new Dobavljac();
            p.Id = Convert.ToInt64(dt.Rows[0][0].ToString());
            p.OIB = dt.Rows[0][1].ToString();
            p.Ulica = dt.Rows[0][4].ToString();
            p.KucniBroj = dt.Rows[0][5].ToString();
            p.Posta = Convert.ToInt32(dt.Rows[0][6].ToString());


            p.Tel1 = dt.Rows[0][7].ToString();
            p.Tel2 = dt.Rows[0][8].ToString();
            p.Fax = dt.Rows[0][9].ToString();
            p.Mob1 = dt.Rows[0][10].ToString();
            p.Mob2 = dt.Rows[0][11].ToString();
            p.Email1 = dt.Rows[0][12].ToString();
            p.Email2 = dt.Rows[0][13].ToString();
            p.Www = dt.Rows[0][14].ToString();
            p.Naziv = dt.Rows[0][2].ToString();
            p.NazivDodatno = dt.Rows[0][3].ToString();
            p.KontaktOsoba = dt.Rows[0][15].ToString();

            p.VAT_ID = dt.Rows[0][17].ToString();

            return p;

        }

        /// <summary>
        /// Uses the same positional mapping as vratiDobavljaca for every row and fills the array in
        /// result order. An empty table gives an empty array.
        /// </summary>
        public Dobavljac[] vratiDobavljace()
        {
            string query = "select * from " + tableName;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, DobavljaciManager.tableName);

            if (dt == null || dt.Rows.Count == 0)
                return new Dobavljac[] { };

            Dobavljac[] kupci = new Dobavljac[dt.Rows.Count];
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                Dobavljac p = new Dobavljac();
                p.Id = Convert.ToInt64(dr[0].ToString());
                p.OIB = dr[1].ToString();
                p.Ulica = dr[4].ToString();
                p.KucniBroj = dr[5].ToString();
                p.Posta = Convert.ToInt32(dr[6].ToString());


                p.Tel1 = dr[7].ToString();
                p.Tel2 = dr[8].ToString();
                p.Fax = dr[9].ToString();
                p.Mob1 = dr[10].ToString();
                p.Mob2 = dr[11].ToString();
                p.Email1 = dr[12].ToString();
                p.Email2 = dr[13].ToString();
                p.Www = dr[14].ToString();
                p.Naziv = dr[2].ToString();
                p.NazivDodatno = dr[3].ToString();
                p.KontaktOsoba = dr[15].ToString();

                p.VAT_ID = dr[17].ToString();

                kupci[i++] = p;
            }


            return kupci;
        }

        /// <summary>
        /// Returns true if a non-empty OIB matches the MBG column or a non-empty VAT_ID matches
        /// VAT_ID. If both are empty, it runs no query and returns false.
        /// </summary>
        public bool dobavljacJeVecUBazi(string OIB, string VAT_ID)
        {
            bool doba = false;
            if (!string.IsNullOrEmpty(OIB))
            {
                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "select count(*) from " + tableName + " where MBG = '" + Escape(OIB) + "'", "DOB");
                if (Convert.ToInt64(dt.Rows[0][0].ToString()) > 0)
                    doba = true;


            }

            if (!string.IsNullOrEmpty(VAT_ID))
            {

                DataTable dtt = DataManager.ExecuteQuery(Konstante.connString, "select count(*) from " + tableName + " where VAT_ID = '" + Escape(VAT_ID) + "'", "DOB");
                if (Convert.ToInt64(dtt.Rows[0][0].ToString()) > 0)
                    doba = true;
            }

            return doba;
        }

        /// <summary>
        /// Columns are named in the INSERT, so table column order does not matter here. OIB is
        /// stored in MBG, the column that dobavljacJeVecUBazi checks. Posta is written unquoted as
        /// a number, and a null text field becomes ''.
        /// </summary>
        public void unosDobavljaca(Dobavljac dobavljac)
        {
            string query = "insert into " + DobavljaciManager.tableName +
                " (ID, MBG, ULICA, KUCNI_BROJ, POSTA, TELEFON1, TELEFON2, FAX, MOBITEL1, MOBITEL2," +
                " EMAIL1, EMAIL2,  WWW,  NAZIV, NAZIV_DODATNO, KONTAKT_OSOBA,   VAT_ID) values (" +
                dobavljac.Id +
                ", '" + Escape(dobavljac.OIB) + "'" +
                ", '" + Escape(dobavljac.Ulica) + "'" +
                ", '" + Escape(dobavljac.KucniBroj) + "'" +
                ", " + dobavljac.Posta + "" +
                ", '" + Escape(dobavljac.Tel1) + "'" +
                ", '" + Escape(dobavljac.Tel2) + "'" +
                ", '" + Escape(dobavljac.Fax) + "'" +
                ", '" + Escape(dobavljac.Mob1) + "'" +
                ", '" + Escape(dobavljac.Mob2) + "'" +
                ", '" + Escape(dobavljac.Email1) + "'" +
                ", '" + Escape(dobavljac.Email2) + "'" +
                ", '" + Escape(dobavljac.Www) + "'" +
                ", '" + Escape(dobavljac.Naziv) + "'" +
                ", '" + Escape(dobavljac.NazivDodatno) + "'" +
                ", '" + Escape(dobavljac.KontaktOsoba) + "'" +

                ", '" + Escape(dobavljac.VAT_ID) + "'" +
                " )";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Overwrites every listed column of the row whose ID equals dobavljac.Id, and sets ID to
        /// that same value. If no row has that ID, the statement changes nothing.
        /// </summary>
        public void izmjenaDobavljaca(Dobavljac dobavljac)
        {

            string query = "update " + DobavljaciManager.tableName +
                    " set ID = " + dobavljac.Id +
                    ", MBG = '" + Escape(dobavljac.OIB) + "'" +
                    ", ULICA = '" + Escape(dobavljac.Ulica) + "'" +
                    ", KUCNI_BROJ = '" + Escape(dobavljac.KucniBroj) + "'" +
                    ", POSTA = " + dobavljac.Posta + "" +
                    ", TELEFON1 = '" + Escape(dobavljac.Tel1) + "'" +
                    ", TELEFON2 = '" + Escape(dobavljac.Tel2) + "'" +
                    ", FAX = '" + Escape(dobavljac.Fax) + "'" +
                    ", MOBITEL1 = '" + Escape(dobavljac.Mob1) + "'" +
                    ", MOBITEL2 = '" + Escape(dobavljac.Mob2) + "'" +
                    ", EMAIL1 = '" + Escape(dobavljac.Email1) + "'" +
                    ", EMAIL2 = '" + Escape(dobavljac.Email2) + "'" +
                    ", WWW = '" + Escape(dobavljac.Www) + "'" +
                    ", NAZIV = '" + Escape(dobavljac.Naziv) + "'" +
                    ", NAZIV_DODATNO = '" + Escape(dobavljac.NazivDodatno) + "'" +
                    ", KONTAKT_OSOBA = '" + Escape(dobavljac.KontaktOsoba) + "'" +

                    ", VAT_ID = '" + Escape(dobavljac.VAT_ID) + "' " +
                 "  where ID = " + dobavljac.Id;
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }


    }
}
