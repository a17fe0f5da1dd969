/*
 * Keeps per-material price data in an archive table (tableName), a current table
 * (tableNameAktualni), a cost table, a dated cost table and the snapshot table
 * CJENIK_MATERIJALA_DO_DATUMA. Cost values come from walking PRIMKA_KALKULACIJE_DETALJI rows
 * newest first and averaging NABAVNA_JEDINICNO over only as much quantity as a stock manager
 * reports, with PrimkaManager as the fallback. Writers delete a material's old rows before
 * inserting a new one, and either execute at once or return the SQL for a caller to batch. IDs
 * come from static counters seeded from max(ID), so inserts that are still pending get distinct
 * IDs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// The class has no instance fields. Every counter and table name it uses is static, so all
    /// instances share the same ID sequences for the life of the process.
    /// </summary>
    public class CjenikMaterijalaManager
    {
        //ovo treba samo prvi put pokrenuti da bude sve u redu
        public void provjeriDaLiFaleNabavneCijeneGledeNaProdajneDoDatuma(string samoZaIdMaterijalaCommaSep=null)
        {
            // Finds materials that have a row in cjenik_materijala_do_datuma and appear in
            // stanje_skladista_do_datuma but have no row in cjenik_materijala_nabavne_cijene. It
            // then computes and writes a cost value for each one. A null or empty filter leaves
            // every material in scope. Otherwise the comma-separated text is placed inside IN
            // (...) exactly as given, so its items must already be written as SQL literals.
            string idMaterijalaAddonQuery = "";
            if (!string.IsNullOrEmpty(samoZaIdMaterijalaCommaSep))
            {
                // This text is appended after the closing parentheses of the WHERE clause, so it
                // narrows the result with AND and does not change the NOT IN test.
                idMaterijalaAddonQuery = " AND cjenik_materijala_do_datuma.materijal_id IN (" + samoZaIdMaterijalaCommaSep + ") ";
            }
            string query = "SELECT cjenik_materijala_do_datuma.materijal_id  " +
                "FROM cjenik_materijala_do_datuma  " +
                "WHERE (((cjenik_materijala_do_datuma.materijal_id)   Not In" +
                " (select materijal_id from cjenik_materijala_nabavne_cijene)" +
                "   And (cjenik_materijala_do_datuma.materijal_id) In " +
                "(select sifra from stanje_skladista_do_datuma))) " + idMaterijalaAddonQuery;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "NAB");
            foreach (DataRow dr in dt.Rows)
            {
                // A fresh StanjeSkladistaManager is created for each material. The same filter is
                // forwarded, where it only adds a second restriction to a query that already
                // targets this one material.
                StanjeSkladistaManager ssm = new StanjeSkladistaManager();
                // returnCommand is false, so each material's delete and insert on the cost table
                // run right away and are not collected.
                izracunajIUpisiNabavnuCijenu(dr[0].ToString(), ssm, false, samoZaIdMaterijalaCommaSep);
            }
        }
        /// <summary>
        /// Computes a cost value as of naDatum for every material that MaterijaliManager returns,
        /// then for each assembled article through its components. It writes all of them to
        /// tableNameNabavneCijeneNaDatum. The delete and insert commands built here run only in the
        /// single ExecuteNonQuery call at the end.
        /// </summary>
        public void izracunajIUpisiNabavnuCijenuNaDatumZaSveArtikle(DateTime naDatum, int brojSkladista, bool skladisteDoDatumaVecPreslozeno=true, string samoZaIdMaterijalaCommaSep=null)
        {
            // naDatum is replaced by the result of Konstante.vratiDatumKrajDana before anything
            // else. That value drives the optional stock rebuild and every per-material query
            // below.
            naDatum = Konstante.vratiDatumKrajDana(naDatum);
            StanjeSkladistaManagerDoDatuma ssmDD = new StanjeSkladistaManagerDoDatuma();
            // With the default true, the caller must already have prepared the as-of-date stock
            // for this date and warehouse. Passing false makes ssmDD rebuild it first for the same
            // date, warehouse and filter.
            if (!skladisteDoDatumaVecPreslozeno)
            {
                ssmDD.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisimaDoDatuma(naDatum, brojSkladista, samoZaIdMaterijalaCommaSep);
            }
            DataTable dtIdovaMaterijala = new MaterijaliManager().VratiIdJeveMaterijala("", samoZaIdMaterijalaCommaSep);
            FormPorukaCekanja fpc = new FormPorukaCekanja();
            fpc.poruka(Konstante.GetTranslation("MessageProcessInProgressPleaseWait"));
            // The waiting form is sized to the material count and stepped once per material. The
            // assembled-article loop below does not step it.
            fpc.maksimalniPeriod(dtIdovaMaterijala.Rows.Count);
            fpc.velicinaKoraka(1);
            fpc.Show();
            // Collects delete and insert pairs from every material. Empty strings are dropped, so
            // only real SQL reaches the batch.
            List<string> listaSqlaZaUpit = new List<string>();
            for (int i = 0; i < dtIdovaMaterijala.Rows.Count; i++)
            {
                fpc.napraviKorak();
                // returnCommand true makes the call return the delete for this material's dated
                // cost rows followed by the insert, without running them. The inserts get IDs from
                // vratiSljedeciIDNabavneCijeneNaDatum, which keeps counting up even though none of
                // these rows exist yet.
                string[] sqlovi = izracunajIUpisiNabavnuCijenuNaDatum(dtIdovaMaterijala.Rows[i][0].ToString(), naDatum,ssmDD, brojSkladista, returnCommand: true);
                foreach (string upit in sqlovi)
                {
                    if (!string.IsNullOrEmpty(upit))
                        listaSqlaZaUpit.Add(upit);
                }
            }
            MaterijaliManager mm = new MaterijaliManager();
            // Assembled articles are handled after plain materials. If an ID appears in both
            // lists, its second delete and insert come later in the list than the first pair.
            List<string> listaIdovaSastavnica = mm.vratiIdoveSastavljenihArtikala(samoZaIdMaterijalaCommaSep);
            SastavniceProdajnogArtiklaManager spam = new SastavniceProdajnogArtiklaManager();
            DateTime naKraj = Konstante.vratiDatumKrajDana(naDatum);
            foreach (string idSastavljenogArtikla in listaIdovaSastavnica)
            {  //upisivanje cijene za sastavljene artikle
                // The value comes from SastavniceProdajnogArtiklaManager with this instance and
                // cijenaDoDatuma true. These rows are stamped with naDatum, while the per-material
                // path above stamps DateTime.Now.
                string[] sqlovi =  upisiNabavnuNaDatum(idSastavljenogArtikla, naDatum, spam.vratiNabavnuCijenuArtikla(idSastavljenogArtikla, naKraj, this,cijenaDoDatuma:true), returnCommand: true);
                foreach (string upit in sqlovi)
                {
                    if (!string.IsNullOrEmpty(upit))
                        listaSqlaZaUpit.Add(upit);
                }
            }
            // The whole collected list is passed to DataManager.ExecuteNonQuery in one call, and
            // the waiting form is disposed after that call returns.
            DataManager.ExecuteNonQuery(Konstante.connString, listaSqlaZaUpit.ToArray(), true);
            fpc.Dispose();
        }
        /// <summary>
        /// The value is calculated as of naDatum through vratiNabavnuNaDatum. DateTime.Now is
        /// passed as the row date, so the stored DATUM records when the calculation ran.
        /// </summary>
        public string[] izracunajIUpisiNabavnuCijenuNaDatum(string materijalId, DateTime naDatum, StanjeSkladistaManagerDoDatuma ssManDoDatuma, int brojSkladista, bool returnCommand = false)
        {
            double nabavnaCijena = vratiNabavnuNaDatum(materijalId, naDatum, ssManDoDatuma, brojSkladista);
            return upisiNabavnuNaDatum(materijalId, DateTime.Now, nabavnaCijena, returnCommand);
        }
        /// <summary>
        /// Returns a weighted average unit cost that covers the stock held as of naDatum. It uses
        /// PRIMKA rows for this material from naDatum's calendar year up to the end of that day,
        /// newest receipt first. Rows from an earlier year are never considered. If no row exists
        /// it returns 0 and consults no fallback.
        /// </summary>
        public double vratiNabavnuNaDatum(string materijalId, DateTime naDatum, StanjeSkladistaManagerDoDatuma ssManDoDatuma, int brojSkladista)
        {
            string query = "SELECT PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA,  PRIMKA_KALKULACIJE_DETALJI.KOLICINA, " +
                "PRIMKA_KALKULACIJE_DETALJI.NABAVNA_JEDINICNO" +
                "  FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                " WHERE PRIMKA_KALKULACIJA.GODINA= " + naDatum.Year +
                " AND"+
                " PRIMKA_KALKULACIJA.DATUM_PRIJEMA <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(naDatum) +
                " And PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA='" + tekstZaSql(materijalId)+ "' "+
                " ORDER BY PRIMKA_KALKULACIJA.DATUM_PRIJEMA DESC";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, CjenikMaterijalaManager.tableNameNabavneCijene);
            double nabCijena = 0;
            if (dt == null || dt.Rows == null || dt.Rows.Count == 0)
            { }//nista, ostat ce 0 kao vrijednost
            else
            {
                // This stock figure is the quantity the average must cover. Later rows with zero
                // or negative quantity lower it further.
                double stanjeArtiklaNaDatum = ssManDoDatuma.vratiBrojStanjaSkladista(materijalId, brojSkladista);////skladiste 5  je default skladiste mozda nije potrebno // +0   jer za stanje racunam i izlazne racune,ako bi se oni ubrajli stanj ebi zero(to ne valja ovdje)
                double zbrojNabavnihCijenaPomnozenimKolicima = 0;
                double zbrojKolicina = 0;
                // Walks rows newest first. Whole rows are taken while they fit in the stock, then
                // a partial share of the first row that does not fit. Example with stock 14 and
                // rows 10 at 3, then 8 at 2: the first row fits (total 10, sum 30). The second
                // would reach 18, so only 4 units at 2 are taken, giving 38 / 14, about 2.71.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    double kolicina = Convert.ToDouble(dr["KOLICINA"].ToString());
                    // A row with zero or negative quantity is not priced. Its quantity is added to
                    // the stock target, so a -3 row turns a target of 14 into 11.
                    if (kolicina <= 0)
                        stanjeArtiklaNaDatum = stanjeArtiklaNaDatum + kolicina;
                    else
                    {
                        double nabavnaCijenaOdPrimke = Convert.ToDouble(dr["NABAVNA_JEDINICNO"].ToString());
                        // A NaN unit price counts as 0, but the row's quantity still fills the
                        // stock, so it pulls the average down.
                        if (Double.IsNaN(nabavnaCijenaOdPrimke))
                            nabavnaCijenaOdPrimke = 0;
                        // The test uses <=, so a row that exactly fills the remaining stock is
                        // taken whole, and the check at the bottom then ends the loop.
                        if (zbrojKolicina + kolicina <= stanjeArtiklaNaDatum)
                        {//stanje u skladistu je veceod kolicine na racunu (svi artikli sa racuna su u skladistu)
                            zbrojKolicina += kolicina;
                            zbrojNabavnihCijenaPomnozenimKolicima += nabavnaCijenaOdPrimke * kolicina;
                        }
                        else
                        {//stanje u skadistu je manje od kolicine na racunu(samo dio ili nista od artikala sa tog racuna je u skadistu)
                         //pravi izracun nabavne posebno za ostatak artikala koji su u skladistu(npr imam 4 komada nabavne cijene 2 i na racunu je kupljena kolicina 10 komada. treba naci zadnji racun sto ima 4 ili manje komada od 10)
                            double razlika = stanjeArtiklaNaDatum - zbrojKolicina;
                            // razlika is the stock still uncovered. When the starting stock is
                            // zero or negative, razlika is zero or negative too, and the check
                            // after the loop catches this through zbrojKolicina <= 0.
                            zbrojKolicina += razlika;
                            zbrojNabavnihCijenaPomnozenimKolicima += nabavnaCijenaOdPrimke * razlika;
                            break;
                        }
                    }
                    // This also ends the loop when a negative-quantity row has lowered the target
                    // to or below what is already covered. As a result, razlika above is positive
                    // whenever the stock started above zero.
                    if (zbrojKolicina >= stanjeArtiklaNaDatum)
                    {
                        break;
                    }
                }
                // Falls back to PrimkaManager().vratiZadnjuNabavnuCijenuDoDatuma when there is no
                // positive stock, nothing was covered, or the average came out negative. The ||
                // order means the division only runs once zbrojKolicina is known to be positive.
                if (stanjeArtiklaNaDatum <= 0 || zbrojKolicina <= 0 || zbrojNabavnihCijenaPomnozenimKolicima / zbrojKolicina < 0)
                {//ili artikla uopce nema u skladistu iako je stanje minusa od tog artikla
                    nabCijena = new PrimkaManager().vratiZadnjuNabavnuCijenuDoDatuma(materijalId, naDatum);
                }
                else
                {
                    nabCijena = zbrojNabavnihCijenaPomnozenimKolicima / zbrojKolicina;
                }
            }
            return nabCijena;
        }
       /// <summary>
       /// Uses the same averaging as vratiNabavnuNaDatum, but for current stock in
       /// PodaciOTvrtci.DEFAULT_SKLADISTE and for PRIMKA rows of the current calendar year with no
       /// date cap. The result goes to tableNameNabavneCijene through upisiNabavnu, dated
       /// DateTime.Now. With returnCommand true, the delete and insert are returned and not
       /// executed.
       /// </summary>
       public string[] izracunajIUpisiNabavnuCijenu(string materijalId, StanjeSkladistaManager ssm,bool returnCommand = false, string samoZaIdMaterijalaCommaSep=null)
        {
            string idMaterijalaAddonQuery = "";
            if (!string.IsNullOrEmpty(samoZaIdMaterijalaCommaSep))
            {
                // When the filter is given but does not list materijalId, the query returns no
                // rows and the fallback below is used.
                idMaterijalaAddonQuery = " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA IN (" + samoZaIdMaterijalaCommaSep + ") ";
            }
            string query = "SELECT PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA,  PRIMKA_KALKULACIJE_DETALJI.KOLICINA, " +
                "PRIMKA_KALKULACIJE_DETALJI.NABAVNA_JEDINICNO" +
                "  FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                " WHERE PRIMKA_KALKULACIJA.GODINA= " + DateTime.Now.Date.Year +
                " And PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA='" + tekstZaSql(materijalId)+"'"+
                idMaterijalaAddonQuery+ " ORDER BY PRIMKA_KALKULACIJA.DATUM_PRIJEMA DESC";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, CjenikMaterijalaManager.tableNameNabavneCijene);
            double nabCijena = 0;
            double stanjeArtikla = ssm.vratiBrojStanjaSkladista(materijalId, PodaciOTvrtci.DEFAULT_SKLADISTE);//skladiste 5  je default skladiste mozda nije potrebno // +0   jer za stanje racunam i izlazne racune,ako bi se oni ubrajli stanj ebi zero(to ne valja ovdje)
            // Here the fallback happens before the loop. With no rows, or with stock at or below
            // zero, the value is PrimkaManager().vratiZadnjuNabavnuCijenu with no date bound.
            if ((dt == null || dt.Rows == null || dt.Rows.Count == 0)
                || (stanjeArtikla) <= 0)
                nabCijena = new PrimkaManager().vratiZadnjuNabavnuCijenu(materijalId);
            else
            {
                double zbrojNabavnihCijenaPomnozenimKolicima = 0;
                double zbrojKolicina = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    double kolicina = Convert.ToDouble(dr["KOLICINA"].ToString());
                    // The price is parsed for every row, including zero or negative quantity rows
                    // that only lower the stock. A row whose price text cannot be converted throws
                    // here, even if its quantity would keep it from being priced.
                    double nabavnaCjena = Convert.ToDouble(dr["NABAVNA_JEDINICNO"].ToString());
                    if (Double.IsNaN(nabavnaCjena))
                        nabavnaCjena = 0;
                    if (kolicina <= 0)
                        stanjeArtikla = stanjeArtikla + kolicina;
                    else
                    {
                        if (zbrojKolicina + kolicina <= stanjeArtikla)
                        {//stanje u skladistu je veceod kolicine na racunu (svi artikli sa racuna su u skladistu)
                            zbrojKolicina += kolicina;
                            zbrojNabavnihCijenaPomnozenimKolicima += nabavnaCjena * kolicina;
                        }
                        else
                        {//stanje u skadistu je manje od kolicine na racunu(samo dio ili nista od artikala sa tog racuna je u skadistu)
                         //pravi izracun nabavne posebno za ostatak artikala koji su u skladistu(npr imam 4 komada nabavne cijene 2 i na racunu je kupljena kolicina 10 komada. treba naci zadnji racun sto ima 4 ili manje komada od 10)
                            double razlika = stanjeArtikla - zbrojKolicina;
                            zbrojKolicina += razlika;
                            zbrojNabavnihCijenaPomnozenimKolicima += nabavnaCjena * razlika;
                            break;
                        }
                    }
                    if (zbrojKolicina >= stanjeArtikla)
                    {
                        break;
                    }
                }
                // After the loop the fallback is vratiTrenutnuNabavnuCijenu. That reads the stored
                // cost row first and goes to PrimkaManager only when the row is missing or 0.
                // Stock can be at or below zero here only through negative-quantity rows lowering
                // it.
                if (stanjeArtikla <= 0 || zbrojKolicina <= 0)
                {
                    nabCijena = vratiTrenutnuNabavnuCijenu(materijalId); //dohvatiti nabavnu cijenu odnosno zadnju nabavnu cijenu
                }
                else
                    nabCijena = zbrojNabavnihCijenaPomnozenimKolicima / zbrojKolicina;
            }
            return upisiNabavnu(materijalId, DateTime.Now, nabCijena, returnCommand);
        }
        /// <summary>
        /// Replaces a material's row in tableNameNabavneCijeneNaDatum. With returnCommand false,
        /// the delete has already run when izbrisiNabavnuCijenuNaDatum returns; the insert then
        /// runs and {""} is returned. With true, nothing runs and the result is {delete, insert},
        /// in the order they must be executed.
        /// </summary>
        public string[] upisiNabavnuNaDatum(string materijalId, DateTime datum, double nabavnaCijena, bool returnCommand = false)
        {
            string commandBrisanje = izbrisiNabavnuCijenuNaDatum(materijalId, returnCommand);
            // ToString uses the current culture, so 2,5 under a comma-decimal culture becomes 2.5
            // in the SQL literal. The default format adds no thousands separators.
            string nabavnaCijenaForUpit = nabavnaCijena.ToString().Replace(',', '.');
            string commandUpis = "insert into " + CjenikMaterijalaManager.tableNameNabavneCijeneNaDatum;
            commandUpis += " (ID, MATERIJAL_ID, DATUM, NABAVNA_CIJENA) values (";
            commandUpis += vratiSljedeciIDNabavneCijeneNaDatum() + ", '";
            commandUpis += tekstZaSql(materijalId) + "',";
            // The date goes through Konstante.vratiDatumZaBazuSaSatomPocetakDana and is inserted
            // without quotes. upisiNabavnu, by contrast, wraps Konstante.ToShortDateString in
            // quotes.
            commandUpis += Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + ", ";
            commandUpis += nabavnaCijenaForUpit + ")";
            if (returnCommand)
                return new string[] { commandBrisanje, commandUpis };
            else
            {
                DataManager.ExecuteNonQuery(Konstante.connString, commandUpis, true);
                return new string[] { "" };
            }
        }
        /// <summary>
        /// Shared across instances. The value -1 means no ID has been handed out yet in this
        /// process, so the first call always takes max(ID) + 1.
        /// </summary>
        public static long idNextNabavniNaDatum = -1;
        public long vratiSljedeciIDNabavneCijeneNaDatum()
        {
            // Only IDs from 0 to 1000000000 count toward the maximum. Example: with max 40 and the
            // counter at -1, the first call gives 41. If that row is still pending, the next call
            // sees max 40 again, and since 41 is not below 40 it gives 42. If another writer has
            // meanwhile reached 100, the next call gives 101.
            string query = "select max(ID) from " + tableNameNabavneCijeneNaDatum + " WHERE ID BETWEEN 0 AND " + 1000000000 + "";
            long id = DataManager.SelectInt(query);
            if (idNextNabavniNaDatum < id)
                idNextNabavniNaDatum = id + 1;
            else
                idNextNabavniNaDatum = idNextNabavniNaDatum + 1;
            return idNextNabavniNaDatum;
        }
        /// <summary>
        /// Removes every dated cost row for the material. Any exception is swallowed and "" is
        /// returned, the same value returned after a successful immediate delete.
        /// </summary>
        private string izbrisiNabavnuCijenuNaDatum(string matId, bool returnCommand = false)
        {
            try
            {
                string command = "delete from " + tableNameNabavneCijeneNaDatum + " where MATERIJAL_ID = '" + tekstZaSql(matId) + "'";
                if (returnCommand)
                {
                    return command;
                }
                DataManager.ExecuteNonQuery(Konstante.connString, command, true);
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }
       
        #region uzimanje cijena iz primki
        /// <summary>
        /// For every material from mm, takes the most recent PRIMKA_KALKULACIJE_DETALJI row
        /// (highest ID_KALKULACIJE). Its BP_JEDINICNO goes through unosCijene to the archive and
        /// current tables, and its NABAVNA_JEDINICNO goes through upisiNabavnu to the cost table,
        /// each executed at once. When godina and broj are both given, only the one matching
        /// document is used.
        /// </summary>
        public void potraziIUpisiZadnjeProdajneCijeneIzPrimkiUObaCjenika(MaterijaliManager mm, string godina = null, string broj = null)
        {
            FormPorukaCekanja fpc = new FormPorukaCekanja();
            DataTable dtIdoviMaterijala = mm.VratiIdJeveMaterijala("", null);
            string dodatakZaUvjetDaSeUzmeSamoIzPrimkeKojaImaTajIdAkoSeTrazi = string.Empty;
            string primkaVrsta = Konstante.primkaVrstaPrimka;
            // The user picks a kind in FormIzborVrstePrimke. If the dialog ends without OK,
            // Konstante.primkaVrstaPrimka stays. The dialog is shown even when godina or broj is
            // null, although the kind is only used in the header lookup below.
            FormIzborVrstePrimke fivp = new FormIzborVrstePrimke();
            if (fivp.ShowDialog() == DialogResult.OK)
            {
                primkaVrsta = fivp.vrstaPrimke;
            }
            if (godina != null && broj != null)
            {
                // godina and broj go into the SQL without quotes. The header may carry either the
                // chosen NAZIV or that NAZIV with Konstante.SINKRONIZIRANO appended. When several
                // headers match, only the first returned is used.
                string whereOP = " GODINA = " + godina + " AND BROJ=" + broj + " AND (NAZIV='" + tekstZaSql(primkaVrsta) + "' or NAZIV='" + tekstZaSql(primkaVrsta + Konstante.SINKRONIZIRANO) + "')";
                DataTable dtId = DataManager.ExecuteQuery(Konstante.connString,
                    "select ID_KALKULACIJE FROM PRIMKA_KALKULACIJA WHERE " + whereOP, "pr");
                if (dtId.Rows.Count > 0)
                    dodatakZaUvjetDaSeUzmeSamoIzPrimkeKojaImaTajIdAkoSeTrazi = "ID_KALKULACIJE = " + dtId.Rows[0][0].ToString() + " and ";
                else
                {
                    // When no header matches, answering No ends the method with nothing written.
                    // Any other answer continues with the unrestricted newest-row search across
                    // all documents.
                    DialogResult dr = Konstante.porukaUpozorenjaYes_No("Ne postoji takav dokument. Želite li unjeti  cijenu sa bilo kojeg zadnjeg upisanog dokumenta. Pažnja ovo može poremetiti sve cijene artikala?", true, "DA", "NE");
                    if (dr == DialogResult.No)
                        return;
                }
            }
            // The detail query is split around the material ID. The optional ID_KALKULACIJE
            // condition, ending in "and", goes in front, and the escaped ID is placed between the
            // two parts for each material.
            string queryCijena = "select TOP 1 PRIMKA_KALKULACIJE_DETALJI.BP_JEDINICNO, PRIMKA_KALKULACIJE_DETALJI.NABAVNA_JEDINICNO " +
                " FROM PRIMKA_KALKULACIJE_DETALJI WHERE " + dodatakZaUvjetDaSeUzmeSamoIzPrimkeKojaImaTajIdAkoSeTrazi + " PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '";
            string queryCijena2 = "' ORDER BY PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE DESC ";
            fpc.maksimalniPeriod(dtIdoviMaterijala.Rows.Count);
            fpc.poruka("Upisujem cijene...");
            fpc.velicinaKoraka(1);
            fpc.Show();
            for (int i = 0; i < dtIdoviMaterijala.Rows.Count; i++)
            {
                string id = dtIdoviMaterijala.Rows[i][0].ToString();
                DataTable dtCijene = DataManager.ExecuteQuery(Konstante.connString, queryCijena + tekstZaSql(id) + queryCijena2, "CIJENA");
                if (dtCijene.Rows.Count > 0)
                {
                    string[] dummy;
                    // Column 0 is BP_JEDINICNO and column 1 is NABAVNA_JEDINICNO, matching the
                    // select order.
                    unosCijene(id, DateTime.Now, Convert.ToDouble(dtCijene.Rows[0][0].ToString()), out dummy);
                    upisiNabavnu(id, DateTime.Now, Convert.ToDouble(dtCijene.Rows[0][1].ToString()));
                }
                else
                {
                    // A material with no detail row gets 0 in the archive, current and cost tables
                    // only in the unrestricted mode. When the search is limited to one document,
                    // materials not on it are left untouched.
                    if (string.IsNullOrEmpty(dodatakZaUvjetDaSeUzmeSamoIzPrimkeKojaImaTajIdAkoSeTrazi))
                    {
                        string[] dummy;
                        unosCijene(id, DateTime.Now, 0, out dummy);
                        upisiNabavnu(id, DateTime.Now, 0);
                    }
                }
                fpc.napraviKorak();
            }
            fpc.Dispose();
        }
        #endregion
        #region prodajni cjenik do datuma
        /// <summary>
        /// Rebuilds CJENIK_MATERIJALA_DO_DATUMA as the prices valid on doDatuma. For each material
        /// it takes the archive row with the highest ID among rows dated before the start of the
        /// following day, so entries made on doDatuma itself count. When several rows qualify, the
        /// highest ID wins, not the latest DATUM.
        /// </summary>
        public void upisiProdajniCijenikDoDatuma(DateTime doDatuma, string samoZaIdMaterijalaCommaSep = null)
        {
            string idMaterijalaAddonQuery = "";
            if (!string.IsNullOrEmpty(samoZaIdMaterijalaCommaSep))
            {
                // The filter sits inside the MAX(ID) subquery, so it limits which materials are
                // grouped.
                idMaterijalaAddonQuery = " AND CJENIK_MATERIJALA.MATERIJAL_ID IN (" + samoZaIdMaterijalaCommaSep + ") ";
            }
            string q = " SELECT ID, MATERIJAL_ID, CIJENA, DATUM "+
                "FROM CJENIK_MATERIJALA  "+
                "WHERE ID IN (SELECT MAX(ID) FROM CJENIK_MATERIJALA WHERE DATUM < "+
                Konstante.vratiDatumZaBazuSaSatomPocetakDana(doDatuma.AddDays(1))
                + idMaterijalaAddonQuery +
                " GROUP BY MATERIJAL_ID)";
            DataTable dt= DataManager.ExecuteQuery(Konstante.connString, q, "cjenik");

            // The snapshot table is emptied completely, whatever the filter, before new rows are
            // added. With a filter, only the listed materials get rows back.
            DataManager.ExecuteNonQuery(Konstante.connString, "DELETE FROM CJENIK_MATERIJALA_DO_DATUMA ", true);

            if (dt.Rows.Count > 0)
            {
                DataManager.CustomDataSet cds = new DataManager.CustomDataSet();
                string tableName = "CJENIK";
                DataSet ds = cds.VratiDataset("SELECT * FROM CJENIK_MATERIJALA_DO_DATUMA", tableName);
                // The loaded DataSet only supplies the schema for the new rows. Only ID,
                // MATERIJAL_ID and CIJENA are set on each new row.
                ds.Tables[tableName].Rows.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow ndr = ds.Tables[tableName].NewRow();
                    ndr["ID"] = dr["ID"];
                    ndr["MATERIJAL_ID"] = dr["MATERIJAL_ID"];
                    ndr["CIJENA"] = dr["CIJENA"];
                    DateTime dtObracunaUprodajnomCjeniku = DateTime.Parse(dr["DATUM"].ToString());
                    // A price entered before Common.Constants.od2023 and read on or after it, with
                    // PodaciOTvrtci.jezikHrvatski set, is converted through
                    // Common.Constants.vratiIznosUeurPoFiksnomTecajuNaDvijeDecimale. Otherwise
                    // CIJENA is copied unchanged.
                    if (PodaciOTvrtci.jezikHrvatski && DateTime.Now >= Common.Constants.od2023 && dtObracunaUprodajnomCjeniku < Common.Constants.od2023)
                    {
                        ndr["CIJENA"] = Common.Constants.vratiIznosUeurPoFiksnomTecajuNaDvijeDecimale(Double.Parse(dr["CIJENA"].ToString()));
                    }
                    ds.Tables[tableName].Rows.Add(ndr);
                }
                // cds.update() runs only when the query returned rows. The gap check below always
                // runs.
                cds.update();
            }
            provjeriMaterijaleKojiNemajuCijenuZaDatum(doDatuma, samoZaIdMaterijalaCommaSep);
        }
        /// <summary>
        /// Returns DATUM of the archive row with this ID, or DateTime.MinValue when no such row
        /// exists.
        /// </summary>
        public DateTime vratiDatumCjenika(long idCjenik)
        {
            string q = " SELECT ID, MATERIJAL_ID, CIJENA, DATUM " +
                "FROM CJENIK_MATERIJALA " +
                "WHERE ID = " + idCjenik;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, q, "cjenik");

            if (dt.Rows.Count > 0)
            {
               return DateTime.Parse(dt.Rows[0]["DATUM"].ToString());
            }
            return DateTime.MinValue;
        }
        public void provjeriMaterijaleKojiNemajuCijenuZaDatum(DateTime doDatuma, string samoZaIdMaterijalaCommaSep = null)
        {
            // Fills gaps in the snapshot. Materials that are in STANJE_SKLADISTA_DO_DATUMA but
            // have no snapshot row get the lowest-ID archive row that is nonzero and dated after
            // the start of doDatuma. The zero-allowing variant then runs for whatever is still
            // missing.
            string idMaterijalaAddonQuery = "";
            if (!string.IsNullOrEmpty(samoZaIdMaterijalaCommaSep))
            {
                idMaterijalaAddonQuery = " AND STANJE_SKLADISTA_DO_DATUMA.SIFRA IN (" + samoZaIdMaterijalaCommaSep + ") ";
            }
            string q = "SELECT SIFRA FROM STANJE_SKLADISTA_DO_DATUMA WHERE SIFRA NOT IN (SELECT MATERIJAL_ID FROM CJENIK_MATERIJALA_DO_DATUMA) " + idMaterijalaAddonQuery;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, q, "CMDD");
            if (dt.Rows.Count > 0)
            {
                string matIdovi = "";
                foreach (DataRow dr in dt.Rows)
                {
                    matIdovi += ",'" + tekstZaSql(dr[0].ToString()) + "'";
                }
                // Builds an escaped, quoted list such as 'A','B'. The leading comma can always be
                // cut off here because at least one row exists.
                matIdovi = matIdovi.Remove(0, 1);
                string idMaterijalaAddonQuery2 = "";
                if (!string.IsNullOrEmpty(samoZaIdMaterijalaCommaSep))
                {
                    idMaterijalaAddonQuery2 = " AND CJENIK_MATERIJALA.MATERIJAL_ID IN (" + samoZaIdMaterijalaCommaSep + ") ";
                }
                // The outer IN restricts results to the missing materials, while the subquery
                // picks one lowest ID per material over all nonzero later entries. A material
                // whose only later entries are zero gets nothing in this pass.
                string q2 = " SELECT ID, MATERIJAL_ID, CIJENA FROM CJENIK_MATERIJALA " +
                " WHERE ID IN (SELECT MIN(ID) FROM CJENIK_MATERIJALA WHERE CIJENA<>0 AND DATUM > " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(doDatuma)
                    + idMaterijalaAddonQuery2+ " GROUP BY MATERIJAL_ID) AND MATERIJAL_ID IN (" + matIdovi + ")";
                DataTable dt2 = DataManager.ExecuteQuery(Konstante.connString, q2, "cjenik");

                DataManager.CustomDataSet cds = new DataManager.CustomDataSet();
                string tableName = "CJENIK";
                // TOP 1 loads at most one existing row, only to obtain the schema. That row is not
                // changed here.
                DataSet ds = cds.VratiDataset("SELECT TOP 1 * FROM CJENIK_MATERIJALA_DO_DATUMA", tableName);
                foreach (DataRow dr in dt2.Rows)
                {
                    DataRow ndr = ds.Tables[tableName].NewRow();
                    ndr["ID"] = dr["ID"];
                    ndr["MATERIJAL_ID"] = dr["MATERIJAL_ID"];
                    ndr["CIJENA"] = dr["CIJENA"];
                    ds.Tables[tableName].Rows.Add(ndr);
                }
                cds.update();
            }
            // Always called, even when this pass found no gaps.
            provjeriMaterijaleKojiNemajuCijenuZaDatumIAkoJeCijenaNula(doDatuma, samoZaIdMaterijalaCommaSep);

        }
        public void provjeriMaterijaleKojiNemajuCijenuZaDatumIAkoJeCijenaNula(DateTime doDatuma, string samoZaIdMaterijalaCommaSep = null)
        {
            // Repeats the gap fill without the CIJENA<>0 condition, so a zero price can now be
            // taken. It re-reads the snapshot, so materials filled by an earlier pass are skipped.
            string idMaterijalaAddonQuery = "";
            if (!string.IsNullOrEmpty(samoZaIdMaterijalaCommaSep))
            {
                idMaterijalaAddonQuery = " AND STANJE_SKLADISTA_DO_DATUMA.SIFRA IN (" + samoZaIdMaterijalaCommaSep + ") ";
            }
            string q = "SELECT SIFRA FROM STANJE_SKLADISTA_DO_DATUMA WHERE SIFRA NOT IN (SELECT MATERIJAL_ID FROM CJENIK_MATERIJALA_DO_DATUMA)" + idMaterijalaAddonQuery;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, q, "CMDD");
            if (dt.Rows.Count > 0)
            {
                string matIdovi = "";
                foreach (DataRow dr in dt.Rows)
                {
                    matIdovi += ",'" + tekstZaSql(dr[0].ToString()) + "'";
                }
                matIdovi = matIdovi.Remove(0, 1);
                string idMaterijalaAddonQuery2 = "";
                if (!string.IsNullOrEmpty(samoZaIdMaterijalaCommaSep))
                {
                    idMaterijalaAddonQuery2 = " AND CJENIK_MATERIJALA.MATERIJAL_ID IN (" + samoZaIdMaterijalaCommaSep + ") ";
                }
                string q2 = " SELECT ID, MATERIJAL_ID, CIJENA FROM CJENIK_MATERIJALA " +
                " WHERE ID IN (SELECT MIN(ID) FROM CJENIK_MATERIJALA WHERE  DATUM > " +
                Konstante.vratiDatumZaBazuSaSatomPocetakDana(doDatuma) + idMaterijalaAddonQuery2 +
                " GROUP BY MATERIJAL_ID) AND MATERIJAL_ID IN (" + matIdovi + ")";

                DataTable dt2 = DataManager.ExecuteQuery(Konstante.connString, q2, "cjenik");
                
                DataManager.CustomDataSet cds = new DataManager.CustomDataSet();
                string tableName = "CJENIK";
                DataSet ds = cds.VratiDataset("SELECT TOP 1 * FROM CJENIK_MATERIJALA_DO_DATUMA", tableName);
                foreach (DataRow dr in dt2.Rows)
                {
                    DataRow ndr = ds.Tables[tableName].NewRow();
                    ndr["ID"] = dr["ID"];
                    ndr["MATERIJAL_ID"] = dr["MATERIJAL_ID"];
                    ndr["CIJENA"] = dr["CIJENA"];
                    ds.Tables[tableName].Rows.Add(ndr);
                }
                cds.update();
            }
        }
        #endregion
        #region uzimanje cijena iz primki ili zapisnika
        public void potraziIUpisiZadnjeProdajneCijeneIzPrimkiIliZapisnikaUObaCjenika(MaterijaliManager mm)
        {
            // For every material, compares the newest PRIMKA detail row by DATUM_PRIJEMA with the
            // newest ZAPISNIK_O_PROMJENI_CIJENE row by DATUM. The chosen price goes through
            // unosCijene and the receipt's NABAVNA_JEDINICNO through upisiNabavnu, both executed
            // at once.
            FormPorukaCekanja fpc = new FormPorukaCekanja();
            DataTable dtIdoviMaterijala = mm.VratiIdJeveMaterijala("", null);
            string queryCijenaIzPrimke = "SELECT TOP 1 PRIMKA_KALKULACIJA.DATUM_PRIJEMA, PRIMKA_KALKULACIJE_DETALJI.BP_JEDINICNO, PRIMKA_KALKULACIJE_DETALJI.NABAVNA_JEDINICNO " +
                " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON PRIMKA_KALKULACIJA.ID_KALKULACIJE = PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                " WHERE PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA= '";
            string queryCijenaIzPrimke2 = "' ORDER BY DATUM_PRIJEMA DESC ";

            string queryCijenaIzZapisnika = "SELECT TOP 1 ZAPISNIK_O_PROMJENI_CIJENE.DATUM, ZAPISNIK_O_PROMJENI_CIJENE.NOVA_CIJENA " +
                " FROM ZAPISNIK_O_PROMJENI_CIJENE WHERE ZAPISNIK_O_PROMJENI_CIJENE.MATERIJAL_ID='";
            string queryCijenaIzZapisnika2 = "' ORDER BY ZAPISNIK_O_PROMJENI_CIJENE.DATUM DESC";
            fpc.maksimalniPeriod(dtIdoviMaterijala.Rows.Count);
            fpc.poruka("Upisujem cijene...");
            fpc.velicinaKoraka(1);
            fpc.Show();

            for (int i = 0; i < dtIdoviMaterijala.Rows.Count; i++)
            {
                string id = dtIdoviMaterijala.Rows[i][0].ToString();
                DataTable dtCijenaIzPrimke = DataManager.ExecuteQuery(Konstante.connString, queryCijenaIzPrimke + tekstZaSql(id) + queryCijenaIzPrimke2, "CIJENA");
                DataTable dtCijenaIzZapisnika = DataManager.ExecuteQuery(Konstante.connString, queryCijenaIzZapisnika + tekstZaSql(id) + queryCijenaIzZapisnika2, "CIJENA");
                // Without a receipt row the material gets 0 everywhere, even if a ZAPISNIK row
                // exists.
                if (dtCijenaIzPrimke.Rows.Count > 0)
                {
                    double cijena = Convert.ToDouble(dtCijenaIzPrimke.Rows[0][1].ToString());
                    double nabavnaCijena = Convert.ToDouble(dtCijenaIzPrimke.Rows[0][2].ToString());
                    string[] dummy;
                    #region ako postoji cijena u tablici zapisnik o promjeni cijena
                    if (dtCijenaIzZapisnika.Rows.Count > 0)
                    {
                        // ako nadjem u zapisniku cijenu i nadjem i u primkama ovdje gledam koji je datum noviji i uzimam onu cijenu
                        if (Convert.ToDateTime(dtCijenaIzZapisnika.Rows[0][0].ToString()) > Convert.ToDateTime(dtCijenaIzPrimke.Rows[0][0].ToString()))
                        {
                            double n;
                            // A strictly newer ZAPISNIK value replaces BP_JEDINICNO after being
                            // divided by (mm.vratiStopuPDV_a(id) / 100 + 1). A ZAPISNIK row dated
                            // on or before the receipt, or whose value does not parse, leaves
                            // BP_JEDINICNO in place. The cost value always comes from the receipt.
                            if (Double.TryParse(dtCijenaIzZapisnika.Rows[0][1].ToString(), out n))
                                cijena = n/(mm.vratiStopuPDV_a(id) / 100 + 1);
                        }
                    }
                    #endregion
                    unosCijene(id, DateTime.Now, cijena, out dummy);
                    upisiNabavnu(id, DateTime.Now, nabavnaCijena);
                }
                else
                {
                    string[] dummy;
                    unosCijene(id, DateTime.Now, 0, out dummy);
                    upisiNabavnu(id, DateTime.Now, 0);
                }
                fpc.napraviKorak();
            }
            fpc.Dispose();
        }
        #endregion
        #region rekreiranje cjenika
        //ovo se mora pokrenuti ako se je samo pokusavalo unijeti cijene tako da je pomocu koda forme za novi materijal koja je pokusala da se otvori iz faktura kada je nije imao u bazi ili 
        //je unosio kod pocetne inicijalizacije i ostalo je stanje na tipki na unazad
        public void rekreirajIzlazneCijene()
        {
            // Replays every PRIMKA detail row, across all materials and years, through unosCijene
            // with its receipt date. Rows go oldest DATUM_PRIJEMA first, with ID_KALKULACIJE
            // breaking ties. unosCijene adds an archive row only when the rounded price differs
            // from the latest archive entry, so repeated equal prices add nothing. The current
            // table ends with each material's last replayed BP_JEDINICNO.
            FormPorukaCekanja fpc = new FormPorukaCekanja();
            string queryCijena = "SELECT PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA, PRIMKA_KALKULACIJA.DATUM_PRIJEMA, PRIMKA_KALKULACIJE_DETALJI.BP_JEDINICNO " +
                " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON PRIMKA_KALKULACIJA.ID_KALKULACIJE = PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE" +
                " ORDER BY PRIMKA_KALKULACIJA.DATUM_PRIJEMA, PRIMKA_KALKULACIJA.ID_KALKULACIJE";
            DataTable dtCijenaIzPrimke = DataManager.ExecuteQuery(Konstante.connString, queryCijena, CjenikMaterijalaManager.tableName);
            fpc.maksimalniPeriod(dtCijenaIzPrimke.Rows.Count);
            fpc.poruka("Upisujem cijene...");
            fpc.velicinaKoraka(1);
            fpc.Show();
            for (int i = 0; i < dtCijenaIzPrimke.Rows.Count; i++)
            {
                string[] sqlovi;
                unosCijene(dtCijenaIzPrimke.Rows[i][0].ToString(), DateTime.Parse(dtCijenaIzPrimke.Rows[i][1].ToString()),
                    Convert.ToDouble(dtCijenaIzPrimke.Rows[i][2].ToString()), out sqlovi);
                fpc.napraviKorak();
            }
            fpc.Dispose();
        }
        #endregion
        #region promejna cijene u EUR
        public void unosCijenePromijeneEUR(string materijaId, DateTime datum, double cijenaBezPDVa, out string command)
        {
            // Only builds the archive insert and hands it back through command; nothing is
            // executed. An ID is still taken from the shared counter, so a discarded command
            // leaves a gap in the sequence.
            command = "insert into " + CjenikMaterijalaManager.tableName + " (ID, MATERIJAL_ID, DATUM, CIJENA) values (";
            command += vratiSljedeciID() + ", '";
            command += tekstZaSql(materijaId) + "','";
            command += Konstante.ToShortDateString(datum) + "', ";
            command += cijenaBezPDVa.ToString().Replace(',', '.');
            command += ")";
        }
        #endregion
        public long unosCijene(string materijaId, DateTime datum, double cijenaBezPDVa, out string[] command, bool useCommand = false)
        {
            command = new string[] { "" };
            string cijenaBezPDVaForUpit = cijenaBezPDVa.ToString();
            cijenaBezPDVaForUpit = cijenaBezPDVaForUpit.Replace(',', '.');
            string commandUpisUcjenik = "";
            // The ID is reserved before the comparison, so it is taken and returned even when no
            // archive row is written.
            long idInsertovaneCijene = vratiSljedeciID();
            // Both sides are rounded with Konstante.zaokruzi and compared with the latest archive
            // price. vratiCijenuBezPdvaArhiva returns -1 when none exists, so a first price is
            // archived unless it rounds to that same value. With useCommand true the comparison
            // still reads the database, so it does not see commands still pending in the caller's
            // batch.
            if (Konstante.zaokruzi(cijenaBezPDVa) != Konstante.zaokruzi(vratiCijenuBezPdvaArhiva(materijaId)))
            {
                commandUpisUcjenik = "insert into " + CjenikMaterijalaManager.tableName + " (ID, MATERIJAL_ID, DATUM, CIJENA) values (";
                commandUpisUcjenik += idInsertovaneCijene + ", '";
                commandUpisUcjenik += tekstZaSql(materijaId) + "','";
                commandUpisUcjenik += Konstante.ToShortDateString(datum) + "', ";
                commandUpisUcjenik += cijenaBezPDVaForUpit + ")";
                if (!useCommand)
                    DataManager.ExecuteNonQuery(Konstante.connString, commandUpisUcjenik, true);
            }
            // The current table is replaced on every call, even when the archive insert is
            // skipped. The delete runs at once or is returned, depending on useCommand.
            string commandBrisanjeIzAktualni = izbrisiIzAktualnog(materijaId, useCommand);
            string commandUpisAktualniCjenik = "insert into " + CjenikMaterijalaManager.tableNameAktualni + " (ID, MATERIJAL_ID, DATUM, CIJENA) values (";
            commandUpisAktualniCjenik += vratiSljedeciIDAktualni() + ", '";
            commandUpisAktualniCjenik += tekstZaSql(materijaId) + "','";
            commandUpisAktualniCjenik += Konstante.ToShortDateString(datum) + "', ";
            commandUpisAktualniCjenik += cijenaBezPDVaForUpit + ")";
            if (!useCommand)
                DataManager.ExecuteNonQuery(Konstante.connString, commandUpisAktualniCjenik, true);

            // With useCommand, the caller gets the archive insert (or "" when it was skipped), the
            // delete and the current-table insert, to be run in that order.
            command = new string[] { commandUpisUcjenik, commandBrisanjeIzAktualni, commandUpisAktualniCjenik };
            return idInsertovaneCijene;
        }
        #region vraćanje cijena
        public double vratiCijenuBezPdva(string materijalId)
        {
            try
            {

                // No row, a null value or any database error gives 0. If several rows exist, the
                // first one returned is used.
                string query = "select CIJENA from " + CjenikMaterijalaManager.tableNameAktualni + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "'";
                
                DataTable dtCijena = DataManager.ExecuteQuery(Konstante.connString, query, CjenikMaterijalaManager.tableNameAktualni);
                return Convert.ToDouble(dtCijena.Rows[0][0].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public double vratiCijenuNa02_05_2025BezPdva(string materijalId,out string zadnjiDatumSidrenja)
        {
            // The out value starts as Common.Constants.SidreniDatum() in dd.MM.yyyy format. The
            // result is the archive price with the latest DATUM up to the end of that day, with ID
            // breaking ties.
            zadnjiDatumSidrenja = Common.Constants.SidreniDatum().ToString("dd.MM.yyyy");
            try
            {
                string query = "select TOP 1 CIJENA from " + CjenikMaterijalaManager.tableName + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "' " +
                    "AND DATUM<=" + Konstante.vratiDatumZaBazuSaSatomKrajDana(Common.Constants.SidreniDatum()) + " ORDER BY DATUM DESC, ID DESC";

                DataTable dtCijena = DataManager.ExecuteQuery(Konstante.connString, query, CjenikMaterijalaManager.tableNameAktualni);
                return Convert.ToDouble(dtCijena.Rows[0][0].ToString());
            }
            catch (Exception)
            {
                // When no such row exists, the out value becomes the material's earliest archive
                // DATUM, because this query sorts ascending. The price then comes from the current
                // table through vratiCijenuBezPdva. With no archive rows at all, the anchor date
                // is kept. Exceptions from these fallback queries are not caught.
                string queryZadnji = "select TOP 1 DATUM from " + CjenikMaterijalaManager.tableName + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "' ORDER BY DATUM "+
                    " , ID  ";

                DataTable dtCijenaZadnji = DataManager.ExecuteQuery(Konstante.connString, queryZadnji, CjenikMaterijalaManager.tableNameAktualni);
                if (dtCijenaZadnji.Rows.Count > 0)
                    zadnjiDatumSidrenja = Convert.ToDateTime(dtCijenaZadnji.Rows[0][0].ToString()).ToString("dd.MM.yyyy");

                    return vratiCijenuBezPdva(materijalId);
            }
        }
        public double vratiCijenuNa10_09_2026BezPdva(string materijalId,out string zadnjiDatumSidrenja)
        {
            // Same lookup and fallback as the method above, anchored to the second anchor-date
            // method of Common.Constants.
            zadnjiDatumSidrenja = Common.Constants.SidreniDatum_10_09_2026().ToString("dd.MM.yyyy");
            try
            {
                string query = "select TOP 1 CIJENA from " + CjenikMaterijalaManager.tableName + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "' " +
                    "AND DATUM<=" + Konstante.vratiDatumZaBazuSaSatomKrajDana(Common.Constants.SidreniDatum_10_09_2026()) + " ORDER BY DATUM DESC, ID DESC";

                DataTable dtCijena = DataManager.ExecuteQuery(Konstante.connString, query, CjenikMaterijalaManager.tableNameAktualni);
                return Convert.ToDouble(dtCijena.Rows[0][0].ToString());
            }
            catch (Exception)
            {
                string queryZadnji = "select TOP 1 DATUM from " + CjenikMaterijalaManager.tableName + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "' ORDER BY DATUM "+
                    " , ID  ";

                DataTable dtCijenaZadnji = DataManager.ExecuteQuery(Konstante.connString, queryZadnji, CjenikMaterijalaManager.tableNameAktualni);
                if (dtCijenaZadnji.Rows.Count >0 )
                zadnjiDatumSidrenja = Convert.ToDateTime(dtCijenaZadnji.Rows[0][0].ToString()).ToString("dd.MM.yyyy");

                return vratiCijenuBezPdva(materijalId);
            }
        }
        public double vratiCijenuMinUzadnjih30dana(string materijalId)
        {
            try
            {
                string query = "select MIN (CIJENA) from " + CjenikMaterijalaManager.tableName + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "' AND DATUM >= " + Konstante.vratiDatumZaBazu(DateTime.Now.AddDays(-30)); ;
                DataTable dtCijena = DataManager.ExecuteQuery(Konstante.connString, query, CjenikMaterijalaManager.tableNameAktualni);
                return Convert.ToDouble(dtCijena.Rows[0][0].ToString());
            }
            catch (Exception)
            {
                return this.vratiCijenuBezPdva(materijalId);
            }
        }
        public double vratiCijenuBezPdvaDoDatuma(string materijalId, DateTime d)
        {
            try
            {

                // Returns the latest archive entry up to the end of day d, ordered by DATUM and
                // then ID. It returns 0 when none exists, the same value as a stored 0.
                string query = "select CIJENA from " + CjenikMaterijalaManager.tableName + " WHERE DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(d) + " AND  MATERIJAL_ID = '" + tekstZaSql(materijalId) + "' ORDER BY DATUM DESC, ID DESC";
                DataTable dtCijena = DataManager.ExecuteQuery(Konstante.connString, query, CjenikMaterijalaManager.tableNameAktualni);
                return Convert.ToDouble(dtCijena.Rows[0][0].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public double vratiCijenuBezPdvaArhiva(string materijalId)
        {
            try
            {
                string query = "select CIJENA from " + CjenikMaterijalaManager.tableName + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "' ORDER BY ID"; ;
                DataTable dtCijena = DataManager.ExecuteQuery(Konstante.connString, query, CjenikMaterijalaManager.tableName);
                // Ordered by ID, the last row is the most recently inserted entry regardless of
                // DATUM. With no rows, index -1 throws and the catch returns -1, the sentinel that
                // unosCijene relies on.
                return Convert.ToDouble(dtCijena.Rows[(dtCijena.Rows.Count - 1)][0].ToString());
            }
            catch (Exception)
            {
                return -1;
            }
        }
        public string[] unosNabavneCijeneCijene(string materijaId, DateTime datum, double cijenaBezPDVa,
            double kolicina, StanjeSkladistaManager ssm, bool returnCommand = false)
        {
            // Blends a new delivery into the stored cost as (current cost × stock + new price ×
            // quantity) / (stock + quantity). The stock comes from ssm for
            // PodaciOTvrtci.DEFAULT_SKLADISTE. Example: stock 6 at 2 plus 4 at 3 gives (12 + 12) /
            // 10 = 2.4.
            string cijenaBezPDVaForUpit = cijenaBezPDVa.ToString();
            cijenaBezPDVaForUpit = cijenaBezPDVaForUpit.Replace(',', '.');

            double nabLast = vratiTrenutnuNabavnuCijenu(materijaId);
            double stanje = ssm.vratiBrojStanjaSkladista(materijaId, PodaciOTvrtci.DEFAULT_SKLADISTE);
            double nabavna = nabLast * stanje + cijenaBezPDVa * kolicina;
            double nbv = nabavna / (stanje + kolicina);
            // 0 / 0 (no stock and no quantity) gives NaN, which is stored as 0. A zero denominator
            // with a nonzero numerator, such as stock -4 and quantity 4, gives infinity, and the
            // raw numerator is stored instead.
            if (Double.IsNaN(nbv))
            {
                nbv = 0;
            }
            if (Double.IsInfinity(nbv))
            {
                nbv = nabavna;
            }
            return upisiNabavnu(materijaId, datum, nbv, returnCommand);
        }

        public string[] upisiNabavnu(string materijalId, DateTime datum, double nabavnaCijena, bool returnCommand = false)
        {
            // Uses the same delete-then-insert and return convention as upisiNabavnuNaDatum, but
            // writes to tableNameNabavneCijene with IDs from vratiSljedeciIDNabavneCiene and a
            // quoted Konstante.ToShortDateString date.
            string commandBrisanje = izbrisiNabavnuCijenu(materijalId, returnCommand);
            string nabavnaCijenaForUpit = nabavnaCijena.ToString();
            nabavnaCijenaForUpit = nabavnaCijenaForUpit.Replace(',', '.');
            string commandUpis = "insert into " + tableNameNabavneCijene + " (ID, MATERIJAL_ID, DATUM, NABAVNA_CIJENA) values (";
            commandUpis += vratiSljedeciIDNabavneCiene() + ", '";
            commandUpis += tekstZaSql(materijalId) + "','";
            commandUpis += Konstante.ToShortDateString(datum) + "', ";
            commandUpis += nabavnaCijenaForUpit + ")";
            if (returnCommand)
                return new string[] { commandBrisanje, commandUpis };
            else
            {
                DataManager.ExecuteNonQuery(Konstante.connString, commandUpis, true);
                return new string[] { "" };
            }
        }

        public double vratiTrenutnuNabavnuCijenu(string materijalId)
        {
            double nabavna = 0;
            try
            {
                // Takes the last row returned for the material. Errors or no row count as 0, and
                // any 0, including a stored 0, is replaced by
                // PrimkaManager().vratiZadnjuNabavnuCijenu.
                string query = "select NABAVNA_CIJENA from " + tableNameNabavneCijene + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "'";
                DataTable dtCijena = DataManager.ExecuteQuery(Konstante.connString, query, tableNameNabavneCijene);
                nabavna = Convert.ToDouble(dtCijena.Rows[dtCijena.Rows.Count - 1][0].ToString());
            }
            catch (Exception)
            {
                nabavna = 0;
            }
            if (nabavna == 0)
            {
                return new PrimkaManager().vratiZadnjuNabavnuCijenu(materijalId);
            }
            else
                return nabavna;
        }
        public double vratiNabavnuCijenuNaDatum(string materijalId)
        {
            try
            {
                // Reads the dated cost table the same way but has no fallback: no row or any error
                // gives 0.
                string query = "select NABAVNA_CIJENA from " + tableNameNabavneCijeneNaDatum + " WHERE MATERIJAL_ID = '" + tekstZaSql(materijalId) + "'";
                DataTable dtCijena = DataManager.ExecuteQuery(Konstante.connString, query, tableNameNabavneCijeneNaDatum);
                return Convert.ToDouble(dtCijena.Rows[dtCijena.Rows.Count - 1][0].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }
        private string izbrisiNabavnuCijenu(string matId, bool returnCommand = false)
        {
            try
            {
                // Deletes all cost rows of the material. Errors are swallowed and return "", the
                // same as after an immediate delete.
                string command = "delete from " + tableNameNabavneCijene + " where MATERIJAL_ID = '" + tekstZaSql(matId) + "'";
                if (returnCommand)
                {
                    return command;
                }
                DataManager.ExecuteNonQuery(Konstante.connString, command, true);
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }
        private string izbrisiIzAktualnog(string matId, bool returnCommand = false)
        {
            // There is no try/catch here, so a failing immediate delete propagates out of
            // unosCijene before the current-table insert is attempted.
            string command = "delete from " + CjenikMaterijalaManager.tableNameAktualni + " where MATERIJAL_ID = '" + tekstZaSql(matId) + "'";
            if (returnCommand)
            {
                return command;
            }
            DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            return "";
        }
        #endregion
        //datatable koji se vraca ima dodatna dva polja,PDV stopu i cijenu sa pdv_om
        public DataTable vratiCjenike(DateTime datumOd, DateTime datumDo, string matId, string naziv, bool samoAktualniCjenik, bool sidreneCijene)
        {
            // Returns archive or current-table entries joined to MATERIJALI, filtered by date
            // range and optional substring matches on ID and name. CIJENASPDV is computed in SQL
            // as CIJENA + CIJENA × STUPANJPDV / 100 minus the
            // Konstante.povratnaNaknadaPojedinacno(datumOd) value × PovratnaNaknada.
            string matALL = "";
            if (!string.IsNullOrEmpty(matId))
            {
                // Both filters use LIKE with surrounding % and doubled quotes, so any % or _ typed
                // in the text still acts as a wildcard.
                matALL = matALL + " AND CM.MATERIJAL_ID LIKE '%" + matId.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(naziv))
            {
                matALL = matALL + " AND M.MATERIJAL LIKE '%" + naziv.Replace("'", "''") + "%' ";
            }
            // The Konstante.povratnaNaknadaPojedinacno value is taken for datumOd only and applied
            // to every row in the range. Its decimal comma is turned into a dot. The range covers
            // whole days, from the start of datumOd to the end of datumDo.
            string query1 = "SELECT DISTINCT CM.MATERIJAL_ID, CM.DATUM, M.MATERIJAL, M.JEDINICAMJERE, M.STUPANJPDV, " +
                "CM.CIJENA, " +
                "(CM.CIJENA+CM.CIJENA*M.STUPANJPDV/100 + " + Konstante.povratnaNaknadaPojedinacno(datumOd).ToString().Replace(",",".") + " *(-1) *M.PovratnaNaknada) AS CIJENASPDV " +
                " FROM " + (samoAktualniCjenik ? CjenikMaterijalaManager.tableNameAktualni : CjenikMaterijalaManager.tableName) + " AS CM INNER JOIN MATERIJALI AS M ON M.MaterijalID=CM.MATERIJAL_ID " +
                " WHERE CM.DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + matALL + " ORDER BY CM.DATUM DESC";
            
            // With sidreneCijene the query is replaced. The date range and samoAktualniCjenik are
            // ignored, and each material's highest-ID archive row up to the end of
            // Common.Constants.SidreniDatum() is returned, still filtered by matALL.
            if (sidreneCijene)
            {
                query1 = "SELECT DISTINCT CM.MATERIJAL_ID, CM.DATUM, M.MATERIJAL, M.JEDINICAMJERE, M.STUPANJPDV, " +
               "CM.CIJENA, " +
               "(CM.CIJENA+CM.CIJENA*M.STUPANJPDV/100 + " + Konstante.povratnaNaknadaPojedinacno(datumOd).ToString().Replace(",", ".") + " *(-1) *M.PovratnaNaknada) AS CIJENASPDV " +
               " FROM " + CjenikMaterijalaManager.tableName+ " AS CM INNER JOIN MATERIJALI AS M ON M.MaterijalID=CM.MATERIJAL_ID " +
               " WHERE CM.ID in  (SELECT MAX(ID) FROM CJENIK_MATERIJALA  where datum <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(Common.Constants.SidreniDatum()) +
               "  group by materijal_id) " + matALL + " ORDER BY CM.DATUM DESC";
            }
            // DISTINCT merges only rows that are identical in every selected column, so a material
            // can appear once per distinct DATUM or price.
            return DataManager.ExecuteQuery(Konstante.connString, query1, CjenikMaterijalaManager.tableNameAktualni);
        }
        /// <summary>
        /// Table names are static and mutable, shared by every instance and placed into query text
        /// as they are.
        /// </summary>
        public static string tableName = "CJENIK_MATERIJALA";
        public static string tableNameAktualni = "CJENIK_MATERIJALA_AKTUALNI";
        public static string tableNameNabavneCijene = "CJENIK_MATERIJALA_NABAVNE_CIJENE";
        public static string tableNameNabavneCijeneNaDatum = "CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM";
        /// <summary>
        /// Counters for the archive, current and cost tables. Each stays at -1 until its first use.
        /// </summary>
        public static long idNext = -1;
        public static long idNextAktualni = -1;
        public static long idNextNabavni = -1;
        public long vratiSljedeciID()
        {

            // Follows the same scheme as vratiSljedeciIDNabavneCijeneNaDatum, but max(ID) is taken
            // over the whole table with no range limit.
            string query = "select max(ID) from " + CjenikMaterijalaManager.tableName;
            long id = DataManager.SelectInt(query);
            if (idNext < id)
                idNext = id + 1;
            else
                idNext = idNext + 1;
            return idNext;
        }
        public long vratiSljedeciIDAktualni()
        {
            string query = "select max(ID) from " + CjenikMaterijalaManager.tableNameAktualni;
            long id = DataManager.SelectInt(query);
            if (idNextAktualni < id)
                idNextAktualni = id + 1;
            else
                idNextAktualni = idNextAktualni + 1;
            return idNextAktualni;
        }
        public long vratiSljedeciIDNabavneCiene()
        {
            // Cost-table IDs count only within 0 to 1000000000 when seeding, like the dated cost
            // table.
            string query = "select max(ID) from " + CjenikMaterijalaManager.tableNameNabavneCijene + " WHERE ID BETWEEN 0 AND " + 1000000000;
            long id = DataManager.SelectInt(query);
            if (idNextNabavni < id)
                idNextNabavni = id + 1;
            else
                idNextNabavni = idNextNabavni + 1;
            return idNextNabavni;
        }
        private static string tekstZaSql(string tekst)
        {
            // Doubles every single quote, so it's becomes it''s for use inside a quoted literal.
            // null is returned unchanged.
            return tekst == null ? null : tekst.Replace("'", "''");
        }

    }
}
