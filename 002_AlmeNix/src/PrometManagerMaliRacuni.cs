/*
 * Reports sales turnover from the bill tables for a date range. It covers totals, per-day and
 * per-payment-method breakdowns, VAT groups, per-employee sums and tips, per-article sales with
 * margins, and cash deposit and withdrawal amounts. Every method concatenates a SQL string from
 * Konstante date and payment-method helpers and runs it through DataManager against
 * Konstante.connString. It then returns the DataTable or reads its first cell as a double, with an
 * empty or NULL aggregate becoming 0. Most report methods share two optional filters: virman only
 * or all but virman, and R1_2 = 0 or 1. Each filter is added as a prefix ending in AND before the
 * date condition. The margin report, and the VAT report when asked, first have
 * CjenikMaterijalaManager write dated purchase prices for the sold articles and only then query
 * the table it fills.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// Declares no fields, so an instance carries no state and every call reads the database
    /// afresh. The methods share only the filter conventions and the DataManager access.
    /// </summary>
    class PrometManagerMaliRacuni
    {
        /// <summary>
        /// Sums RACUN.UKUPNO by DATUM_ISPISA. The bounds are formatted with vratiDatumZaBazuSaSatom
        /// rather than the PocetakDana and KrajDana helpers that the other methods use. zaposleniId
        /// of -1, the default, means no employee filter.
        /// </summary>
        public double vratiPrometSveukupnoPoDatumuIspisa(DateTime datumOd, DateTime datumDo, int zaposleniId=-1)
        {
            String odaberiZaposlenika = "";
            if (zaposleniId != -1)
            {
                // The prefix ends in AND so it can sit directly before the date condition. For
                // zaposleniId 7 the WHERE reads "RACUN.ZAPOSLENI = 7 AND DATUM_ISPISA >= ...".
                odaberiZaposlenika = "RACUN.ZAPOSLENI = " + zaposleniId + " AND ";
            }

            String query = "SELECT SUM(UKUPNO)   FROM RACUN WHERE " + odaberiZaposlenika +
                               "DATUM_ISPISA >=  " + Konstante.vratiDatumZaBazuSaSatom(datumOd) +
                               " AND DATUM_ISPISA <= " + Konstante.vratiDatumZaBazuSaSatom(datumDo);

            // The name passed with the query only labels the returned DataTable; the result is
            // read by position, not by that name.
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");

            // SUM over no rows yields NULL, which the DataTable holds as DBNull. Its ToString is
            // empty, so this check sends an empty range to the final return 0.
            if (dataTable != null
                && dataTable.Rows != null
                && dataTable.Rows[0] != null
                && dataTable.Rows[0][0] != null
                && dataTable.Rows[0][0].ToString() != String.Empty)
            {

                return Convert.ToDouble(dataTable.Rows[0][0].ToString());
            }
            return 0;
        }

        public List<ODS.ODS_KnjigaPrometa> vratiKnjigPrometaPoDanima(DateTime datumOd, DateTime datumDo)
        {
            // Returns one row per calendar day and payment method. CAST to DATE drops the time,
            // and ORDER BY day keeps each day's rows next to each other, which the folding loop
            // below depends on.
            String query = " SELECT " +
                " CAST(RACUN.DATUM AS DATE)  AS Izraz1, NACIN_PLACANJA_RACUNA.NACIN_PLACANJA, Sum(NACIN_PLACANJA_RACUNA.IZNOS) AS UKUPNO " +
                " FROM RACUN INNER JOIN NACIN_PLACANJA_RACUNA ON RACUN.ID = NACIN_PLACANJA_RACUNA.RACUN_ID " +
               " WHERE (((RACUN.DATUM) Between " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " And " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + ")) " +
                " GROUP BY " +
                " CAST(RACUN.DATUM AS DATE) , NACIN_PLACANJA_RACUNA.NACIN_PLACANJA " +
                " ORDER BY " +
                " CAST(RACUN.DATUM AS DATE) ";

            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");

            List<ODS.ODS_KnjigaPrometa> lista = new List<ODS.ODS_KnjigaPrometa>();

            // An empty result skips all parsing and returns an empty list; reading Rows[0] is only
            // done inside this check.
            if (dataTable.Rows.Count > 0)
            {
               // The first row's day seeds the current item. The date is parsed back from the
               // cell's text with DateTime.Parse, so it follows the current culture's date format.
               DateTime trenutniDan = DateTime.Parse(dataTable.Rows[0][0].ToString());
                ODS.ODS_KnjigaPrometa novaStavka = new ODS.ODS_KnjigaPrometa();

            // stavljam kao datum prvi koji je parseable u gornjem formatu
             novaStavka.datum = trenutniDan;
                
                // Folds consecutive rows of the same day into one item. Example: rows (1st, cash,
                // 100), (1st, virman, 50), (2nd, cash, 30) give two items. The first is the 1st
                // with cash 100, virman 50 and total 150; the second is the 2nd with cash 30 and
                // total 30.
                foreach (DataRow row in dataTable.Rows)
                {
                    // A change of day closes the current item: its total is taken from the five
                    // buckets and it is added to the list before a fresh item starts for the new
                    // day.
                    if (!Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(trenutniDan, DateTime.Parse(row[0].ToString())))
                    {
                        //upisujem prethodnu upravo dovrsenu stavku u listu
                        novaStavka.iznosUkupno = novaStavka.iznosCek + novaStavka.iznosGotovina + novaStavka.iznosVirman + novaStavka.iznosKartica + novaStavka.iznosOstalo;
                        lista.Add(novaStavka);
                        //kreiram novu stavku i upisujem datum
                        novaStavka = new ODS.ODS_KnjigaPrometa();
                        //potrebno je parsati datum
                        trenutniDan = DateTime.Parse(row[0].ToString());
                        novaStavka.datum = trenutniDan;
                    }
                    
                    // The payment method text chooses the bucket. A method that is not virman,
                    // cash, cheques or listed in naciniPlacanjaKartice goes to iznosOstalo, so
                    // each row's amount is counted in exactly one bucket.
                    if (row[1].ToString() == Konstante.nacinaPlacanjaVIRMAN)
                    {
                        novaStavka.iznosVirman += Convert.ToDouble(row[2].ToString());
                    }
                    else if (row[1].ToString() == Konstante.nacinaPlacanjaGotovina)
                    {
                        novaStavka.iznosGotovina += Convert.ToDouble(row[2].ToString());
                    }
                    else if (row[1].ToString() == Konstante.nacinaPlacanjaCEKOVI)
                    {
                        novaStavka.iznosCek += Convert.ToDouble(row[2].ToString());
                    }
                    else if (Konstante.naciniPlacanjaKartice.Contains(row[1].ToString()))
                    {
                        novaStavka.iznosKartica += Convert.ToDouble(row[2].ToString());
                    }
                    else
                    {
                        novaStavka.iznosOstalo += Convert.ToDouble(row[2].ToString());
                    }
                }
                // na kraju dodam posljednju stavku u listu
                novaStavka.iznosUkupno = novaStavka.iznosCek + novaStavka.iznosGotovina + novaStavka.iznosVirman + novaStavka.iznosKartica + novaStavka.iznosOstalo;
                // No later row closes the last day, so its total is computed and it is added here,
                // after the loop.
                lista.Add(novaStavka);
            }
            return lista;
        }

        /**
         * Metoda koja dohvaća id-eve materijala koji su se prodavali na nekom razdoblju
         */
        public List<string> vratiIdMaterijalaNaPrometuZaDatum(DateTime datumOd, DateTime datumDo)
        {
            // DISTINCT returns each sold material ID once. The join through RACUN means a line
            // counts only when its bill date lies in the range.
            string query = "  SELECT DISTINCT RPM.MATERIJALI_ID FROM RACUN_POSTAVKA_MATERIJALI AS RPM INNER JOIN RACUN AS R ON R.ID = RPM.RACUN" +
                           "  where R.DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " And "
                           + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "IDM");

            List<string> results = new List<string>();
            foreach (DataRow row in dataTable.Rows){
                results.Add(row[0].ToString());
            }

            // When nothing was sold, a freshly generated GUID string is added so the list is never
            // empty. Both callers join it into a quoted string and pass it to
            // CjenikMaterijalaManager.
            if (results.Count == 0)
            {
                results.Add(Guid.NewGuid().ToString());
            }

            return results;
        }




        /// <summary>
        /// Builds per-article sales for the range with purchase cost and a margin percentage, with
        /// VAT removed from the sale side.
        /// </summary>
        public List<ODS.ODS_PrometArtikalaSaMarzama> prometPoArtiklimaSaMarzom(DateTime datumOd, DateTime datumDo)
        {
            CjenikMaterijalaManager cm = new CjenikMaterijalaManager();
            string materijaliZaUpisati = Utils.returnCommaSplittedArrayAsString(vratiIdMaterijalaNaPrometuZaDatum(datumOd, datumDo), "'", "'");
            // This write must happen before the query, because the query INNER JOINs
            // CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM. An article with no row there for its ID
            // is left out of the report. Prices are computed for datumDo, not per bill date.
            cm.izracunajIUpisiNabavnuCijenuNaDatumZaSveArtikle(datumDo, PodaciOTvrtci.DEFAULT_SKLADISTE, false, materijaliZaUpisati);
                // Groups by article, VAT rate and purchase price, so an article sold at two VAT
                // rates yields two rows. Net sales divide the gross sum by (rate/100 + 1): gross
                // 125 at rate 25 gives 125 / 1.25 = 100.
                string query = "SELECT MATERIJALI.Materijalid AS MATERIJAL_ID, " +
                " MATERIJALI.Materijal AS NAZIV,  " +
                " Sum(RACUN_POSTAVKA_MATERIJALI.KOLICINA) AS KOLICINA_UKUPNO,  " +
                " CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA AS NABAVNA_POJEDINACNO,  " +
                " Sum(CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA*RACUN_POSTAVKA_MATERIJALI.KOLICINA) AS NABAVNA_UKUPNO, " +
                " Sum(RACUN_POSTAVKA_MATERIJALI.CIJENA_UKUPNO) / (RACUN_POSTAVKA_MATERIJALI.STOPA_PDV/100 +1) AS CIJENA_UKUPNO_BEZ_PDV,  " +
                " RACUN_POSTAVKA_MATERIJALI.STOPA_PDV," +
                " Sum(RACUN_POSTAVKA_MATERIJALI.CIJENA_UKUPNO) AS CIJENA_UKUPNO " +
                " FROM (CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM INNER JOIN (MATERIJALI INNER JOIN RACUN_POSTAVKA_MATERIJALI" +
                " ON MATERIJALI.MaterijalID = RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID) " +
                " ON CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.MATERIJAL_ID = MATERIJALI.MaterijalID) INNER JOIN RACUN ON RACUN_POSTAVKA_MATERIJALI.RACUN = RACUN.ID " +
                " WHERE (((RACUN.DATUM) Between " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " And " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + ")) " +
                " GROUP BY MATERIJALI.Materijalid, " +
                " MATERIJALI.Materijal," +
                " RACUN_POSTAVKA_MATERIJALI.STOPA_PDV, CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA";

            // Columns are later read by their aliases (MATERIJAL_ID, NAZIV and so on), so renaming
            // an alias in the query requires the same change in the mapping below.
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "PROMET");
            
            // Each aggregate is read as double? and a NULL becomes 0. Margin is (net sales /
            // purchase total − 1) × 100, rounded by Konstante.zaokruzi: net 150 on purchase 100
            // gives 50. A zero purchase total sets margin to 0 instead of dividing.
            // prodajnaJedinicno is net sales over quantity: 100 over 4 units gives 25.
            List<ODS.ODS_PrometArtikalaSaMarzama> rezultat = dataTable.AsEnumerable()
                                             .Select(row => new ODS.ODS_PrometArtikalaSaMarzama
                                             {
                                                 materijalId = row.Field<string>("MATERIJAL_ID"),
                                                 materijalNaziv = row.Field<string>("NAZIV"),
                                                 kolicinaUkupno = row.Field<double?>("KOLICINA_UKUPNO") ?? 0,
                                                 nabavnaJedinicno = row.Field<double?>("NABAVNA_POJEDINACNO") ?? 0,
                                                 nabavnaUkupno = row.Field<double?>("NABAVNA_UKUPNO") ?? 0,
                                                 marza = (row.Field<double?>("NABAVNA_UKUPNO") ?? 0) != 0 ? 
                                                  Konstante.zaokruzi(((row.Field<double?>("CIJENA_UKUPNO_BEZ_PDV") ?? 0) / (row.Field<double?>("NABAVNA_UKUPNO") ?? 0) - 1)*100):
                                                 0,
                                                 prodajnaUkupno = row.Field<double?>("CIJENA_UKUPNO_BEZ_PDV") ?? 0,
                                                 prodajnaUkupnoSaPDV = row.Field<double?>("CIJENA_UKUPNO") ?? 0,
                                                 prodajnaJedinicno = (row.Field<double?>("CIJENA_UKUPNO_BEZ_PDV") ?? 0) / (row.Field<double?>("KOLICINA_UKUPNO") ?? 0)
                                             }).ToList();

            return rezultat;
        }

        public double vratiPologGotovine(DateTime datum)
        {
            // Looks up the cash deposit stored for the exact date given.
            string query = "SELECT IZNOS FROM POLOG_GOTOVINE WHERE DATUM = " + Konstante.vratiDatumZaBazu(datum);
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN_UGOSTITELJSTVO");

            // If that date has no row, it falls back to the first row ordered by DATUM descending,
            // which is the deposit with the latest date. Only an empty table gives 0.
            if (dataTable == null || dataTable.Rows == null || dataTable.Rows.Count == 0 || dataTable.Rows[0] == null)
            {
                query = "SELECT IZNOS FROM POLOG_GOTOVINE  order by DATUM DESC ";
                dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN_UGOSTITELJSTVO");
                if (dataTable == null || dataTable.Rows == null || dataTable.Rows.Count == 0 || dataTable.Rows[0] == null)
                {
                    return 0;
                }
            }

            // Reached with either the exact-date result or the fallback result; in both cases only
            // the first row's IZNOS is read.
            return Convert.ToDouble(dataTable.Rows[0][0].ToString());
        }

        /// <summary>
        /// Unlike the deposit lookup, a date with no withdrawal row gives 0 here, with no fallback
        /// to another date.
        /// </summary>
        public double vratiRazduzenjeGotovine(DateTime datum)
        {
            string query = "SELECT IZNOS FROM RAZDUZENJE_GOTOVINE WHERE DATUM = " + Konstante.vratiDatumZaBazu(datum);
            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN_UGOSTITELJSTVO");

            if (dataTable == null || dataTable.Rows == null || dataTable.Rows.Count == 0 || dataTable.Rows[0] == null)
            {
                return 0;
            }

            return Convert.ToDouble(dataTable.Rows[0][0].ToString());
        }

        public void upisiRazduzenjeGotovine(DateTime datum, double iznos)
        {
            // Deleting the date's row before inserting means that, through this method, a date
            // holds at most one amount and a repeated call replaces it rather than adding to it.
            string delete = "DELETE FROM RAZDUZENJE_GOTOVINE WHERE DATUM = " + Konstante.vratiDatumZaBazu(datum);
            DataManager.ExecuteNonQuery(Konstante.connString, delete, true);
            // double.ToString follows the current culture and may write a comma as the decimal
            // separator. The SQL literal needs a point, so 12,5 becomes 12.5.
            String iznosZaBazu = iznos.ToString().Replace(',', '.'); 
            string upit = "insert into RAZDUZENJE_GOTOVINE  (DATUM, IZNOS) values ('" + Konstante.ToShortDateString(datum) + "', " + iznosZaBazu + ")";
            DataManager.ExecuteNonQuery(Konstante.connString, upit, true);
        }
        public void upisiPologGotovine(DateTime datum, double iznos)
        {
            // Uses the same delete-then-insert pattern as the withdrawal writer, so a date's
            // deposit is replaced, not accumulated. vratiPologGotovine reads it back.
            string delete = "DELETE FROM POLOG_GOTOVINE WHERE DATUM = " + Konstante.vratiDatumZaBazu(datum);
            DataManager.ExecuteNonQuery(Konstante.connString, delete, true);
            String iznosZaBazu = iznos.ToString().Replace(',', '.');
            string upit = "insert into POLOG_GOTOVINE  (DATUM, IZNOS) values ('" + Konstante.ToShortDateString(datum) + "', " + iznosZaBazu + ")";
            DataManager.ExecuteNonQuery(Konstante.connString, upit, true);
        }

        /// <summary>
        /// Computes three separate sums of RACUN.UKUPNO over the range: bills whose NACIN_PLACANJA
        /// is virman, bills paid by any of seven card methods, and bills with R1_2 = 1. A bill with
        /// R1_2 = 1 paid by card is counted in both r1 and kartice, so the three need not add up to
        /// a total.
        /// </summary>
        public void vratiPrometPoKarticamaVirmanimaR1(DateTime datumOd, DateTime datumDo, out double r1, out double virman, out double kartice)
        {
            // The two bounds are formatted once and shared by all three queries, so the sums
            // always cover the same period.
            String od = Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd);
            String doKad = Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

            String queryVirman = " SELECT " +
                " SUM(RACUN.UKUPNO) FROM RACUN" +
                " WHERE DATUM BETWEEN " +
                od + " AND " + doKad +
                " AND RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "'";

            // This filter names the seven card constants one by one instead of reading
            // naciniPlacanjaKartice. It tests the bill header's NACIN_PLACANJA, not the split
            // payments in NACIN_PLACANJA_RACUNA.
            String queryKartice = " SELECT " +
                " SUM(RACUN.UKUPNO) FROM RACUN" +
                " WHERE DATUM BETWEEN " +
                od + " AND " + doKad +
                " AND ( RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaAmerican + "' OR " +
                " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaDINERS + "' OR " +
                " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaKartica + "' OR " +
                " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaEurocard + "' OR " +
                " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaMaestro + "' OR " +
                " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVISA + "' OR " +
                " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVISA_ELECTRON + "' )";

            String queryR1 = " SELECT " +
                " SUM(RACUN.UKUPNO) FROM RACUN" +
                " WHERE DATUM BETWEEN " +
                od + " AND " + doKad + " AND RACUN.R1_2 = 1";

            DataTable dtVirman = DataManager.ExecuteQuery(Konstante.connString,queryVirman, "VIRMAN");
            DataTable dtKartice = DataManager.ExecuteQuery(Konstante.connString,queryKartice, "KARTICE");
            DataTable dtR1 = DataManager.ExecuteQuery(Konstante.connString,queryR1, "R1");

            // A sum over no matching bills gives DBNull, whose text is empty. TryParse then fails
            // and the value is set to 0, so all three out values are assigned on every path.
            if (!Double.TryParse(dtVirman.Rows[0][0].ToString(), out virman))
            {
                virman = 0;
            }

            if (!Double.TryParse(dtKartice.Rows[0][0].ToString(), out kartice))
            {
                kartice = 0;
            }

            if (!Double.TryParse(dtR1.Rows[0][0].ToString(), out r1))
            {
                r1 = 0;
            }
        }

        /// <summary>
        /// Builds the VAT breakdown for the range: one row per VAT rate and
        /// NEOPOREZIVO/OSLOBODJENO_PDV combination, with material rows and service rows in one
        /// table. The purchase cost of the sold materials is returned through nabavnaCijena.
        /// </summary>
        public DataTable vratiPrometMaliRacuniPoPoreznimGrupama(DateTime datumOd, DateTime datumDo, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP, out double nabavnaCijena, bool preracunajNabavnuCijenu = false)
        {
            // As an out parameter, nabavnaCijena must be assigned before it is read; it is set to
            // 0 before any query runs.
            nabavnaCijena = 0;

            String od = Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd);
            String doKad = Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

            String jeLiUVirmanu = "";

            // A virman filter is applied only when exactly one of the two flags is true. Both true
            // or both false leave jeLiUVirmanu empty, which admits every payment method.
            if (samoVirman == true && sveOsimVirmana == false)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }
            else if (samoVirman == false && sveOsimVirmana == true)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }

            String odabirMPiVP = "";

            // The MP/VP pair works the same way: samoMP alone selects R1_2 = 0, samoVP alone
            // selects R1_2 = 1, and any other combination adds no condition.
            if (samoMP == true && samoVP == false)
            {
                odabirMPiVP = " RACUN.R1_2=0 AND ";
            }
            else if (samoMP == false && samoVP == true)
            {
                odabirMPiVP = " RACUN.R1_2=1 AND ";
            }

            // POV_NAK is subtracted before VAT is removed and is reported as its own column.
            // Example at rate 25: CIJENA_UKUPNO 130 with POV_NAK 5 gives a base of (130 − 5) /
            // 1.25 = 100, VAT 25, fee 5 and total 130.
            String querryMat = " SELECT" +
                               " (SUM(RACUN_POSTAVKA_MATERIJALI.CIJENA_UKUPNO- RACUN_POSTAVKA_MATERIJALI.POV_NAK) /  (RACUN_POSTAVKA_MATERIJALI.STOPA_PDV/100+1)) AS OSNOVICA1," +
                               " RACUN_POSTAVKA_MATERIJALI.STOPA_PDV AS STOPA_PDV1, " +
                               " (SUM(RACUN_POSTAVKA_MATERIJALI.CIJENA_UKUPNO- RACUN_POSTAVKA_MATERIJALI.POV_NAK) /  (RACUN_POSTAVKA_MATERIJALI.STOPA_PDV/100+1)) * RACUN_POSTAVKA_MATERIJALI.STOPA_PDV/100 AS IZNOS_PDV1, " +
                               " SUM(RACUN_POSTAVKA_MATERIJALI.POV_NAK) AS IZNOS_NAKNADE1," +
                               " SUM(RACUN_POSTAVKA_MATERIJALI.CIJENA_UKUPNO) AS UKUPNO1 " +
                               " , NEOPOREZIVO, OSLOBODJENO_PDV  " +
                               " FROM   RACUN_POSTAVKA_MATERIJALI INNER JOIN RACUN ON  RACUN_POSTAVKA_MATERIJALI.RACUN=RACUN.ID " +
                               " WHERE " +
                               jeLiUVirmanu +
                               odabirMPiVP +
                               " RACUN.DATUM BETWEEN " + od + " AND " + doKad +
                               " GROUP BY RACUN_POSTAVKA_MATERIJALI.STOPA_PDV, NEOPOREZIVO, OSLOBODJENO_PDV ";

            // Services carry no fee, so IZNOS_NAKNADE1 is the constant 0. The column aliases and
            // their order match the material query because the two results are merged later.
            String querryUsl = "SELECT" +
                               " Sum(RACUN_POSTAVKA_RADOVI.CIJENA_UKUPNO/(RACUN_POSTAVKA_RADOVI.STOPA_PDV/100+1))  AS OSNOVICA1," +
                               " RACUN_POSTAVKA_RADOVI.STOPA_PDV AS STOPA_PDV1," +
                               " (Sum(RACUN_POSTAVKA_RADOVI.CIJENA_UKUPNO/(RACUN_POSTAVKA_RADOVI.STOPA_PDV/100+1))*RACUN_POSTAVKA_RADOVI.STOPA_PDV /100) AS IZNOS_PDV1, " +
                               " 0 AS IZNOS_NAKNADE1, " +
                               " Sum(RACUN_POSTAVKA_RADOVI.CIJENA_UKUPNO) AS UKUPNO1, " +
                               " NEOPOREZIVO, OSLOBODJENO_PDV " +
                               " FROM RACUN INNER JOIN " +
                               " RACUN_POSTAVKA_RADOVI ON RACUN.ID = RACUN_POSTAVKA_RADOVI.RACUN " +
                               " WHERE " +
                               jeLiUVirmanu +
                               odabirMPiVP +
                               " RACUN.DATUM BETWEEN " + od + " AND " + doKad +
                               " GROUP BY RACUN_POSTAVKA_RADOVI.STOPA_PDV, NEOPOREZIVO, OSLOBODJENO_PDV ";

            DataTable dataTableMat = DataManager.ExecuteQuery(Konstante.connString,querryMat, "RACUN");
            DataTable dataTableUsl = DataManager.ExecuteQuery(Konstante.connString,querryUsl, "RACUN");

            String nabavnaCQuery;

            // With preracunajNabavnuCijenu, the dated price table is refreshed for datumDo and
            // then joined. Otherwise the query joins CJENIK_MATERIJALA_NABAVNE_CIJENE as it
            // stands, without recomputing anything.
            if (preracunajNabavnuCijenu)
            {
                string materijaliZaUpisati = Utils.returnCommaSplittedArrayAsString(vratiIdMaterijalaNaPrometuZaDatum(datumOd, datumDo), "'", "'");
                new CjenikMaterijalaManager().izracunajIUpisiNabavnuCijenuNaDatumZaSveArtikle(datumDo, PodaciOTvrtci.DEFAULT_SKLADISTE, false, materijaliZaUpisati);
                nabavnaCQuery = " SELECT SUM(RACUN_POSTAVKA_MATERIJALI.KOLICINA * " + CjenikMaterijalaManager.tableNameNabavneCijeneNaDatum + ".NABAVNA_CIJENA) AS NABAVNA_CIJENA_UKUPNO " +
                                 "  FROM   (RACUN_POSTAVKA_MATERIJALI INNER JOIN RACUN ON  RACUN_POSTAVKA_MATERIJALI.RACUN=RACUN.ID) INNER JOIN " +
                                 CjenikMaterijalaManager.tableNameNabavneCijeneNaDatum + " ON " + CjenikMaterijalaManager.tableNameNabavneCijeneNaDatum +".MATERIJAL_ID = RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID" +
                                 " WHERE "
                                 + jeLiUVirmanu
                                 + odabirMPiVP
                                 + " RACUN.DATUM BETWEEN " + od + " AND " + doKad;
            } 
            else
            { 
                nabavnaCQuery = " SELECT SUM(RACUN_POSTAVKA_MATERIJALI.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE.NABAVNA_CIJENA) AS NABAVNA_CIJENA_UKUPNO " +
                                "  FROM   (RACUN_POSTAVKA_MATERIJALI INNER JOIN RACUN ON  RACUN_POSTAVKA_MATERIJALI.RACUN=RACUN.ID) INNER JOIN " +
                                "CJENIK_MATERIJALA_NABAVNE_CIJENE ON CJENIK_MATERIJALA_NABAVNE_CIJENE.MATERIJAL_ID = RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID" +
                                " WHERE "
                                + jeLiUVirmanu
                                + odabirMPiVP
                                + " RACUN.DATUM BETWEEN " + od + " AND " + doKad;
            }
            // The code treats double.MinValue from SelectDouble as "no value" and turns it into 0
            // below.
            nabavnaCijena = DataManager.SelectDouble(nabavnaCQuery);

            if (nabavnaCijena == double.MinValue)
            {
                nabavnaCijena = 0;
            }

            // ImportRow copies each service row into dataTableMat by matching column names, which
            // is why both queries use the same aliases. Service rows end up after the material
            // rows.
            for (int i = 0; i < dataTableUsl.Rows.Count; i++)
            {
                dataTableMat.ImportRow(dataTableUsl.Rows[i]);
            }

            return dataTableMat;
        }

        /// <summary>
        /// Picks one payment method's amount from the grouped table, where column 1 holds the
        /// method and column 0 the sum. With poDanima there can be several rows per method, and the
        /// loop returns the first one it meets. An unknown method gives 0.
        /// </summary>
        public double vratiPrometPoNacinuPlacanja(DateTime datumOd, DateTime datumDo, String nacinPlacanja, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP, bool poDanima)
        {
            DataTable dataTable = vratiPrometPoNacinuPlacanja(datumOd, datumDo, samoVirman, sveOsimVirmana, samoMP, samoVP, poDanima);

            foreach (DataRow row in dataTable.Rows)
            {
                if (row[1].ToString() == nacinPlacanja)
                {
                    return Convert.ToDouble(row[0].ToString());
                }
            }
            return 0;
        }

        public double vratiIznosGotovinskihNapojnica(DateTime datumOd, DateTime datumDo)
        {
            // The CASE turns a NULL sum into 0 inside SQL, so SelectDouble gets a number even when
            // no cash tips fall in the range. Only the tip's own method, NACIN_PLACANJA_NAPOJNICE,
            // is compared, not the bill's method.
            String query = "SELECT " +
                           "CASE WHEN SUM (IZNOS_NAPOJNICE) IS NULL THEN 0 ELSE SUM(IZNOS_NAPOJNICE) END AS IZNOS_NAPOJNICE " +
                           " FROM " +
                           " RACUN " +
                           " WHERE " +
                           " NACIN_PLACANJA_NAPOJNICE " +
                           " =  " + Konstante.vratiStringZaBazu(Konstante.nacinaPlacanjaGotovina) + " " +
                           " AND " +
                           " RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) +
                           " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            return DataManager.SelectDouble(query);
        }


        /// <summary>
        /// Sums NACIN_PLACANJA_RACUNA.IZNOS, so a bill split across several payment methods adds
        /// each part to its own method. The virman filter here also tests the split-payment method
        /// rather than RACUN.NACIN_PLACANJA.
        /// </summary>
        public DataTable vratiPrometPoNacinuPlacanja(DateTime datumOd, DateTime datumDo, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP, bool poDatumu)
        {
            String jeLiUVirmanu = "";

            if (samoVirman == true && sveOsimVirmana == false)
            {
                jeLiUVirmanu = " NACIN_PLACANJA_RACUNA.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }
            else if (samoVirman == false && sveOsimVirmana == true)
            {
                jeLiUVirmanu = " NACIN_PLACANJA_RACUNA.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }

            String odabirMPiVP = "";

            if (samoMP == true && samoVP == false)
            {
                odabirMPiVP = " RACUN.R1_2=0 AND ";
            }
            else if (samoMP == false && samoVP == true)
            {
                odabirMPiVP = " RACUN.R1_2=1 AND ";
            }

            String query = "SELECT SUM (NACIN_PLACANJA_RACUNA.IZNOS) AS UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA, NACIN_PLACANJA_RACUNA.NACIN_PLACANJA " +
                           " FROM NACIN_PLACANJA_RACUNA INNER JOIN RACUN " +
                           " ON NACIN_PLACANJA_RACUNA.RACUN_ID = RACUN.ID" +
                           " WHERE "
                           + jeLiUVirmanu
                           + odabirMPiVP
                           + " RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd)
                           + " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo)
                           + " GROUP BY NACIN_PLACANJA_RACUNA.NACIN_PLACANJA";

            // With poDatumu, dateadd(DAY, 0, datediff(day, 0, DATUM)) truncates each timestamp to
            // midnight, giving one row per day and method ordered by day. Column 0 stays the sum
            // and column 1 the method, with the day added as column 2.
            if (poDatumu)
            {
                query = "SELECT SUM (NACIN_PLACANJA_RACUNA.IZNOS) AS UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA, NACIN_PLACANJA_RACUNA.NACIN_PLACANJA, dateadd(DAY,0, datediff(day,0, RACUN.DATUM)) AS DATUM " +
                        " FROM NACIN_PLACANJA_RACUNA INNER JOIN RACUN " +
                        " ON NACIN_PLACANJA_RACUNA.RACUN_ID = RACUN.ID" +
                        " WHERE "
                        + jeLiUVirmanu
                        + odabirMPiVP
                        + " RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd)
                        + " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo)
                        + " GROUP BY "
                        + "  dateadd(DAY, 0, datediff(day, 0, RACUN.DATUM)), NACIN_PLACANJA_RACUNA.NACIN_PLACANJA order by DATUM ";
            }

            return DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");
        }

        /// <summary>
        /// Lists tip sums per employee and tip payment method, counting only bills with a non-zero
        /// IZNOS_NAPOJNICE. Employees with no such bill in the range are absent. The virman filter
        /// tests the bill's NACIN_PLACANJA, not the tip's method.
        /// </summary>
        public DataTable vratiSumuNapojnicaPoZaposlenimaPoNacinuPlacanjaNapojnice(DateTime datumOd, DateTime datumDo, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP)
        {
            String jeLiUVirmanu = "";

            if (samoVirman == true && sveOsimVirmana == false)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }
            else if (samoVirman == false && sveOsimVirmana == true)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }

            String odabirMPiVP = "";

            if (samoMP == true && samoVP == false)
            {
                odabirMPiVP = " RACUN.R1_2=0 AND ";
            }
            else if (samoMP == false && samoVP == true)
            {
                odabirMPiVP = " RACUN.R1_2=1 AND ";
            }

            String query = "SELECT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, NACIN_PLACANJA_NAPOJNICE, " +
                            " SUM(IZNOS_NAPOJNICE) AS IZNOS_NAPOJNICE " +
                            " FROM " +
                            " ( ZAPOSLENI INNER JOIN RACUN ON ZAPOSLENI.ID = RACUN.ZAPOSLENI) " +
                            " WHERE IZNOS_NAPOJNICE <> 0 AND   " +
                            jeLiUVirmanu +
                            odabirMPiVP +
                            " RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) +
                            " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                            " GROUP BY ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, RACUN.NACIN_PLACANJA_NAPOJNICE";

            return DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");
        }

        /// <summary>
        /// Sums material, service and grand totals plus tips per employee from the bill header
        /// columns. Because of the inner join, only employees with at least one bill in the range
        /// appear.
        /// </summary>
        public DataTable vratiPrometPoZaposlenima(DateTime datumOd, DateTime datumDo, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP)
        {
            String jeLiUVirmanu = "";

            if (samoVirman == true && sveOsimVirmana == false)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }
            else if (samoVirman == false && sveOsimVirmana == true)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }

            String odabirMPiVP = "";

            if (samoMP == true && samoVP == false)
            {
                odabirMPiVP = " RACUN.R1_2=0 AND ";
            }
            else if (samoMP == false && samoVP == true)
            {
                odabirMPiVP = " RACUN.R1_2=1 AND ";
            }

            String query = "SELECT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME," +
                            " SUM(RACUN.UKUPNO_MATERIJAL) AS UKUPNO_MATERIJAL_PO_ZAPOSLENOME, " +
                            " SUM(RACUN.UKUPNO_RADOVI) AS UKUPNO_RADOVI_PO_ZAPOSLENOME," +
                            " SUM(RACUN.UKUPNO) AS UKUPNO_PO_ZAPOSLENOME ," +
                            " SUM(IZNOS_NAPOJNICE) AS IZNOS_NAPOJNICE " +
                            " FROM " +
                            " ( ZAPOSLENI INNER JOIN RACUN ON ZAPOSLENI.ID = RACUN.ZAPOSLENI) " +
                            " WHERE " +
                            jeLiUVirmanu +
                            odabirMPiVP +
                            " RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) +
                            " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                            " GROUP BY ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME";

            return DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");
        }

        /// <summary>
        /// Returns MIN and MAX of REDNI_BROJ over bills with R1_2 = 0, narrowed further by the
        /// optional filters. An aggregate without GROUP BY returns one row even when nothing
        /// matches, and its DBNull values turn into two empty strings through ToString.
        /// </summary>
        public String[] vratiNajmanjiINajveciBrojRacunaMP(DateTime datumOd, DateTime datumDo, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP)
        {
            String jeLiUVirmanu = "";

            if (samoVirman == true && sveOsimVirmana == false)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }
            else if (samoVirman == false && sveOsimVirmana == true)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }

            String odabirMPiVP = "";

            if (samoMP == true && samoVP == false)
            {
                odabirMPiVP = " RACUN.R1_2=0 AND ";
            }
            else if (samoMP == false && samoVP == true)
            {
                odabirMPiVP = " RACUN.R1_2=1 AND ";
            }

            String query = " SELECT MIN(REDNI_BROJ) AS PRVI, MAX(REDNI_BROJ) AS ZADNJI " +
            " FROM RACUN WHERE R1_2 = 0 AND  " +
            jeLiUVirmanu +
            odabirMPiVP +
            " DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) +
            " AND " +
            " DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");

            // The Count == 0 branch also returns two empty strings, so callers get ["", ""] for an
            // empty range either way.
            if (dataTable.Rows == null || dataTable.Rows.Count == 0)
            {
                return new String[] { "", "" };
            }
            else
            {
                return new String[] { dataTable.Rows[0][0].ToString(), dataTable.Rows[0][1].ToString() };
            }
        }

        /// <summary>
        /// Works like the R1_2 = 0 variant above, but the fixed condition selects bills with R1_2 =
        /// 1.
        /// </summary>
        public String[] vratiNajmanjiINajveciBrojRacunaVP(DateTime datumOd, DateTime datumDo, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP)
        {
            String jeLiUVirmanu = "";

            if (samoVirman == true && sveOsimVirmana == false)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }
            else if (samoVirman == false && sveOsimVirmana == true)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }

            String odabirMPiVP = "";

            if (samoMP == true && samoVP == false)
            {
                odabirMPiVP = " RACUN.R1_2=0 AND ";
            }
            else if (samoMP == false && samoVP == true)
            {
                odabirMPiVP = " RACUN.R1_2=1 AND ";
            }

            String query = " SELECT MIN(REDNI_BROJ) AS PRVI, MAX(REDNI_BROJ) AS ZADNJI " +
            " FROM RACUN WHERE R1_2 = 1 AND " +
            jeLiUVirmanu +
            odabirMPiVP +
            " DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) +
            " AND " +
            " DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");

            if (dataTable.Rows == null || dataTable.Rows.Count == 0)
            {
                return new String[] { "", "" };
            }
            else
            {
                return new String[] { dataTable.Rows[0][0].ToString(), dataTable.Rows[0][1].ToString() };
            }
        }

        /// <summary>
        /// Returns one row per material, unit price and unit of measure, so an article sold at two
        /// prices appears twice. Quantities and line totals are summed within each row. No virman
        /// or MP/VP filter applies here.
        /// </summary>
        public DataTable vratiPrometPoArtiklima(DateTime datumOd, DateTime datumDo)
        {

            String query = "SELECT " +
                           " Materijali.MaterijalID as MaterijalId, Materijali.JedinicaMjere as JM, " +
                           " RACUN_POSTAVKA_MATERIJALI.CIJENA_POJEDINACNO AS Cijena, SUM(RACUN_POSTAVKA_MATERIJALI.KOLICINA) as Kolicina, " +
                           " SUM(RACUN_POSTAVKA_MATERIJALI.CIJENA_UKUPNO) as CijenaUkupno " +
                           "  FROM RACUN INNER JOIN" +
                           " (MATERIJALI INNER JOIN RACUN_POSTAVKA_MATERIJALI ON MATERIJALI.MaterijalID = " +
                           " RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID) ON RACUN.ID = RACUN_POSTAVKA_MATERIJALI.RACUN" +
                           "  WHERE RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd)
                           + " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo)
                           + " GROUP BY " +
                           " Materijali.MaterijalID, RACUN_POSTAVKA_MATERIJALI.CIJENA_POJEDINACNO, Materijali.JedinicaMjere";

            return DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");
        }


        public void vratiIznosRobaIUsluga(DateTime datumOd, DateTime datumDo, out double iznosRobe, out double iznosUsluga, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP)
        {
            // Out parameters must be assigned on every path; these zeros remain when a query
            // returns no rows.
            iznosRobe = 0;
            iznosUsluga = 0;

            String jeLiUVirmanu = "";

            if (samoVirman == true && sveOsimVirmana == false)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }
            else if (samoVirman == false && sveOsimVirmana == true)
            {
                jeLiUVirmanu = " RACUN.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }

            String odabirMPiVP = "";

            if (samoMP == true && samoVP == false)
            {
                odabirMPiVP = " RACUN.R1_2=0 AND ";
            }
            else if (samoMP == false && samoVP == true)
            {
                odabirMPiVP = " RACUN.R1_2=1 AND ";
            }

            // Material lines give iznosRobe; the second query, on RACUN_POSTAVKA_RADOVI, gives
            // iznosUsluga under the same filter prefixes, so both totals cover the same set of
            // bills.
            String query = "SELECT " +
                           "  SUM(RACUN_POSTAVKA_MATERIJALI.CIJENA_UKUPNO) as CijenaUkupno " +
                           "  FROM RACUN INNER JOIN RACUN_POSTAVKA_MATERIJALI " +
                           " ON RACUN.ID = RACUN_POSTAVKA_MATERIJALI.RACUN " +
                           "  WHERE "
                            + jeLiUVirmanu
                            + odabirMPiVP
                           + " RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd)
                           + " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");

            if (dataTable.Rows.Count > 0)
            {
                // Double.TryParse sets its out value to 0 when the text does not parse, so a NULL
                // sum (empty text) leaves iznosRobe at 0.
                Double.TryParse(dataTable.Rows[0][0].ToString(), out iznosRobe);
            }

            query = "SELECT " +
                        "  SUM(RACUN_POSTAVKA_RADOVI.CIJENA_UKUPNO) as CijenaUkupno " +
                        "  FROM RACUN INNER JOIN RACUN_POSTAVKA_RADOVI " +
                        " ON RACUN.ID = RACUN_POSTAVKA_RADOVI.RACUN " +
                        "  WHERE "
                        + jeLiUVirmanu
                        + odabirMPiVP
                        + " RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd)
                        + " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

            dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");

            if (dataTable.Rows.Count > 0)
            {
                // Same rule as for goods: a NULL service sum parses as nothing and iznosUsluga
                // becomes 0.
                Double.TryParse(dataTable.Rows[0][0].ToString(), out iznosUsluga);
            }
        }

        /// <summary>
        /// Computes the grand total as the sum of NACIN_PLACANJA_RACUNA.IZNOS with the same join
        /// and filters as vratiPrometPoNacinuPlacanja. With the same flags, it equals the sum of
        /// that method's grouped rows, rather than a sum of RACUN.UKUPNO.
        /// </summary>
        public double vratiPrometSveukupno(DateTime datumOd, DateTime datumDo, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP)
        {
            String jeLiUVirmanu = "";

            if (samoVirman == true && sveOsimVirmana == false)
            {
                jeLiUVirmanu = " NACIN_PLACANJA_RACUNA.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }
            else if (samoVirman == false && sveOsimVirmana == true)
            {
                jeLiUVirmanu = " NACIN_PLACANJA_RACUNA.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
            }

            String odabirMPiVP = "";

            if (samoMP == true && samoVP == false)
            {
                odabirMPiVP = " RACUN.R1_2=0 AND ";
            }
            else if (samoMP == false && samoVP == true)
            {
                odabirMPiVP = " RACUN.R1_2=1 AND ";
            }

            String query = "SELECT" +
                           " SUM (NACIN_PLACANJA_RACUNA.IZNOS) AS UKUPNO " +
                           "  FROM NACIN_PLACANJA_RACUNA INNER JOIN RACUN " +
                           " ON NACIN_PLACANJA_RACUNA.RACUN_ID = RACUN.ID" +
                           " WHERE "
                            + jeLiUVirmanu
                            + odabirMPiVP
                           + " RACUN.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd)
                           + " AND RACUN.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

            DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString,query, "RACUN");

            // Handles NULL the same way as vratiPrometSveukupnoPoDatumuIspisa: an empty range
            // gives DBNull, then empty text, then 0.
            if (dataTable != null
                && dataTable.Rows != null
                && dataTable.Rows[0] != null
                && dataTable.Rows[0][0] != null
                && dataTable.Rows[0][0].ToString() != String.Empty)
            {

                return Convert.ToDouble(dataTable.Rows[0][0].ToString());
            }
            return 0;
        }
    }
}
