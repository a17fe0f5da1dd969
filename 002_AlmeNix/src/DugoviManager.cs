/*
 * Computes the next ID for the DUGOVI and DUGOVI_POSTAVKE tables as the current maximum ID plus
 * one. The value comes from a max(ID) query run through DataManager.ExecuteQuery with
 * Konstante.connString. Both methods follow the same steps and differ only in the table name field
 * they use.
 */
using System;
using System.Linq;

namespace AlmeNix
{
    public class DugoviManager
    {
        private string tableName  = "DUGOVI";
        private string tableNamePostavke = "DUGOVI_POSTAVKE";

        public int vratiSljedeciRedniBroj()
        {
            // A null result, no rows, or an empty value, as max gives over an empty table, all
            // return 0. Otherwise a maximum of 41 returns 42.
            string q = "select max(ID) from " + tableName;
            System.Data.DataTable rezultat = DataManager.ExecuteQuery(Konstante.connString, q, tableName);
            if (rezultat != null && rezultat.Rows.Count > 0)
            {
                if (rezultat.Rows[0][0].ToString() == string.Empty)
                {
                    return 0;
                }
                else return System.Convert.ToInt32(rezultat.Rows[0][0].ToString()) + 1;
            }
            else 
                return 0;
        }

        public int vratiSljedeciRedniBrojPostavke()
        {
            string q = "select max(ID) from " + tableNamePostavke;
            System.Data.DataTable rezultat = DataManager.ExecuteQuery(Konstante.connString, q, tableNamePostavke);
            if (rezultat != null && rezultat.Rows.Count > 0)
            {
                if (rezultat.Rows[0][0].ToString() == string.Empty)
                {
                    return 0;
                }
                else return System.Convert.ToInt32(rezultat.Rows[0][0].ToString()) + 1;
            }
            else
                return 0;
        }

    }
}
