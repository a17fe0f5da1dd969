/*
 * Reads and writes stocktake records, meaning INVENTURA header rows and their INVENTURA_DETALJI
 * item lines, by building SQL text and running it through DataManager with Konstante.connString.
 * Read methods either return DataTables or map the first row into Inventura and InventuraPostavka
 * objects. Lookups by year or date first pick an ID and then load the full header through
 * vratiInventuru. New IDs and sequence numbers come from reading the current maximum and adding
 * one, so two calls with no insert between them return the same number. Text values pass through
 * zaSql, and doubles are written with a point as decimal separator.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace AlmeNix
{
    public class InventuraManager
    {
        /// <summary>
        /// Header table used by every header query; most results also take it as their DataTable
        /// name.
        /// </summary>
        private string tableName = "INVENTURA";
        /// <summary>
        /// Line-item table, keyed to the header by INVENTURA_ID.
        /// </summary>
        private string tableNameDetalji = "INVENTURA_DETALJI";

        KnjigaPopisaManager knjigaPopisaManager= new KnjigaPopisaManager();

        /// <summary>
        /// Doubles each apostrophe so the value can sit inside a single-quoted SQL literal, e.g.
        /// kid's becomes kid''s; null stays null, and concatenating null adds nothing, so the
        /// literal becomes ''.
        /// </summary>
        private static string zaSql(string vrijednost)
        {
            return vrijednost == null ? null : vrijednost.Replace("'", "''");
        }

        /// <summary>
        /// Returns header rows with all seven columns in a table named after tableName.
        /// </summary>
        public DataTable VratiInventure(int godina)
        {
            // The year runs from the start of 1 January to the end of 31 December, so counts dated
            // with a time of day on the last day are still included.
            // Any year that does not print as four digits, such as 0 or a negative value, drops
            // the date filter and returns every count.
            string query ="select ID, REDNI_BROJ, DATUM, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN from "  + tableName;
            if (godina.ToString().Length == 4)
            {
                query = "select ID, REDNI_BROJ, DATUM, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN from "  + tableName + " where DATUM BETWEEN " +
                Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(godina, 1, 1)) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(godina, 12, 31));
            }


            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// Builds one Inventura per date and sequence-number pair, holding the summed selling-price
        /// difference of its lines; counts with no lines drop out because of the inner join, and
        /// Id, Naziv and the other fields keep their defaults.
        /// </summary>
        public Inventura[] VratiInventureKaoObjekte(DateTime datumOd, DateTime datumDo)
        {
            string query = "select i.datum, i.redni_broj, sum(d.razlika_prodajne_cijene) from inventura as i inner join  inventura_detalji as d on i.id = d.inventura_id where i.datum between " +
                           Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + " group by i.datum, i.redni_broj " ;

            DataTable dtInventura = DataManager.ExecuteQuery(Konstante.connString, query, "INVENTURA");
            // The array is sized from the row count, so each row fills exactly one slot.
            Inventura[] inventura = new Inventura[dtInventura.Rows.Count];
            int i2 = 0;
            foreach(DataRow dr in dtInventura.Rows)
            {
                Inventura inv = new Inventura();
                inv.datum = Convert.ToDateTime(dr[0].ToString());
                inv.RedniBroj = Convert.ToInt64(dr[1].ToString());
                inv.razlikaProdajnihCijena = Convert.ToDouble(dr[2].ToString());
                inventura[i2++] = inv;
            }

            return inventura;
        }

        /// <summary>
        /// Returns each count date in the year with the recorded actual quantity of one material,
        /// oldest first; a material listed twice on one count yields two rows. There is no
        /// four-digit check here, so a year outside 1 to 9999 makes new DateTime throw.
        /// </summary>
        public DataTable VratiInventureStvarnoStanjeZaPojediniMaterijal(string materijalId, int godina)
        {
            string query = "SELECT  INVENTURA.DATUM, INVENTURA_DETALJI.ZATECENO_STVARNO_STANJE "+
"FROM INVENTURA INNER JOIN INVENTURA_DETALJI "+
 "ON INVENTURA.ID=INVENTURA_DETALJI.INVENTURA_ID "+
"WHERE INVENTURA_DETALJI.MATERIJAL_ID= '" + zaSql(materijalId) + "'  "+
          "And INVENTURA.DATUM BETWEEN " +
                Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(godina, 1, 1)) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(godina, 12, 31)) + "  "+
"ORDER BY INVENTURA.DATUM" ;
          
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// All material IDs and actual quantities on one count; the join to INVENTURA only serves
        /// the ID filter, so an ID with no header row gives no rows.
        /// </summary>
        public DataTable VratiIdMaterijalaIStvarnoStanjeZaPojedinuInventuru(long inventuraId)
        {
            string query = "SELECT  INVENTURA_DETALJI.MATERIJAL_ID, INVENTURA_DETALJI.ZATECENO_STVARNO_STANJE " +
"FROM INVENTURA INNER JOIN INVENTURA_DETALJI " +
 "ON INVENTURA.ID=INVENTURA_DETALJI.INVENTURA_ID " +
"WHERE INVENTURA.ID= " + inventuraId ;


            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }
        
        /// <summary>
        /// Picks the latest-dated count in the year and loads it through vratiInventuru; returns
        /// null when the year has none.
        /// </summary>
        public Inventura vratiZadnjuInventuruUGodini(int godina)
        {
       
            string query = "select ID from " + tableName + " where DATUM BETWEEN " +
                Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(godina, 1, 1)) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(godina, 12, 31)) + " order by DATUM DESC";

                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }

                return this.vratiInventuru(Convert.ToInt64(dt.Rows[0][0].ToString()));
        }

        /// <summary>
        /// Like vratiZadnjuInventuruUGodini, but the window runs from 1 January of datum's year to
        /// the end of datum's own day. A count at 18:00 on 15 March is still found for datum 15
        /// March 09:00, while counts from earlier years never are.
        /// </summary>
        public Inventura vratiZadnjuInventuruDoDatuma(DateTime datum)
        {

            string query = "select ID from " + tableName + " where DATUM BETWEEN " +
                Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(datum.Year, 1, 1)) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum) + " order by DATUM DESC";

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return this.vratiInventuru(Convert.ToInt64(dt.Rows[0][0].ToString()));
        }
        /// <summary>
        /// Returns previous retail value, actual retail value and actual minus previous for one
        /// count, with each unit priced at wholesale selling price plus VAT. With price 100 and
        /// rate 25 a unit is worth 100 + 100*25/100 = 125, so 4 previous and 6 actual units give
        /// 500, 750 and 250.
        /// </summary>
        public double[] vratiPrijasnjeStvarnoIRazlikuUkupnihMPcijena(long id)
        {
            string query = "SELECT SUM (PRIJASNJE_STANJE * (CIJENA_PRODAJNA_VP + CIJENA_PRODAJNA_VP*PDV_STOPA/100)) AS MP_PRIJASNJE_STANJE, " +
                        "SUM (ZATECENO_STVARNO_STANJE * (CIJENA_PRODAJNA_VP + CIJENA_PRODAJNA_VP*PDV_STOPA/100)) AS MP_STVARNO_STANJE,   " +
                        "SUM (ZATECENO_STVARNO_STANJE * (CIJENA_PRODAJNA_VP + CIJENA_PRODAJNA_VP*PDV_STOPA/100)) - "+
                         "SUM (PRIJASNJE_STANJE * (CIJENA_PRODAJNA_VP + CIJENA_PRODAJNA_VP*PDV_STOPA/100))     AS RAZLIKA "+
                        "FROM INVENTURA_DETALJI "+
                "WHERE INVENTURA_ID = " + id;
        
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);

            // An aggregate without GROUP BY yields one row, so this mainly guards the indexing
            // below.
            if (dt.Rows.Count == 1)
            {
                // A count with no lines gives NULL sums whose empty text fails to convert; the
                // exception is logged at debug level and the result becomes three zeros.
                try
                {
                    return new double[3] { Convert.ToDouble(dt.Rows[0][0].ToString()), Convert.ToDouble(dt.Rows[0][1].ToString()), 
                    Convert.ToDouble(dt.Rows[0][2].ToString()) };
                }
                catch (Exception ex)
                {
                    Konstante.loggerAlmeNix.Debug("vratiPrijasnjeStvarnoIRazlikuUkupnihMPcijena", ex);
                    return new double[3];                
                }
 
            }

            // Three zeros also when the result does not have exactly one row, so callers cannot
            // tell an empty count from a zero-value one.
            return new double[3];
        }
        /// <summary>
        /// Same three values as the retail version, using purchase price without VAT: price 80 with
        /// 4 previous and 6 actual units gives 320, 480 and 160. Values are read by position, so
        /// the reused MP_ aliases do not affect the result.
        /// </summary>
        public double[] vratiPrijasnjeStvarnoIRazlikuUkupnihNabavnihcijena(long id)
        {
            string query = "SELECT SUM (PRIJASNJE_STANJE * (CIJENA_NABAVNA_VP )) AS MP_PRIJASNJE_STANJE, " +
                        "SUM (ZATECENO_STVARNO_STANJE * (CIJENA_NABAVNA_VP )) AS MP_STVARNO_STANJE,   " +
                        "SUM (ZATECENO_STVARNO_STANJE * (CIJENA_NABAVNA_VP )) - " +
                         "SUM (PRIJASNJE_STANJE * (CIJENA_NABAVNA_VP ))     AS RAZLIKA " +
                        "FROM INVENTURA_DETALJI " +
                "WHERE INVENTURA_ID = " + id;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);

            if (dt.Rows.Count == 1)
            {
                try
                {
                    return new double[3] { Convert.ToDouble(dt.Rows[0][0].ToString()), Convert.ToDouble(dt.Rows[0][1].ToString()), 
                    Convert.ToDouble(dt.Rows[0][2].ToString()) };
                }
                catch (Exception ex)
                {
                    Konstante.loggerAlmeNix.Debug("vratiPrijasnjeStvarnoIRazlikuUkupnihNabavnihcijena", ex);
                    return new double[3];                
                }
 
            }

            return new double[3];
        }

        /// <summary>
        /// Loads the line for one material on one count, or null when there is none; with several
        /// matches only the first row is used.
        /// </summary>
        public InventuraPostavka VratiPostavkeuInventure(long inventuraId, string matId)
        {
            InventuraPostavka inventuraPostavka = null;
            string query = "select  " + 
                            "INVENTURA_DETALJI.INVENTURA_ID, " + 
                            " INVENTURA_DETALJI.MATERIJAL_ID, " +
                            "INVENTURA_DETALJI.PRIJASNJE_STANJE, " +
                             "  INVENTURA_DETALJI.ZATECENO_STVARNO_STANJE, " +
	                         "  INVENTURA_DETALJI.RAZLIKA_NABAVNE_CIJENE, " +
	                         "  INVENTURA_DETALJI.RAZLIKA_PRODAJNE_CIJENE ,  CIJENA_NABAVNA_VP, CIJENA_PRODAJNA_VP, PDV_STOPA , REDNI_BROJ "  +
                         "FROM "   +
	                     " INVENTURA_DETALJI  " +
                         "WHERE "  +
	                     " INVENTURA_DETALJI.INVENTURA_ID = " + inventuraId + " AND INVENTURA_DETALJI.MATERIJAL_ID = '" + zaSql(matId) + "'";

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableNameDetalji);
            if (dt.Rows.Count > 0)
            {
                inventuraPostavka = new InventuraPostavka();
                inventuraPostavka.InventuraId = Convert.ToInt64(dt.Rows[0]["INVENTURA_ID"]);
                // MaterijalId comes from the argument rather than the row, and MaterijalNaziv is
                // left null.
                inventuraPostavka.MaterijalId = matId;
                inventuraPostavka.PrijasnjeStanje = Convert.ToDouble(dt.Rows[0]["PRIJASNJE_STANJE"]);
                inventuraPostavka.ZatecenoStvarnoStanje = Convert.ToDouble(dt.Rows[0]["ZATECENO_STVARNO_STANJE"]);
                inventuraPostavka.RazlikaNabavneCijene = Convert.ToDouble(dt.Rows[0]["RAZLIKA_NABAVNE_CIJENE"]);
                inventuraPostavka.RazlikaProdajneCijene = Convert.ToDouble(dt.Rows[0]["RAZLIKA_PRODAJNE_CIJENE"]);
                inventuraPostavka.CijenaNabavnaVP = dt.Rows[0]["CIJENA_NABAVNA_VP"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["CIJENA_NABAVNA_VP"]);
                inventuraPostavka.CijenaProdajnaVP = dt.Rows[0]["CIJENA_PRODAJNA_VP"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["CIJENA_PRODAJNA_VP"]);
                inventuraPostavka.PDVstopa = dt.Rows[0]["PDV_STOPA"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["PDV_STOPA"]);
                inventuraPostavka.RedniBroj = dt.Rows[0]["REDNI_BROJ"] == DBNull.Value ? 0 : Convert.ToInt64(dt.Rows[0]["REDNI_BROJ"]);
            }

            return inventuraPostavka;
        }

        //nabavna glede na (stvarno stanje - prijasnje stanje), sumirano po postotku PDV-a
        public DataTable vratiSumuNabavnihGrupiranoPoPDV_u(long inventuraId)
        {
            // One row per VAT rate, lowest first, with the net quantity change times purchase
            // price, the VAT on that and the two added together. Lines at 25% with changes +2 at
            // 10 and -1 at 4 give 16, 4 and 20, and a net loss gives negative amounts.
            string query = " SELECT DISTINCT PDV_STOPA as STOPA_PDV, " +
                           "    SUM((ZATECENO_STVARNO_STANJE - PRIJASNJE_STANJE) * CIJENA_NABAVNA_VP) AS UKUPNO_NABAVNA,  "+
                           "   SUM((ZATECENO_STVARNO_STANJE - PRIJASNJE_STANJE) * CIJENA_NABAVNA_VP) * PDV_STOPA/100 AS IZNOS_PDV_A, " +
                           "( SUM((ZATECENO_STVARNO_STANJE - PRIJASNJE_STANJE) * CIJENA_NABAVNA_VP) + " +
                           "SUM((ZATECENO_STVARNO_STANJE - PRIJASNJE_STANJE) * CIJENA_NABAVNA_VP) * PDV_STOPA/100 ) AS UKUPNO " +
                           " FROM INVENTURA_DETALJI " +
                           " WHERE INVENTURA_ID = " + inventuraId +
                           " GROUP BY PDV_STOPA ORDER BY PDV_STOPA";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "STOPE");
            // Returns null rather than an empty table when the count has no lines, so callers have
            // to check for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// Maps the header row to an Inventura, or returns null for an unknown ID. Each value goes
        /// through ToString first, so a NULL REDNI_BROJ, DATUM, ZAPOSLENI_ID or ZAVRSEN becomes
        /// empty text and its conversion throws, while NULL NAZIV and PRISUSTVOVALI become empty
        /// strings.
        /// </summary>
        public Inventura vratiInventuru(long inventuraId)
        {
            string query = "SELECT ID, REDNI_BROJ, DATUM, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN  FROM " + tableName + " where ID = " + inventuraId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            Inventura inventura = new Inventura();
            inventura.Id = inventuraId;
            inventura.RedniBroj = Convert.ToInt64(dt.Rows[0]["REDNI_BROJ"].ToString());
            inventura.datum = Convert.ToDateTime(dt.Rows[0]["DATUM"].ToString());
            inventura.Naziv = dt.Rows[0]["NAZIV"].ToString();
            inventura.zaposleniId = Convert.ToInt32(dt.Rows[0]["ZAPOSLENI_ID"].ToString());
            inventura.Prisustvovali = dt.Rows[0]["PRISUSTVOVALI"].ToString();
            // Parses when the value prints as True or False; text such as 1 would throw.
            inventura.Zavrsen = Convert.ToBoolean(dt.Rows[0]["ZAVRSEN"].ToString());

            return inventura;
        }

        /// <summary>
        /// Returns the ID of the single unfinished count dated on or before doDatuma, or -1. The
        /// INVENTURA_U_TIJEKU flag skips the query entirely, and two or more unfinished counts also
        /// give -1 rather than choosing one.
        /// </summary>
        public int vratiNezavrsenuInventuruPrijeDatuma(DateTime doDatuma)
        {
            if (!PodaciOTvrtci.INVENTURA_U_TIJEKU) return -1; //ako nema otvorenih inventura u tijeku

            string query = "SELECT ID, REDNI_BROJ, DATUM, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN  FROM " + tableName + " where ZAVRSEN = 0 AND DATUM <= " + Konstante.vratiDatumZaBazuSaSatom(doDatuma) + " ORDER BY ID DESC"; 
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows.Count > 1)
            {
                return -1;
            }

            return Convert.ToInt32(dt.Rows[0]["ID"].ToString());
        }

        /// <summary>
        /// Only sets ZAVRSEN to 1, leaving the lines and the INVENTURA_U_TIJEKU flag as they are;
        /// an unknown ID updates nothing.
        /// </summary>
        public void inventuraSinhronizirana(int inventuraId)
        {
            string query = "update  " + tableName + " set ZAVRSEN =  1  WHERE ID = " + inventuraId;

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Writes the header only. ID is supplied explicitly, so inventura.Id must already hold an
        /// unused value such as vratiSljedeciID returns.
        /// </summary>
        public void unosInventure(Inventura inventura)
        {
            string query = "insert into " + tableName + " (ID, REDNI_BROJ, DATUM, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN)  values (" +
                inventura.Id + ", " + inventura.RedniBroj + ", '" + Konstante.ToLongDateString(inventura.datum) + "', '" + zaSql(inventura.Naziv) + "', " +
                inventura.zaposleniId + ", '" + zaSql(inventura.Prisustvovali) + "', " + Konstante.vratiBoolNoZaBazu(inventura.Zavrsen) + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }
        /// <summary>
        /// Rewrites every header column except ZAVRSEN, matched by Id; inventuraSinhronizirana is
        /// the method here that sets ZAVRSEN.
        /// </summary>
        public void izmjenaInventure(Inventura inventura)
        {
            string query = "UPDATE " + tableName + " SET REDNI_BROJ = " + inventura.RedniBroj + ", DATUM = '" + Konstante.ToLongDateString(inventura.datum) + "', NAZIV = '" + zaSql(inventura.Naziv) + "' " +
                ", ZAPOSLENI_ID = " + inventura.zaposleniId + ", PRISUSTVOVALI =  '" + zaSql(inventura.Prisustvovali) + "'  WHERE ID = " + inventura.Id;

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Inserts one line. Each double is formatted in the current culture and any decimal comma
        /// is swapped for a point so SQL reads a number, e.g. 12,5 becomes 12.5.
        /// </summary>
        public void unosInventurePostavke(InventuraPostavka postavke)
        {
            string prijasnjeStanje = postavke.PrijasnjeStanje.ToString().Replace(',', '.');
            string zatecenoStvarnoStanje = postavke.ZatecenoStvarnoStanje.ToString().Replace(',', '.');
            string razlikaNabavneCijene = postavke.RazlikaNabavneCijene.ToString().Replace(',', '.'); ;
            string razlikaProdajneCijene = postavke.RazlikaProdajneCijene.ToString().Replace(',', '.'); ;

            string cijenaNabavnaVP = postavke.CijenaNabavnaVP.ToString().Replace(',', '.');
            string cijenaProdajnaVP = postavke.CijenaProdajnaVP.ToString().Replace(',', '.');
            string pdvStopa = postavke.PDVstopa.ToString().Replace(',', '.');

            string query = "insert into " + tableNameDetalji + " (INVENTURA_ID, MATERIJAL_ID, PRIJASNJE_STANJE, ZATECENO_STVARNO_STANJE, " +
            "RAZLIKA_NABAVNE_CIJENE, RAZLIKA_PRODAJNE_CIJENE, CIJENA_NABAVNA_VP, CIJENA_PRODAJNA_VP, PDV_STOPA, REDNI_BROJ) " +
            " values (" + postavke.InventuraId + ", '" + zaSql(postavke.MaterijalId) + "', " + prijasnjeStanje + ", " + zatecenoStvarnoStanje + ", " + razlikaNabavneCijene + ", " + razlikaProdajneCijene +
            ", " + cijenaNabavnaVP + ", " + cijenaProdajnaVP + ", " + pdvStopa + ", " + postavke.RedniBroj + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Inserts the header first and then each line as its own statement. Each line's
        /// InventuraId is written as the line holds it, not taken from inventura.Id, so both must
        /// match. An empty array inserts only the header, and a null array throws after the header
        /// is written.
        /// </summary>
        public void unosInventure(Inventura inventura, InventuraPostavka[] postavke)
        {
            // This overload writes the date with ToLongDateString, like the single-argument
            // overload.
            string query = "insert into " + tableName + " (ID, REDNI_BROJ, DATUM, NAZIV, ZAPOSLENI_ID, PRISUSTVOVALI, ZAVRSEN)  values (" +
                inventura.Id + ", " + inventura.RedniBroj + ", '" + Konstante.ToLongDateString(inventura.datum) + "', '" + zaSql(inventura.Naziv) + "', " +
                inventura.zaposleniId + ", '" + zaSql(inventura.Prisustvovali) + "', " + Konstante.vratiBoolNoZaBazu(inventura.Zavrsen) + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            for (int i = 0; i < postavke.Length; i++)
            {
                string prijasnjeStanje = postavke[i].PrijasnjeStanje.ToString().Replace(',', '.');
                string zatecenoStvarnoStanje = postavke[i].ZatecenoStvarnoStanje.ToString().Replace(',', '.');
                string razlikaNabavneCijene = postavke[i].RazlikaNabavneCijene.ToString().Replace(',', '.'); ;
                string razlikaProdajneCijene = postavke[i].RazlikaProdajneCijene.ToString().Replace(',', '.'); ;


                // Lines inserted here carry prices, VAT rate and sequence number, so the
                // price-based sums and VAT grouping can work with them.
                string query1 = "insert into " + tableNameDetalji + " (INVENTURA_ID, MATERIJAL_ID, PRIJASNJE_STANJE, ZATECENO_STVARNO_STANJE, " +
                    "RAZLIKA_NABAVNE_CIJENE, RAZLIKA_PRODAJNE_CIJENE, CIJENA_NABAVNA_VP, CIJENA_PRODAJNA_VP, PDV_STOPA, REDNI_BROJ)  values (" + postavke[i].InventuraId + ", '" + zaSql(postavke[i].MaterijalId) + "', " + prijasnjeStanje +
                    ", " + zatecenoStvarnoStanje + ", " + razlikaNabavneCijene + ", " + razlikaProdajneCijene +
                    ", " + postavke[i].CijenaNabavnaVP.ToString().Replace(',', '.') + ", " + postavke[i].CijenaProdajnaVP.ToString().Replace(',', '.') +
                    ", " + postavke[i].PDVstopa.ToString().Replace(',', '.') + ", " + postavke[i].RedniBroj + ")";

                DataManager.ExecuteNonQuery(Konstante.connString, query1, true);
            }
        }

        /// <summary>
        /// Returns the highest REDNI_BROJ among counts dated in the current calendar year plus 1,
        /// so numbering restarts at 1 each year; with counts 1 to 4 this year it returns 5. The
        /// year comes from DateTime.Now, not from any count's date.
        /// </summary>
        public long vratiSljedeciRedniBrojInventureUTekucojGodini()
        {
            string query = "select max(REDNI_BROJ) from " + tableName + " where DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(DateTime.Now.Year, 1, 1)) +
                " and DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(DateTime.Now.Year, 12, 31));


            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            // MAX over no rows still yields one row, holding NULL, which prints as empty text;
            // this test catches that and returns 1.
            if (dt == null || dt.Rows == null || dt.Rows[0] == null || dt.Rows[0][0] == null || dt.Rows[0][0].ToString() == string.Empty)
                return 1;
            string redniBr = dt.Rows[0][0].ToString();

            return Convert.ToInt64(redniBr) + 1;
        }

        /// <summary>
        /// Returns max(ID) + 1 across all years, or 1 for an empty table; the number is only taken
        /// once the insert runs.
        /// </summary>
        public long vratiSljedeciID()
        {

            string query = "select max(ID) from " + tableName;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt == null || dt.Rows == null || dt.Rows[0] == null || dt.Rows[0][0] == null  || dt.Rows[0][0].ToString() == string.Empty)
                return 1;
            string id = dt.Rows[0][0].ToString();

            return Convert.ToInt64(id) + 1;
        }

        /// <summary>
        /// Deletes the header and then its lines as two statements; an unknown ID deletes nothing.
        /// </summary>
        public void izbrisiInventuru(int inventuraId)
        {
            string query = "delete from  " + tableName + " where ID = " + inventuraId;
            string query1 = "delete from  " + tableNameDetalji + " where INVENTURA_ID = " + inventuraId;

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
            DataManager.ExecuteNonQuery(Konstante.connString, query1,true);

        }


    }
}
