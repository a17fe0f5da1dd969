/*
 * Lists tab names, captions and visibility from TABOVI, inserts tab rows there and lists tabs from
 * TABOVI_STOLOVI, each through DataManager with the shared connection string.
 */
using System.Data;
using System.Data.Odbc;

namespace AlmeNix
{
    class TaboviManager
    {
        public DataTable vratiTabove() {
            string query = "SELECT TAB_NAME, NATPIS, VISIBLE FROM TABOVI ORDER BY TAB_NAME";
            return DataManager.ExecuteQuery(Konstante.connString, query, "TABOVI");
        }

        public int upisiTabove(string tabName, string natpis, bool visible) {
            // The SQL is built by concatenation, so each value goes through the Konstante
            // formatting helpers, the string one for the name and caption and the bool one for
            // VISIBLE.
            string query = "INSERT INTO TABOVI ( TAB_NAME, NATPIS, VISIBLE)" +
                           " VALUES (" + Konstante.vratiStringZaBazu(tabName) +
                           ", " + Konstante.vratiStringZaBazu(natpis) +
                           ", " + Konstante.vratiBoolNoZaBazu(visible) + ")";
            return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }
        public DataTable vratiTaboveZaStolove() {
            string query = "SELECT TAB_NAME, NATPIS FROM TABOVI_STOLOVI";
            return DataManager.ExecuteQuery(Konstante.connString, query, "TABOVI_STOLOVI");
        }
    }
}
