/*
 * Reads and writes rows of the BLAGAJNICKI_DNEVNIK table by building SQL text and running it
 * through DataManager with Konstante.connString. Dates become SQL literals through Konstante
 * helpers, so a date range covers datumOd from the start of its day through the end of datumDo's
 * day. REDNI_BROJ works as a sequence per calendar year: vratiSljedeciRedniBroj returns the year's
 * maximum plus one, unosIzvjesca uses it when no number is given, and sortirajRedneBrojeve
 * renumbers a whole year by date. Text values pass through sqlTekst before they are placed in
 * quoted literals.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace AlmeNix
{
    class BlagajnaManager
    {
        /// <summary>
        /// Used in every statement and also as the name of each returned DataTable.
        /// </summary>
        private static string tableName = "BLAGAJNICKI_DNEVNIK";
        public BlagajnaManager()
        {

        }

        /// <summary>
        /// Doubles single quotes so the text stays inside one quoted literal: O'Brien becomes
        /// O''Brien. A null stays null, and concatenating it gives an empty literal ''.
        /// </summary>
        private static string sqlTekst(string vrijednost)
        {
            return vrijednost == null ? null : vrijednost.Replace("'", "''");
        }

        /// <summary>
        /// Returns journal rows in the inclusive day range, ordered by REDNI_BROJ.
        /// </summary>
        public DataTable vratiBlagajnickoIzvjesce(DateTime datumOd, DateTime datumDo)
        {
            String query = "SELECT ID " +

                                ",     BLAGAJNA   " +
                                 ",  DATUM      " +

                                ", REDNI_BROJ  " +
                                 ", OPIS  " +
                                ", PRIMICI  " +

                                ", IZDACI  " +

                                "FROM " + tableName +
                                " WHERE DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                                " ORDER BY REDNI_BROJ";

            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// Sums IZDACI over the day range. When no rows match, SUM yields NULL, which reads as an
        /// empty string, so TryParse fails and 0 is returned. TryParse follows the current culture.
        /// </summary>
        public double vratiIzdatke(DateTime datumOd, DateTime datumDo)
        {
            String query = "SELECT  sum(IZDACI)  "  +
            "FROM " + tableName +
            " WHERE DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) ;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            double broj = 0;
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                double.TryParse(dt.Rows[0][0].ToString(), out broj);

                return broj;
            }

            return 0;
        }

        /// <summary>
        /// Returns PRIMICI minus IZDACI from 1 January of datumDo's year through the end of
        /// datumDo. For example, receipts of 1500 and expenses of 400 give 1100. Earlier years are
        /// not carried over.
        /// </summary>
        public double vratiBilancuDo(DateTime datumDo)
        {
            double izdaci = 0;
            double primici = 0;

            String query = "SELECT  sum(IZDACI)  " +
            "FROM " + tableName +
            " WHERE DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + " AND DATUM >=" +  Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(datumDo.Year,1,1)); 

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // A NULL sum fails TryParse, which sets izdaci to 0, so an empty year counts as
                // zero.
                double.TryParse(dt.Rows[0][0].ToString(), out izdaci);
                
            }

           
            
             query = "SELECT  sum(PRIMICI)  " +
            "FROM " + tableName +
            " WHERE DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + " AND DATUM >=" + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(datumDo.Year, 1, 1)); 

             dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                double.TryParse(dt.Rows[0][0].ToString(), out primici);
                
            }


            return primici - izdaci;
        }

        
        /// <summary>
        /// Returns the highest REDNI_BROJ of at least 1 in datum's calendar year, plus one. For
        /// example, a maximum of 41 gives 42. A year with no such rows makes MAX return NULL, read
        /// as "", which gives 1.
        /// </summary>
        public long vratiSljedeciRedniBroj(DateTime datum)
        {
            long broj = -1;
            String select = "select max(REDNI_BROJ) from    "
                + BlagajnaManager.tableName + " where   DATUM BETWEEN  " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(datum.Year, 1, 1)) +
                " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(datum.Year, 12, 31)) + " and REDNI_BROJ >= 1" ;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, select, BlagajnaManager.tableName);

            if (dt.Rows[0][0].ToString() != "")
            {
                broj = Convert.ToInt64(dt.Rows[0][0].ToString()) + 1;
            }
            else
            {
                broj = 1;
            }

            return broj;
        }

        /// <summary>
        /// Inserts a row with a new Guid as ID, an empty ISPRAVA, KONTO -1 and SYNC_WITH_SERVER 0.
        /// A redniBroj of -1 means the next number for datum's year. Amounts are written with
        /// ToString, and a comma is swapped for a dot, so 12,5 under a comma culture becomes the
        /// SQL literal 12.5.
        /// </summary>
        public int unosIzvjesca(DateTime datum, double primici, double izdaci, string oznakaBlagajne, long idZoposlenog, string opis, long redniBroj = -1)
        {

            if (redniBroj == -1)
            {
                redniBroj = vratiSljedeciRedniBroj(datum);
            }


            String insert = "INSERT INTO " + BlagajnaManager.tableName + " (ID " +
                                   ",     BLAGAJNA " +
                                   ", ZAPOSLENI_ID  " + 
                                   ",  DATUM  " +
                                   ", ISPRAVA  " +
                                   ", KONTO  " +
                                   ", REDNI_BROJ  " +
                                   ", OPIS  " +
                                   ", PRIMICI  " +
                                   ", IZDACI  " +
                                   ", SYNC_WITH_SERVER  " +

                                   ") values ('" + Guid.NewGuid().ToString() + "', '" + sqlTekst(oznakaBlagajne) + "', " + idZoposlenog + "," + Konstante.vratiDatumZaBazuSaSatom(datum) +
                                   ", ''" + ",-1, " + redniBroj
                                   + ", '" + sqlTekst(opis) + "', " + primici.ToString().Replace(',','.') + ", " + izdaci.ToString().Replace(',', '.') + ", 0)";

            return DataManager.ExecuteNonQuery(Konstante.connString, insert, true);

        }

        /// <summary>
        /// Updating the CTE sets REDNI_BROJ to 1..n for every row of the year in DATUM order. For
        /// example, dates of 3 Jan, 1 Jan and 2 Feb get 2, 1 and 3. Rows with equal DATUM have no
        /// fixed relative order.
        /// </summary>
        public int sortirajRedneBrojeve(int godina)
        {

            string updateSql = @"With TEMP as (SELECT REDNI_BROJ, ROW_NUMBER() OVER(ORDER BY DATUM) AS RowNumber FROM "+ tableName+ " where DATUM BETWEEN    "
               + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(godina, 1, 1))
               + " and " +
               Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(godina, 12, 31,23,59,59)) + " )    UPDATE TEMP SET REDNI_BROJ = RowNumber ";

            return DataManager.ExecuteNonQuery(Konstante.connString, updateSql, true);
        }

        /// <summary>
        /// Overwrites cash register, employee, date, number, description and both amounts of the
        /// row with the given ID. ISPRAVA, KONTO and SYNC_WITH_SERVER keep their values. REDNI_BROJ
        /// is taken as given, not recomputed.
        /// </summary>
        public int izmjenaIzvjesca(string id, DateTime datum, double primici, double izdaci, string oznakaBlagajne, long idZoposlenog, string opis, long redniBroj)
        {
         
            String update = "update "+ BlagajnaManager.tableName +" set " +
                                     "  BLAGAJNA  = '" + sqlTekst(oznakaBlagajne) + "', ZAPOSLENI_ID=" + idZoposlenog +
                                     " ,  DATUM  = " + Konstante.vratiDatumZaBazuSaSatom(datum) +
                                    " , REDNI_BROJ =" + redniBroj + "  , OPIS='"+sqlTekst(opis)+ "' , PRIMICI=" + primici.ToString().Replace(',', '.') + ", IZDACI = " + izdaci.ToString().Replace(',', '.')
                                    + " where ID = '" + sqlTekst(id)+"'";

            return DataManager.ExecuteNonQuery(Konstante.connString, update, true);

        }

        /// <summary>
        /// Deletes the row with the given ID, and the result of ExecuteNonQuery is not returned.
        /// </summary>
        public void izbrisi(String id)
        {

            String delete = "delete from " + BlagajnaManager.tableName + " where id = '" + sqlTekst(id) + "'";
            DataManager.ExecuteNonQuery(Konstante.connString, delete, true);

        }
    }
}
