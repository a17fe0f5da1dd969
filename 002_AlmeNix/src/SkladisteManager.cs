/*
 * Reads and writes rows of the SKLADISTE table by building SQL text and passing it to DataManager
 * with the connection string from Konstante. Queries return either a DataTable or values taken
 * from one. Each insert, update and delete then re-reads the IDs of the active rows and stores
 * them in PodaciOTvrtci.AktivnaSkladista, so that shared list matches the table after every
 * change.
 */
using System.Data;
using System.Linq;

namespace AlmeNix
{
    public class SkladisteManager
    {
        string tableName = "SKLADISTE";

        public DataTable VratiSkladista(string orderby = "IME")
        {
            string command = "select ID, IME, AKTIVNI from " + tableName + " order by " + orderby;
            return DataManager.ExecuteQuery(Konstante.connString, command, tableName);
        }

        public string[] VratiAktivnaSkladistaID(string orderby = "IME")
        {
            string command = "select ID from " + tableName + " WHERE AKTIVNI = 1";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, tableName);
            // Turns each row's integer ID into a string, so IDs 3 and 7 give {"3", "7"}.
            // Field<int> throws if an ID is null or not an int.
            string[] aktivnaSkladista = dt.AsEnumerable().Select(s => s.Field<int>("ID").ToString()).ToArray();

            return aktivnaSkladista;
        }

        public DataTable VratiSkladistaOrderByID()
        {
            return VratiSkladista("ID");
        }

        public DataTable VratiSkladiste(int id)
        {
            string command = "select * from " + tableName + " where ID = " + id.ToString();
            return DataManager.ExecuteQuery(Konstante.connString, command, tableName);
        }

        public string VratiNazivSkladista(int id)
        {
            string command = "select IME from " + tableName + " where ID = " + id.ToString();
            try
            {
                // Any failure, including an empty result where Rows[0] throws, returns the
                // placeholder text instead of raising an exception.
                return DataManager.ExecuteQuery(Konstante.connString, command, tableName).Rows[0][0].ToString();
            }
            catch
            {
                return "Unknown SkladisteId";
            }
        }

        public bool skladisteJeVecUBazi(int id)
        {
            DataTable dt = VratiSkladiste(id);
            // A null table and a table with zero rows both count as absent.
            if (dt == null || dt.Rows.Count == 0)
                return false;
            else
                return true;
        }

        public void unosSkladista(Skladiste skladiste)
        {
            // Single quotes in the name are doubled, so O'Hara is written as 'O''Hara' inside the
            // SQL literal, and a null name is stored as an empty string.
            string command = "insert into " + tableName + " (ID, IME, AKTIVNI) values (" +
                skladiste.Id + ", " +
                "'" + (skladiste.Ime ?? "").Replace("'", "''") + "', " + 
                Konstante.vratiBoolNoZaBazu(skladiste.Aktivni) + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            PodaciOTvrtci.AktivnaSkladista = new SkladisteManager().VratiAktivnaSkladistaID("IME");
        }

        public void izmjenaSkladista(Skladiste skladiste, int stariId)
        {
            // The row is found by stariId, so the same update can also change the warehouse's ID.
            string command = "update " + tableName + " set " +
                "ID = " + skladiste.Id + ", " +
                "IME = '" + (skladiste.Ime ?? "").Replace("'", "''") + "', " +
                "AKTIVNI = " + Konstante.vratiBoolNoZaBazu(skladiste.Aktivni) + " " +
                "where ID = " + stariId;

            DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            PodaciOTvrtci.AktivnaSkladista = new SkladisteManager().VratiAktivnaSkladistaID("IME");
        }

        public void izbrisiSkladiste(int id)
        {
            string command = "delete from " + tableName + " where ID = " + id.ToString();
            DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            PodaciOTvrtci.AktivnaSkladista = new SkladisteManager().VratiAktivnaSkladistaID("IME");
        }
    }
}
