/*
 * Reads and writes vehicle rows in the VOZILA table, and links them to documents through rows in
 * DOKUMENTI_VOZILA. Every method builds an SQL string and passes it with Konstante.connString to
 * DataManager. Text values go through sqlText, which doubles single quotes. A new vehicle needs an
 * ID from vratiSljedeciID before unosVozila is called. Each link row stores one document ID in
 * RACUN_ID, PONUDA_ID or NALOG_ID. The other two columns hold -1, which the razdvoji methods also
 * write to clear a link.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace AlmeNix
{
    public class VozilaManager
    {
        private static string tableName = "VOZILA";
        /// <summary>
        /// The inner join with VRSTA_VOZILA keeps only vehicles whose VRSTA matches a type row. The
        /// two RIGHT JOINs on FIZICKA keep vehicles that have no owner or user, and take names from
        /// two aliased copies. The query has no WHERE or ORDER BY, so callers append their own.
        /// </summary>
        private static string queryZapPret = "  SELECT " + tableName + ".*, VRSTA_VOZILA.NAZIV AS VRSTA_NAZIV, FIZICKA.IME_PREZIME_NAZIV AS VLASNIK_NAZIV, FIZICKA_1.IME_PREZIME_NAZIV AS KORISNIK_NAZIV FROM VRSTA_VOZILA INNER JOIN (FIZICKA AS FIZICKA_1 RIGHT JOIN (FIZICKA RIGHT JOIN  " + tableName + " ON FIZICKA.ID = " + tableName + ".VLASNIK)  ON FIZICKA_1.ID = " + tableName + ".KORISNIK) ON VRSTA_VOZILA.ID = " + tableName + ".VRSTA";

        /// <summary>
        /// "O'Neil" becomes "O''Neil". Null is returned as null, and concatenating it adds an empty
        /// string to the query.
        /// </summary>
        private static string sqlText(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Counts every DOKUMENTI_VOZILA row for the vehicle, whichever document column is set. A
        /// row cleared to -1 by a razdvoji method still counts.
        /// </summary>
        public bool voziloJeNaRacunu(String voziloID)
        {
            String query = "select count(*) FROM DOKUMENTI_VOZILA WHERE VOZILO_ID = '" + sqlText(voziloID) + "'";
            return Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, query, "RACUN").Rows[0][0].ToString()) > 0;
        }

        public DataTable VratiVozila()
        {
            String query = queryZapPret + " order by " + tableName + ".MARKA";
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// Each non-empty entry is a raw SQL condition that is inserted verbatim, so values inside
        /// it must already be escaped. Null and "" entries are skipped. For example, ["MARKA='X'",
        /// "", "AKTIVNO=true"] appends " where MARKA='X' and AKTIVNO=true". Unlike VratiVozila, no
        /// ordering is added.
        /// </summary>
        public DataTable vratiVozilaPretrazivanje(String[] criteria)
        {
            String query = queryZapPret;
            int count = 0;

            for (int i = 0; i < criteria.Length; i++)
            {
                if (criteria[i] != null && criteria[i] != "")
                {
                    if (count++ == 0)
                    {
                        query += " where " + criteria[i];
                    }
                    else
                    {
                        query += " and " + criteria[i];
                    }
                }
            }

            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// A Vozilo is returned even when no row matches, with its fields left as they were when
        /// constructed. When a TryParse fails, its field gets the type default: DateTime.MinValue,
        /// 0 or false.
        /// </summary>
        public Vozilo vratiVozilo(String id)
        {
            Vozilo v = new Vozilo();
            String query = "select * from " + tableName + " where ID = '" + sqlText(id) + "'";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);

            if (dt != null && dt.Rows.Count != 0)
            {
                DataRow dr = dt.Rows[0];
                v.id = dr["ID"].ToString();
                DateTime.TryParse(dr["CREATION_DATE"].ToString(), out v.creationDate);
                DateTime.TryParse(dr["LAST_UPDATE"].ToString(), out v.lastUpdateDate);
                v.marka = dr["MARKA"].ToString();
                v.model = dr["MODEL"].ToString();
                // The type name needs a second query, which runs only when VRSTA parses as an int.
                if (int.TryParse(dr["VRSTA"].ToString(), out v.vrstaAutomobilaId))
                {
                    DataTable tempVratiVrstaVozilaZaId = DataManager.ExecuteQuery(Konstante.connString, "SELECT ID, NAZIV FROM VRSTA_VOZILA WHERE ID = " + v.vrstaAutomobilaId, tableName);
                    if (tempVratiVrstaVozilaZaId.Rows.Count > 0)
                    {
                        v.vrstaAutomobila = tempVratiVrstaVozilaZaId.Rows[0]["NAZIV"].ToString();
                    }
                }
                v.boja = dr["BOJA"].ToString();
                v.snagaKW = dr["KW"].ToString();
                // Accepts only text such as "True" or "False", so any other stored form reads as
                // false.
                bool.TryParse(dr["AKTIVNO"].ToString(), out v.aktivno);
                // Parses with the current culture, matching the string that unosVozila and
                // izmjenaVozila write.
                double.TryParse(dr["TRENUTNI_KM"].ToString(), out v.trenutnaKM);
                v.brojSasije = dr["BROJ_SASIJE"].ToString();
                v.registracija = dr["REGISTRACIJA"].ToString();
                v.napomena = dr["NAPOMENA"].ToString();

                // Owner and user names each come from a separate StrankaManager lookup. An empty
                // VLASNIK or KORISNIK fails to parse, which leaves the ID at 0 and skips the name.
                if (int.TryParse(dr["VLASNIK"].ToString(), out v.vlasnikId))
                {
                    Stranka s = new StrankaManager().vratiFizicku(v.vlasnikId);
                    v.vlasnik = s.ImePrezimeNaziv;
                }
                
                if (int.TryParse(dr["KORISNIK"].ToString(), out v.korisnikID))
                {
                   Stranka s = new StrankaManager().vratiFizicku(v.korisnikID);
                   v.korisnik = s.ImePrezimeNaziv;
                }
                

            }

            return v;
        }

        /// <summary>
        /// True when at least one row has exactly this registration text.
        /// </summary>
        public bool voziloJeVecUBazi(String registracija)
        {
            String query = "select * from " + tableName + " where REGISTRACIJA = '" + sqlText(registracija) + "'";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);

            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// v.id must already be set. Both CREATION_DATE and LAST_UPDATE receive v.creationDate.
        /// AKTIVNO is written as the literal True or False. A comma in the kilometre value becomes
        /// a dot, so 1234,5 is written as 1234.5.
        /// </summary>
        public void unosVozila(Vozilo v)
        {
            String query = "insert into " + tableName + " (ID, CREATION_DATE, LAST_UPDATE, MARKA, MODEL, VRSTA " +
                ", BOJA ,KW , AKTIVNO , TRENUTNI_KM ,   BROJ_SASIJE, REGISTRACIJA, NAPOMENA, VLASNIK, KORISNIK) values " +
                "('" + sqlText(v.id) + "', " + Konstante.vratiDatumZaBazuSaSatom(v.creationDate) + ", " +
                Konstante.vratiDatumZaBazuSaSatom(v.creationDate) + ", '" + sqlText(v.marka) + "', " +
                "'" + sqlText(v.model) + "', " + v.vrstaAutomobilaId + ", '" + sqlText(v.boja) + "', " +
                "'" + v.snagaKW + "', " + v.aktivno.ToString() + ", " + v.trenutnaKM.ToString().Replace(",", ".") + ", " +
                "'" + sqlText(v.brojSasije) + "', '" + sqlText(v.registracija) + "', '" + sqlText(v.napomena) + "', " + v.vlasnikId + "" +
                ", " + v.korisnikID + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Rewrites every column except ID and CREATION_DATE. LAST_UPDATE comes from
        /// v.lastUpdateDate, which the caller must set.
        /// </summary>
        public void izmjenaVozila(Vozilo v)
        {
            String query = "update " + tableName + " set " +
               "LAST_UPDATE = " + Konstante.vratiDatumZaBazuSaSatom(v.lastUpdateDate) + ", " +
                       " MARKA= '" + sqlText(v.marka) + "', MODEL = '" + sqlText(v.model) + "', " +
               "VRSTA = " + v.vrstaAutomobilaId + ", BOJA = '" + sqlText(v.boja) + "', AKTIVNO = " + v.aktivno.ToString() + ", " +
               "TRENUTNI_KM = " + v.trenutnaKM.ToString().Replace(",", ".") + ", BROJ_SASIJE = '" + sqlText(v.brojSasije) + "', " +
               "REGISTRACIJA = '" + sqlText(v.registracija) + "', KW = '" + v.snagaKW + "', NAPOMENA = '" + sqlText(v.napomena) + "', VLASNIK = " + v.vlasnikId + ", KORISNIK = " + v.korisnikID + " " +

               " where ID = '" + sqlText(v.id) + "'";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Removes only the VOZILA row. DOKUMENTI_VOZILA rows for this ID are not touched here.
        /// </summary>
        public void izbrisiVozilo(String id)
        {
            String query = "delete from " + tableName + " where ID = '" + sqlText(id) + "'";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// IDs are new GUID strings made in memory rather than read from the database.
        /// </summary>
        public String vratiSljedeciID()
        {
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Inserts a link only when this vehicle and RACUN_ID pair has no row yet. The count query
        /// runs first, so a repeated call returns 0 instead of adding a duplicate. Otherwise the
        /// result of ExecuteNonQuery is returned.
        /// </summary>
        public int povezivanjeVozilaSaRacunom(Vozilo v, Int64 racunId)
        {
            if (Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, "SELECT COUNT(*) FROM DOKUMENTI_VOZILA WHERE RACUN_ID = " + racunId + " AND VOZILO_ID = '" + sqlText(v.id) + "'", "BROJ_VOZILA").Rows[0][0].ToString()) == 0)
            {
                String query = "INSERT INTO DOKUMENTI_VOZILA (VOZILO_ID, RACUN_ID, PONUDA_ID, NALOG_ID) VALUES ('" + sqlText(v.id) + "', " + racunId + ", -1, -1)";
                return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            }
            return 0;
        }

        /// <summary>
        /// Same check-then-insert as the RACUN_ID link, keyed on PONUDA_ID with the other two
        /// columns at -1.
        /// </summary>
        public int povezivanjeVozilaSaPonudom(Vozilo v, Int64 ponudaId)
        {
            if (Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, "SELECT COUNT(*) FROM DOKUMENTI_VOZILA WHERE PONUDA_ID = " + ponudaId + " AND VOZILO_ID = '" + sqlText(v.id) + "'", "BROJ_VOZILA").Rows[0][0].ToString()) == 0)
            {
                String query = "INSERT INTO DOKUMENTI_VOZILA (VOZILO_ID, RACUN_ID, PONUDA_ID, NALOG_ID) VALUES ('" + sqlText(v.id) + "', -1, " + ponudaId + ", -1)";
                return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            }
            return 0;
        }

        /// <summary>
        /// Same check-then-insert, keyed on NALOG_ID.
        /// </summary>
        public int povezivanjeVozilaSaNalogom(Vozilo v, Int64 nalogId)
        {
            if (Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, "SELECT COUNT(*) FROM DOKUMENTI_VOZILA WHERE NALOG_ID = " + nalogId + " AND VOZILO_ID = '" + sqlText(v.id) + "'", "BROJ_VOZILA").Rows[0][0].ToString()) == 0)
            {
                String query = "INSERT INTO DOKUMENTI_VOZILA (VOZILO_ID, RACUN_ID, PONUDA_ID, NALOG_ID) VALUES ('" + sqlText(v.id) + "', -1, -1, " + nalogId + ")";
                return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            }
            return 0;
        }

        /// <summary>
        /// Copies the link onto every row that has this PONUDA_ID, overwriting any RACUN_ID already
        /// there. Vehicles linked to the PONUDA_ID document thereby also become linked to racunId
        /// without new rows.
        /// </summary>
        public int povezivanjeVozilaSaRacunomPrekoPonude(Int64 ponudaId, Int64 racunId)
        {
            String query = "UPDATE DOKUMENTI_VOZILA SET RACUN_ID = " + racunId + " WHERE PONUDA_ID = " + ponudaId;
            return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Writes ponudaId into every row that has this NALOG_ID, replacing any earlier PONUDA_ID.
        /// </summary>
        public int povezivanjeVozilaSaPonudomPrekoNaloga(Int64 nalogId, Int64 ponudaId)
        {
            String query = "UPDATE DOKUMENTI_VOZILA SET PONUDA_ID = " + ponudaId + " WHERE NALOG_ID = " + nalogId;
            return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Writes nalogId into every row that has this PONUDA_ID, replacing any earlier NALOG_ID.
        /// </summary>
        public int povezivanjeVozilaSaNalogomPrekoPonude(Int64 nalogId, Int64 ponudaId)
        {
            String query = "UPDATE DOKUMENTI_VOZILA SET NALOG_ID = " + nalogId + " WHERE PONUDA_ID = " + ponudaId;
            return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Clears the link by writing -1 but keeps the row. Rows whose three columns all end up -1
        /// stay in the table.
        /// </summary>
        public int razdvojiVoziloIPonudu(Int64 ponudaId)
        {
            String query = "UPDATE DOKUMENTI_VOZILA SET PONUDA_ID = -1   WHERE PONUDA_ID = " + ponudaId;
            return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        public int razdvojiVoziloINalog(Int64 nalogId)
        {
            String query = "UPDATE DOKUMENTI_VOZILA SET NALOG_ID = -1   WHERE NALOG_ID = " + nalogId;
            return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        public int razdvojiVoziloIRacun(Int64 racunId)
        {
            String query = "UPDATE DOKUMENTI_VOZILA SET RACUN_ID = -1   WHERE RACUN_ID = " + racunId;
            return DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Returns null rather than an empty list when no row matches. Each vehicle is loaded
        /// through vratiVozilo, so every link row costs one query plus the type, owner and user
        /// lookups.
        /// </summary>
        public List<Vozilo> vratiVozilaSaRacuna(Int64 racunId)
        {
            String query = "select VOZILO_ID, RACUN_ID, PONUDA_ID, NALOG_ID from DOKUMENTI_VOZILA where RACUN_ID = " + racunId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "DOKUMENTI_VOZILA");

            if (dt.Rows.Count > 0)
            {
                List<Vozilo> lista = new List<Vozilo>();
                foreach (DataRow dr in dt.Rows)
                {
                    lista.Add(vratiVozilo(dr["VOZILO_ID"].ToString()));
                }
                return lista;
            }
            return null;
        }

        /// <summary>
        /// Same loading as vratiVozilaSaRacuna, filtered on PONUDA_ID, and also null when empty.
        /// </summary>
        public List<Vozilo> vratiVozilaSaPonude(Int64 ponudaId)
        {
            String query = "select VOZILO_ID, RACUN_ID, PONUDA_ID, NALOG_ID from DOKUMENTI_VOZILA where PONUDA_ID = " + ponudaId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "DOKUMENTI_VOZILA");

            if (dt.Rows.Count > 0)
            {
                List<Vozilo> lista = new List<Vozilo>();
                foreach (DataRow dr in dt.Rows)
                {
                    lista.Add(vratiVozilo(dr["VOZILO_ID"].ToString()));
                }
                return lista;
            }
            return null;
        }

        /// <summary>
        /// Same loading filtered on NALOG_ID. A caller must check for null before iterating.
        /// </summary>
        public List<Vozilo> vratiVozilaSaNaloga(Int64 nalogId)
        {
            String query = "select VOZILO_ID, RACUN_ID, PONUDA_ID, NALOG_ID from DOKUMENTI_VOZILA where NALOG_ID = " + nalogId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "DOKUMENTI_VOZILA");

            if (dt.Rows.Count > 0)
            {
                List<Vozilo> lista = new List<Vozilo>();
                foreach (DataRow dr in dt.Rows)
                {
                    lista.Add(vratiVozilo(dr["VOZILO_ID"].ToString()));
                }
                return lista;
            }
            return null;
        }
    }
}
