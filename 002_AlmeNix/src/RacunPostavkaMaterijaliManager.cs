/*
 * Builds the SQL for an invoice's goods lines and runs it through DataManager. Inserts and deletes
 * put the line command and the warehouse commands from vratiNaredbeSkladista into one command
 * list. When DataManager reports affected rows, RacunManager writes the new invoice total. Reads
 * return either DataTables for the form grid and the printout, or RacunPostavkaMaterijal arrays
 * mapped by uObjekte. The two per-day queries cover one calendar year, taking their parameters
 * from parametriGodine.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Reads and writes RACUN_POSTAVKA_MATERIJALI, the goods lines of an invoice. A stored line takes
    /// its quantity off the default warehouse and a deleted one puts it back; every write ends with
    /// the invoice total worked out again from its lines.
    /// </summary>
    public class RacunPostavkaMaterijaliManager
    {
        /// <summary>
        /// Used in every query here and also as the name of the returned DataTables.
        /// </summary>
        public static string tableName = "RACUN_POSTAVKA_MATERIJALI";

        /// <summary>
        /// The column order must match the VALUES order in vratiUnosCommande, and the names must
        /// match those read in uObjekte. CIJENA holds CijenaUkupno and CIJENA_UKUPNO holds
        /// CijenaUkupnoSPDViPopustom. The leading and trailing spaces let the list be concatenated
        /// between keywords.
        /// </summary>
        const string stupci = " ID, RACUN, MATERIJALI_ID, CIJENA_POJEDINACNO, KOLICINA, CIJENA, CIJENA_S_PDV, POPUST, CIJENA_UKUPNO, STOPA_PDV, STOPA_2, POV_NAK, NEOPOREZIVO, OSLOBODJENO_PDV ";

        public bool PostojePoreziNaStavkama(long racunID)
        {
            // COUNT on a column skips NULLs, so only lines with a real, nonzero tax rate are
            // counted. A single taxed line makes the result true.
            string query = "SELECT count(STOPA_PDV) FROM " + tableName + " WHERE RACUN = " + racunID + " AND STOPA_PDV <> 0";
            return DataManager.SelectInt(query) > 0;
        }

        /// <summary>The lines for the invoice form's grid (line ID in column 0, item in 1, quantity in 7).</summary>
        public DataTable VratiRacunPostavkeMaterijala(long racunID)
        {
            // The comma joins are inner joins, so a line whose item or category row is missing
            // does not appear in the grid.
            string query = "SELECT RP.ID, RP.MATERIJALI_ID, M.Materijal, M.KategorijaID, K.Kategorija, M.JedinicaMjere, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, RP.CIJENA_UKUPNO " +
                           "FROM RACUN_POSTAVKA_MATERIJALI AS RP, MATERIJALI AS M, KATEGORIJA_MATERIJALA AS K " +
                           "WHERE RP.MATERIJALI_ID=M.MaterijalID And M.KategorijaID=K.KategorijaID And RP.RACUN=" + racunID;
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        public DataTable VratiRacunPostavkeMaterijalaZaIspis(long racunID)
        {
            // Adds the item's tax grade and return-fee columns, and sorts by category so the
            // printout groups lines of one category together.
            string query = "SELECT RP.ID, RP.MATERIJALI_ID, M.Materijal, M.KategorijaID, K.Kategorija, M.JedinicaMjere, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, RP.CIJENA_UKUPNO, M.JedinicaMjere, M.StupanjPDV, M.PovratnaNaknada  " +
                           "FROM RACUN_POSTAVKA_MATERIJALI AS RP, MATERIJALI AS M, KATEGORIJA_MATERIJALA AS K " +
                           "WHERE RP.MATERIJALI_ID=M.MaterijalID And M.KategorijaID=K.KategorijaID And RP.RACUN=" + racunID + " ORDER BY M.KategorijaID";
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// The invoice's goods lines as objects; saMaterijalom also loads each item (name, unit, tax
        /// group), which the tax notes and the e-invoice need.
        /// </summary>
        public RacunPostavkaMaterijal[] VratiRacunPostavkeMaterijalaKaoObjekte(long racunID, bool saMaterijalom)
        {
            // Rows come back in ascending ID order, which is the order of the returned array.
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT " + stupci + " FROM " + tableName + " WHERE RACUN = " + racunID + " ORDER BY ID", tableName);
            return uObjekte(dt, saMaterijalom);
        }

        public RacunPostavkaMaterijal[] VratiRacunPostavkeMaterijalaKaoObjekteSaNazivom(long racunID)
        {
            // Always loads the item, so Naziv and JedinicaMjere are filled whenever the item
            // exists.
            return VratiRacunPostavkeMaterijalaKaoObjekte(racunID, true);
        }

        /// <summary>
        /// The goods lines of all invoices dated in the period, each with its invoice date and item;
        /// samoSaPopustom keeps only the lines sold with a discount.
        /// </summary>
        public RacunPostavkaMaterijal[] VratiRacunPostavkeMaterijalaKaoObjekteSaNazivomIinternimMaterijalObjektom(DateTime datumOd, DateTime datumDo, bool samoSaPopustom)
        {
            // Selects the same columns as stupci plus R.DATUM, which makes uObjekte fill
            // datumRacuna. The discount filter is spliced in before ORDER BY.
            string query = "SELECT RP.ID, RP.RACUN, RP.MATERIJALI_ID, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, RP.CIJENA_UKUPNO, RP.STOPA_PDV, RP.STOPA_2, RP.POV_NAK, RP.NEOPOREZIVO, RP.OSLOBODJENO_PDV, R.DATUM " +
                           " FROM RACUN_POSTAVKA_MATERIJALI AS RP INNER JOIN RACUN AS R ON R.ID = RP.RACUN " +
                           " WHERE R.DATUM BETWEEN @od AND @do" + (samoSaPopustom ? " AND RP.POPUST <> 0" : "") + " ORDER BY R.DATUM, RP.ID";
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, query, tableName, new List<SqlParameter> {
                new SqlParameter("@od", Konstante.vratiDatumPocetakDana(datumOd)), new SqlParameter("@do", Konstante.vratiDatumKrajDana(datumDo)) });
            // Items are always loaded for this report.
            return uObjekte(dt, true);
        }

        /// <summary>Sold quantity of the item per day of the year: day number since 1.1.1900, quantity.</summary>
        public DataTable vratiSveProdajeArtiklaPoDatumima(string materijalId, int godina)
        {
            // DATEDIFF(d,0,date) counts days from 1900-01-01, so 1900-01-03 gives 2. Grouping by
            // it adds up all invoices of one day: two invoices on the same day with quantities 2
            // and 3 give one row with 5.
            string query = "SELECT DATEDIFF(d,0,R.DATUM), SUM(RP.KOLICINA) FROM RACUN AS R INNER JOIN RACUN_POSTAVKA_MATERIJALI AS RP ON R.ID = RP.RACUN " +
                           " WHERE RP.MATERIJALI_ID = @materijal AND R.DATUM BETWEEN @od AND @do " +
                           " GROUP BY DATEDIFF(d,0,R.DATUM) ORDER BY DATEDIFF(d,0,R.DATUM)";
            // The item ID and the year bounds are passed as parameters rather than concatenated.
            return DataManager.ExecuteQueryParam(Konstante.connString, query, "PRODAJE_ARTIKLA", parametriGodine(materijalId, godina));
        }

        /// <summary>
        /// Quantity of the item sent out on dispatch notes per day of the year. A dispatch note that
        /// has become an invoice is left out, because the invoice's lines already count as a sale.
        /// </summary>
        public DataTable vratiSveOtpremniceArtiklaPoDatumima(string materijalId, int godina)
        {
            string query = "SELECT DATEDIFF(d,0,P.DATUM), SUM(PP.KOLICINA) FROM PONUDA AS P INNER JOIN PONUDA_POSTAVKA_MATERIJALI AS PP ON P.ID = PP.PONUDA " +
                           " WHERE P.VRSTA_DOKUMENTA = @vrsta AND PP.MATERIJALI_ID = @materijal AND P.DATUM BETWEEN @od AND @do " +
                           " AND P.ID NOT IN (SELECT PONUDA_ID FROM PONUDA_RACUN) " +
                           " GROUP BY DATEDIFF(d,0,P.DATUM) ORDER BY DATEDIFF(d,0,P.DATUM)";
            List<SqlParameter> parametri = parametriGodine(materijalId, godina);
            // @vrsta limits PONUDA rows to the dispatch-note document type.
            parametri.Add(new SqlParameter("@vrsta", Konstante.ponudaVrstaDokumentaOtpremnica));
            return DataManager.ExecuteQueryParam(Konstante.connString, query, "OTPREMNICE_ARTIKLA", parametri);
        }

        public void unosRacunPostavkeMaterijala(RacunPostavkaMaterijal rpm, DateTime datum, bool koristiPostojeciIdKodIzmjene = false)
        {
            // An edit that keeps the line's ID reinserts under the same number. Otherwise the next
            // free ID is taken right before the insert.
            long id = koristiPostojeciIdKodIzmjene ? rpm.ID : vratiSljedeciID();
            // The insert and its warehouse commands go in one call. The total is only recalculated
            // when DataManager reports affected rows.
            if (DataManager.ExecuteNonQuery(Konstante.connString, vratiUnosCommande(rpm, id, datum).ToArray(), true) > 0)
                RacunManager.izracunajIUpisiNovuVrijednostRacuna(rpm.RacunID, datum);
        }

        /// <summary>Deletes the line and returns its quantity to the default warehouse.</summary>
        public void izbrisiRacunPostavkuMaterijal(long racunID, long ID, string materijalId, double kolicina, DateTime datum)
        {
            // Matching both ID and RACUN means an ID belonging to another invoice deletes nothing.
            // The item and quantity come from the caller, not from the deleted row, so they must
            // be the stored line's values.
            List<string> naredbe = new List<string> { "DELETE FROM " + tableName + " WHERE ID = " + ID + " AND RACUN = " + racunID };
            // vracanje is true here, so the quantity goes back into stock.
            naredbe.AddRange(vratiNaredbeSkladista(materijalId, kolicina, datum, true));
            if (DataManager.ExecuteNonQuery(Konstante.connString, naredbe.ToArray(), true) > 0)
                RacunManager.izracunajIUpisiNovuVrijednostRacuna(racunID, datum);
        }

        /// <summary>The insert of one line plus its warehouse commands, for running in one transaction.</summary>
        internal List<string> vratiUnosCommande(RacunPostavkaMaterijal rpm, long id, DateTime datum)
        {
            List<string> naredbe = new List<string>();
            // A null MaterijalID is written as an empty string. The values follow stupci, so
            // CijenaUkupno lands in CIJENA.
            naredbe.Add("INSERT INTO " + tableName + " (" + stupci + ") VALUES (" + id + ", " + rpm.RacunID + ", " + Konstante.vratiStringZaBazu(rpm.MaterijalID ?? "") + ", " +
                Konstante.vratiDoubleZaBazu(rpm.CijenaPojedinacno) + ", " + Konstante.vratiDoubleZaBazu(rpm.Kolicina) + ", " + Konstante.vratiDoubleZaBazu(rpm.CijenaUkupno) + ", " +
                Konstante.vratiDoubleZaBazu(rpm.CijenaSPDV) + ", " + Konstante.vratiDoubleZaBazu(rpm.Popust) + ", " + Konstante.vratiDoubleZaBazu(rpm.CijenaUkupnoSPDViPopustom) + ", " +
                Konstante.vratiDoubleZaBazu(rpm.stopaPDV) + ", " + Konstante.vratiDoubleZaBazu(rpm.stopa2) + ", " + Konstante.vratiDoubleZaBazu(rpm.iznosPovratneNaknade) + ", " +
                Konstante.vratiBoolNoZaBazu(rpm.neoporezivo) + ", " + Konstante.vratiBoolNoZaBazu(rpm.oslobodjenjePDV) + ")");
            // Uses the same quantity that was stored on the line, and produces no commands when
            // the item is empty or the quantity is zero.
            naredbe.AddRange(vratiNaredbeSkladista(rpm.MaterijalID, rpm.Kolicina, datum, false));
            return naredbe;
        }

        /// <summary>
        /// Takes a sold quantity off the default warehouse (or puts it back when vracanje), and off
        /// the item card when the card is kept up to date.
        /// </summary>
        internal static List<string> vratiNaredbeSkladista(string materijalId, double kolicina, DateTime datum, bool vracanje)
        {
            List<string> naredbe = new List<string>();
            // With no item or a zero quantity there is nothing to move, so an empty list is
            // returned and the caller's batch holds only its own command.
            if (string.IsNullOrEmpty(materijalId) || kolicina == 0)
                return naredbe;
            // izlaz is the outgoing quantity. A sale of 3 gives izlaz 3 and a stock change of -3,
            // while a return gives izlaz -3 and a stock change of +3. A negative line quantity
            // reverses this: a sale of -2 adds 2 to stock.
            double izlaz = vracanje ? -kolicina : kolicina;
            naredbe.Add(new StanjeSkladistaManager().dodajIliOduzmiStanjeSkladistaVratiCommand(materijalId, PodaciOTvrtci.DEFAULT_SKLADISTE, -izlaz));
            // The item card gets a sales entry only when the company keeps it current.
            if (PodaciOTvrtci.vodiKarticuArtiklaAzurnom)
                naredbe.Add(new KarticaArtiklaManager().izlazRobeProdajaVratiCommand(materijalId, datum, izlaz));
            return naredbe;
        }

        public long vratiSljedeciID()
        {
            // On an empty table COALESCE gives 0, so the first ID is 1. If the highest ID is 41,
            // the result is 42.
            return DataManager.SelectInt("SELECT COALESCE(MAX(ID), 0) + 1 FROM " + tableName);
        }

        static List<SqlParameter> parametriGodine(string materijalId, int godina)
        {
            // The range runs from 1 January 00:00:00 to 31 December 23:59:59 of the year. A null
            // item ID is sent as an empty string.
            return new List<SqlParameter> {
                new SqlParameter("@materijal", materijalId ?? ""),
                new SqlParameter("@od", new DateTime(godina, 1, 1)),
                new SqlParameter("@do", new DateTime(godina, 12, 31, 23, 59, 59)) };
        }

        RacunPostavkaMaterijal[] uObjekte(DataTable dt, bool saMaterijalom)
        {
            // The array is sized to the row count, so an empty result gives an empty array, not
            // null.
            RacunPostavkaMaterijal[] lista = new RacunPostavkaMaterijal[dt.Rows.Count];
            // One manager serves all rows, and it is null when items are not wanted, which skips
            // the lookup below.
            MaterijaliManager mm = saMaterijalom ? new MaterijaliManager() : null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow red = dt.Rows[i];
                RacunPostavkaMaterijal r = new RacunPostavkaMaterijal();
                // The ID is narrowed to int while RacunID stays long.
                r.ID = (int)Vrijednost.uLong(red["ID"]);
                r.RacunID = Vrijednost.uLong(red["RACUN"]);
                r.MaterijalID = red["MATERIJALI_ID"].ToString();
                r.CijenaPojedinacno = Vrijednost.uDouble(red["CIJENA_POJEDINACNO"]);
                r.Kolicina = Vrijednost.uDouble(red["KOLICINA"]);
                // These mappings mirror the insert: CIJENA becomes CijenaUkupno and CIJENA_UKUPNO
                // becomes CijenaUkupnoSPDViPopustom.
                r.CijenaUkupno = Vrijednost.uDouble(red["CIJENA"]);
                r.CijenaSPDV = Vrijednost.uDouble(red["CIJENA_S_PDV"]);
                r.Popust = Vrijednost.uDouble(red["POPUST"]);
                r.CijenaUkupnoSPDViPopustom = Vrijednost.uDouble(red["CIJENA_UKUPNO"]);
                r.stopaPDV = Vrijednost.uDouble(red["STOPA_PDV"]);
                r.stopa2 = Vrijednost.uDouble(red["STOPA_2"]);
                r.iznosPovratneNaknade = Vrijednost.uDouble(red["POV_NAK"]);
                // The return-fee flag is not a stored column; any nonzero fee amount sets it.
                r.PovratnaNaknada = r.iznosPovratneNaknade != 0;
                r.neoporezivo = Vrijednost.uBool(red["NEOPOREZIVO"]);
                r.oslobodjenjePDV = Vrijednost.uBool(red["OSLOBODJENO_PDV"]);
                // Only the period query selects DATUM, so for the other reads datumRacuna keeps
                // its default.
                if (dt.Columns.Contains("DATUM"))
                    r.datumRacuna = Vrijednost.uDatum(red["DATUM"]);
                if (mm != null)
                {
                    Materijal mat = mm.vratiMaterijalKaoObjekt(r.MaterijalID, false);
                    // If the item is not found, the line is still returned without materijal,
                    // Naziv and JedinicaMjere.
                    if (mat != null)
                    {
                        r.materijal = mat;
                        r.Naziv = mat.MaterijalOpis;
                        r.JedinicaMjere = mat.JedinicaMjere;
                    }
                }
                lista[i] = r;
            }
            return lista;
        }
    }
}
