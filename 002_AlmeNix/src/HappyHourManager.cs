/*
 * Reads, creates, edits and deletes happy-hour promotions stored as one HAPPY_HOUR header row plus
 * HAPPY_HOUR_STAVKE item rows linked by HAPPY_HOUR_ID, building SQL text and running it through
 * DataManager. Loading by date first selects matching active ids, then vratiHappyHourIStavke loads
 * each header and its items, looking up item names through NormativiManager. Insert and delete
 * build an ordered array of statements passed to DataManager.ExecuteNonQuery in a single call.
 * Every text value goes through zaSql before it is placed inside quotes.
 */
using System;
using System.Data;
using AlmeNix;

namespace AlmeNix
{
    class HappyHourManager
    {
        /// <summary>
        /// Used only to look up each loaded item's naziv by its NORMATIV_ID.
        /// </summary>
        NormativiManager nm = new NormativiManager();

        private static string zaSql(string vrijednost)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null becomes an empty string.
            return vrijednost == null ? "" : vrijednost.Replace("'", "''");
        }

        public DataTable vratiHappyHour(bool prikaziSamoAktivne = true)
        {
            string dodatak =" WHERE AKTIVNI = 1";
            // With false the WHERE clause is dropped and inactive promotions are returned too.
            if (!prikaziSamoAktivne) dodatak = "";
            string query = "SELECT * FROM HAPPY_HOUR " + dodatak;
            return DataManager.ExecuteQuery(Konstante.connString, query, "HAPPY_HOUR");
        }

        public HappyHour[] vratiHappyHour(DateTime datum)
        {
            // Both bounds are compared against the same start-of-day value of datum, so only the
            // date part matters; weekday flags and the time window are not checked here.
            string query = "SELECT ID FROM HAPPY_HOUR  WHERE AKTIVNI = 1 AND DATUM_OD <= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " AND " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " <= DATUM_DO";
            DataTable result = DataManager.ExecuteQuery(Konstante.connString, query, "HAPPY_HOUR");
            if (result.Rows.Count > 0)
            {
                HappyHour[] hh = new HappyHour[result.Rows.Count];
                for(int i = 0; i < result.Rows.Count; i++)
                {
                    // One extra pair of queries runs per matching id, since the full record and
                    // its items are loaded separately.
                    hh[i] = vratiHappyHourIStavke(result.Rows[i][0].ToString());
                }
                return hh;
            }
            // No match gives null rather than an empty array, so callers must check for null.
            return null;
        }

        public HappyHour vratiHappyHourIStavke(string id)
        {
            // The id is expected to exist: Rows[0] is read without checking the row count.
            string query = "SELECT * FROM HAPPY_HOUR WHERE ID = '" + zaSql(id) + "'";
            DataTable result = DataManager.ExecuteQuery(Konstante.connString, query, "HAPPY_HOUR");

            HappyHour hh = new HappyHour();
            hh.id = result.Rows[0]["ID"].ToString();
            hh.opis = result.Rows[0]["OPIS"].ToString();
            hh.popustPosto = Convert.ToDouble(result.Rows[0]["POPUST_POSTO"].ToString());
            hh.popustIznos = Convert.ToDouble(result.Rows[0]["POPUST_FIKSNI_IZNOS"].ToString());
            hh.datumOd = Convert.ToDateTime(result.Rows[0]["DATUM_OD"].ToString());
            hh.datumDo = Convert.ToDateTime(result.Rows[0]["DATUM_DO"].ToString());
            // The time columns are parsed as a full date-time and only the time of day is kept.
            hh.vrijemeOd = Convert.ToDateTime(result.Rows[0]["VRIJEME_OD"].ToString()).TimeOfDay;
            hh.vrijemeDo = Convert.ToDateTime(result.Rows[0]["VRIJEME_DO"].ToString()).TimeOfDay;
            hh.pon = Convert.ToBoolean(result.Rows[0]["PON"].ToString());
            hh.uto = Convert.ToBoolean(result.Rows[0]["UTO"].ToString());
            hh.sri = Convert.ToBoolean(result.Rows[0]["SRI"].ToString());
            hh.cet = Convert.ToBoolean(result.Rows[0]["CET"].ToString());
            hh.pet = Convert.ToBoolean(result.Rows[0]["PET"].ToString());
            hh.sub = Convert.ToBoolean(result.Rows[0]["SUB"].ToString());
            hh.ned = Convert.ToBoolean(result.Rows[0]["NED"].ToString());
            hh.aktivni = Convert.ToBoolean(result.Rows[0]["AKTIVNI"].ToString());

            query = "SELECT * FROM HAPPY_HOUR_STAVKE WHERE HAPPY_HOUR_ID = '" + zaSql(id) + "'";
            result = DataManager.ExecuteQuery(Konstante.connString, query, "HAPPY_HOUR");
            // The array is sized to the full item count before any row is parsed.
            hh.normativi = new Normativ[result.Rows.Count];
            int counter = 0;
            foreach (DataRow row in result.Rows)
                    try { 
                Normativ n = new Normativ();
                n.id = Convert.ToInt32(row["NORMATIV_ID"].ToString());
                n.cijena = Convert.ToDouble(row["CIJENA"].ToString());
                n.naziv = nm.vratiNormativ(n.id, false).naziv;

                        hh.normativi[counter++] = n;
            }catch(Exception ex)
            {
                Konstante.loggerAlmeNix.Error("vratiHappyHourIStavke() id = " + id + "; ex = " + ex.Message);
            }

            return hh;
        }

        public int izbrisiHappyHour(string id)
        {
            return DataManager.ExecuteNonQuery(Konstante.connString, naredbeBrisanja(id), true);
        }

        private string[] naredbeBrisanja(string id)
        {
            return new string[]
            {
                "DELETE FROM HAPPY_HOUR_STAVKE WHERE HAPPY_HOUR_ID =  '" + zaSql(id) + "'",
                "DELETE FROM HAPPY_HOUR WHERE ID =  '" + zaSql(id) + "'"
            };
        }

        public int unosHappyHour(string opis, double popust_posto, double popust_iznos, DateTime datumOd, DateTime datumDo, TimeSpan vrijemeOd, TimeSpan vrijemeDo, bool pon, bool uto, bool sri, bool cet, bool pet, bool sub, bool ned, bool aktivni, Normativ[] normativi)
        {
            return unosHappyHour(null, opis, popust_posto, popust_iznos, datumOd, datumDo, vrijemeOd, vrijemeDo, pon, uto, sri, cet, pet, sub, ned, aktivni, normativi);
        }

        /// <summary>
        /// When staroId is given, the old promotion and its items are deleted in the same batch.
        /// </summary>
        private int unosHappyHour(string staroId, string opis, double popust_posto, double popust_iznos, DateTime datumOd, DateTime datumDo, TimeSpan vrijemeOd, TimeSpan vrijemeDo, bool pon, bool uto, bool sri, bool cet, bool pet, bool sub, bool ned, bool aktivni, Normativ[] normativi)
        {
            string id = Guid.NewGuid().ToString();
            // One header insert, one insert per item, plus two deletes when replacing; e.g. 3
            // items on an edit give 1 + 3 + 2 = 6 statements.
            string[] queryArray = new string[normativi.Length +1 + (staroId == null ? 0 : 2)];

            // The start time is cut to the minute at second 0 and the end time padded to second
            // 59, so 17:00 to 18:30 is stored as 17:00:00 to 18:30:59.
            string query = "INSERT INTO HAPPY_HOUR (ID, OPIS, POPUST_POSTO " +
            ", POPUST_FIKSNI_IZNOS " +
            " , DATUM_OD  " +
            ", DATUM_DO " +
            ", VRIJEME_OD " +
            ", VRIJEME_DO " +
            " , PON " +
            ", UTO  " +
            ", SRI  " +
            ", CET " +
            ", PET " +
            ", SUB " +
            ", NED, AKTIVNI " +
            ") " +
            "VALUES ('" +
            id + "'," +        
            "'" + zaSql(opis) + "'," +
            popust_posto.ToString().Replace(",", ".") + "," +
            popust_iznos.ToString().Replace(",", ".") + "," +
            Konstante.vratiDatumZaBazu(datumOd) + "," +
            Konstante.vratiDatumZaBazu(datumDo) + "," +
            Konstante.vratiVrijemeZaBazu(new TimeSpan (vrijemeOd.Hours,vrijemeOd.Minutes,0), true) + "," +
            Konstante.vratiVrijemeZaBazu(new TimeSpan(vrijemeDo.Hours, vrijemeDo.Minutes, 59), true) + "," +
            Konstante.vratiBoolNoZaBazu(pon) + "," +
            Konstante.vratiBoolNoZaBazu(uto) + "," +
            Konstante.vratiBoolNoZaBazu(sri) + "," +
            Konstante.vratiBoolNoZaBazu(cet) + "," +
            Konstante.vratiBoolNoZaBazu(pet) + "," +
            Konstante.vratiBoolNoZaBazu(sub) + "," +
            Konstante.vratiBoolNoZaBazu(ned) + "," +
            Konstante.vratiBoolNoZaBazu(aktivni)+ ")";

            queryArray[0] = query;
            int counter = 1;
                           
            foreach (Normativ n in normativi)
            {
                // Each item gets its own new GUID and is linked to the header through the header's
                // new id.
                query = "INSERT INTO HAPPY_HOUR_STAVKE (ID ," +
                    "HAPPY_HOUR_ID, " +
                    "NORMATIV_ID, " +
                    "CIJENA " +
                    ") " +
                    "VALUES (" + "'" +
                        Guid.NewGuid().ToString()+"',"+
                        "'"+ id + "'," +
                        n.id + "," +
                        n.cijena.ToString().Replace(",", ".") +
                     ")";
                queryArray[counter++] = query;
            }
            if (staroId != null)
                naredbeBrisanja(staroId).CopyTo(queryArray, counter);
          return DataManager.ExecuteNonQuery(Konstante.connString, queryArray, true);
        }

        /// <summary>
        /// Edit is insert plus delete of the old record in one batch, and the record returns under a
        /// new id, so a stored old id stops matching.
        /// </summary>
        public int izmjenaHappyHour(string id,string opis, double popust_posto, double popust_iznos, DateTime datumOd, DateTime datumDo, TimeSpan vrijemeOd, TimeSpan vrijemeDo, bool pon, bool uto, bool sri, bool cet, bool pet, bool sub, bool ned, bool aktivni, Normativ[] normativi)
        {
            // Passing the existing id as staroId makes the insert path also delete the old header
            // and items.
            return unosHappyHour(id, opis,  popust_posto,  popust_iznos,  datumOd,  datumDo,  vrijemeOd, vrijemeDo,  pon,  uto,  sri,  cet,  pet,  sub,  ned,  aktivni,  normativi);
        }
    } 
}
