/*
 * Maps rows of the STOLICE table to Stolica objects. dodajStolicu inserts one row, and
 * vratiStolice reads the whole table into a dictionary keyed by ID; both go through DataManager on
 * Konstante.connString.
 */
namespace AlmeNix.Ugostiteljstvo.Stolice
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class Stolica
    {
        public int id;
        public int stolId;
        public int pozicija;
        public string naziv;
        public string sifra1;
        public string sifra2;
    }

    public class StoliceManager
    {
        const string tablica = "STOLICE";

        /// <summary>
        /// The caller supplies the ID. sifra1 and sifra2 are not written, and naziv passes through
        /// Konstante.vratiStringZaBazu before it is concatenated into the statement.
        /// </summary>
        public int dodajStolicu(Stolica s)
        {
            string SQL = "INSERT INTO STOLICE (ID, ID_STOL, POZICIJA, NAZIV) " +
                                        " VALUES (" + s.id + ", " + s.stolId + ", " + s.pozicija + ", " + Konstante.vratiStringZaBazu(s.naziv) + ")";

            return DataManager.ExecuteNonQuery(Konstante.connString, SQL, true);
        }

        public Dictionary<int, Stolica> vratiStolice()
        {
            string SQL = "SELECT * FROM STOLICE";

            DataTable DT = DataManager.ExecuteQuery(Konstante.connString, SQL, tablica);

            Dictionary<int, Stolica> dicStolici = new Dictionary<int, Stolica>();

            // A null or empty result gives an empty dictionary, not null.
            if (DT != null && DT.Rows.Count > 0)
            {
                foreach (DataRow DR in DT.Rows)
                {
                    Stolica s = new Stolica();
                    // Each column is turned into text and then parsed, so a NULL in ID, ID_STOL or
                    // POZICIJA becomes an empty string and Convert.ToInt32 throws FormatException.
                    s.id = Convert.ToInt32(DR["ID"].ToString());
                    s.stolId = Convert.ToInt32(DR["ID_STOL"].ToString());
                    s.pozicija = Convert.ToInt32(DR["POZICIJA"].ToString());
                    s.naziv = DR["NAZIV"].ToString();
                    s.sifra1 = DR["SIFRA1"].ToString();
                    s.sifra2 = DR["SIFRA2"].ToString();

                    // Dictionary.Add throws ArgumentException when two rows share an ID.
                    dicStolici.Add(Convert.ToInt32(DR["ID"].ToString()), s);
                }
            }

            return dicStolici;
        }
    }
}
