using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Reads and writes receipts: headers in PRIMKA_KALKULACIJA and lines in
    /// PRIMKA_KALKULACIJE_DETALJI. SQL is built as text, with string values passed through zaSql. A
    /// receipt is locked by appending Konstante.SINKRONIZIRANO to NAZIV.
    /// </summary>
    class PrimkaManager
    {

        /// <summary>
        /// udvostručuje apostrofe da vrijednost ostane unutar SQL literala
        /// </summary>
        private static string zaSql(string vrijednost)
        {
            // Doubling each apostrophe keeps the value inside the literal, so a'b becomes a''b.
            // Null stays null, and string concatenation renders it as an empty literal.
            return vrijednost == null ? null : vrijednost.Replace("'", "''");
        }

        /// <summary>
        /// metoda koja vraća zadnju nabavnu cijenu bruto prodajne do datuma
        /// </summary>
        /// <param name="matId">id materijala ciju zadnju cijenu zelimo vratiti</param>
        /// <param name="datum">datum do kojeg se traži zadnja cijena</param>
        /// <returns>vraca se zadnja cijena do datuma zbog racunanja zaliha</returns>
        public double vratiZadnjuNabavnuCijenuDoDatuma(string matId, DateTime datum)
        {
            // The inner query picks the receipt with the latest DATUM_PRIJEMA up to the end of
            // datum that has a positive price for the material. The outer query reads the
            // material's price from that receipt. Receipts sharing the same DATUM_PRIJEMA are not
            // ordered among themselves by the query.
            string commandString = "SELECT PKD.NABAVNA_JEDINICNO " +
                                    " FROM PRIMKA_KALKULACIJE_DETALJI AS PKD WHERE PKD.ID_MATERIJALA = '" + zaSql(matId) + "' " +
                                    " AND " +
                                    " PKD.ID_KALKULACIJE = (" +
                                    " SELECT TOP 1 PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                                    " FROM PRIMKA_KALKULACIJE_DETALJI INNER JOIN PRIMKA_KALKULACIJA ON PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE = PRIMKA_KALKULACIJA.ID_KALKULACIJE " +
                                    " WHERE PRIMKA_KALKULACIJA.DATUM_PRIJEMA <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum) + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA= '" + zaSql(matId) + "' and " +
                                    " PRIMKA_KALKULACIJE_DETALJI.NABAVNA_JEDINICNO > 0 ORDER BY PRIMKA_KALKULACIJA.DATUM_PRIJEMA DESC)";

            DataTable table = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA_KALKULACIJE_DETALJI");

            try
            {
                // If the material appears on that receipt more than once, only the first row is
                // read. The outer select does not repeat the > 0 filter.
                return Convert.ToDouble(table.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                // Any failure gives 0: an empty or null table, or text that does not parse in the
                // current culture. So 0 means no price found.
                return 0;

            }
        }

        /// <summary>
        /// metoda koja vraća zadnju nabavnu cijenu bez rabata do datuma
        /// </summary>
        /// <param name="matId">id materijala ciju zadnju cijenu zelimo vratiti</param>
        /// <param name="datum">datum do kojeg se traži zadnja cijena</param>
        /// <returns>vraca se zadnja cijena do datuma zbog racunanja zaliha</returns>
        public double vratiZadnjuNabavnuCijenuBezRabataDoDatuma(string matId, DateTime datum)
        {
            // Like the method above, but receipts with DOBAVLJAČ -1 are skipped and the price
            // before discount is read. The outer TOP 1 keeps a single row.
            string commandString = "SELECT TOP 1 PKD.NABAVNA_JED_BEZ_RABATA " +
                                    " FROM PRIMKA_KALKULACIJE_DETALJI AS PKD WHERE PKD.ID_MATERIJALA = '" + zaSql(matId) + "' " +
                                    " AND " +
                                    " PKD.ID_KALKULACIJE = (" +
                                    " SELECT TOP 1 PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                                    " FROM PRIMKA_KALKULACIJE_DETALJI INNER JOIN PRIMKA_KALKULACIJA ON PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE = PRIMKA_KALKULACIJA.ID_KALKULACIJE " +
                                    " WHERE PRIMKA_KALKULACIJA.DOBAVLJAČ <> -1 " +
                                    " AND " +
                                    " PRIMKA_KALKULACIJA.DATUM_PRIJEMA <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum) + " AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA= '" + zaSql(matId) + "' and " +
                                    " PRIMKA_KALKULACIJE_DETALJI.NABAVNA_JED_BEZ_RABATA > 0 ORDER BY PRIMKA_KALKULACIJA.DATUM_PRIJEMA DESC)";

            DataTable table = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA_KALKULACIJE_DETALJI");

            try
            {
                return Convert.ToDouble(table.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                // An empty result or unparsable text gives 0.
                return 0;

            }
        }

        /// <summary>
        /// metoda koja uzima kriterije i dohvaća potrebne podatke za pretraživanje primki u bazi
        /// </summary>
        /// <param name="criteria">polje s kriterijima po kojima se pretrazuje</param>
        /// <returns>vraca sve dostupne informacije da bi se koristile kod ispunjavanja podataka in listviewa</returns>


        public DataTable vratiPrimkePretrazivanje(string[] criteria)
        {
            // The LEFT JOIN keeps receipts whose DOBAVLJAČ matches no supplier; their supplier
            // columns come back null.
            string commandString = " SELECT " +
                                    " P.ID_KALKULACIJE, " +
                                    " P.GODINA AS GODINA, " +
                                    " P.BROJ AS BROJ, " +
                                    " P.NAZIV, " +
                                    " P.DATUM_PRIJEMA AS DATUM_PRIJEMA, " +
                                    " P.DOSTAVNICA_BROJ, " +
                                    " D.NAZIV AS NAZIV_DOBAVLJACA, " +                                    
                                    " D.MBG AS OIB, " +
                                    " D.VAT_ID AS VAT_ID, " +
                                    " P.UKUPNO_NABAVNA AS NABAVNA_BEZ_PDV, " +
                                    " P.SVEUKUPNO AS SVEUKUPNO, " +
                                    " P.SA_SKLADISTA, " +
                                    " P.U_SKLADISTE " +
                                    " FROM PRIMKA_KALKULACIJA AS P " +
                                    " LEFT JOIN DOBAVLJACI AS D ON P.DOBAVLJAČ = D.ID ";

            // brojac counts the conditions added, so the first non-empty one gets WHERE and the
            // rest get AND. Entries are inserted unchanged and must be complete SQL conditions
            // using the aliases P and D. Null or empty entries are skipped; with none left, every
            // receipt is returned.
            int brojac = 0;

            for (int i = 0; i < criteria.Length; i++)
            {
                if (criteria[i] != null && criteria[i] != "")
                {
                    if (brojac == 0)
                    {
                        commandString = commandString + " WHERE " + criteria[i];
                    }
                    else
                    {
                        commandString = commandString + " AND " + criteria[i];
                    }
                    brojac++;
                }
            }
            // DATUM_PRIJEMA here is the alias from the select list.
            commandString += " ORDER BY DATUM_PRIJEMA";

            return DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKE");
        }

        /// <summary>
        /// metoda koja vraća sve ulaze u skladiste
        /// </summary>
        /// <param name="materijalId">traženi artikal</param>
        /// <param name="godina">tražene godine</param>
        /// <returns>datatable svih ulaza artikla</returns>
        public DataTable vratiSveUlazeArtikla(string materijalId, int godina, string vrsta)
        {
            // LIKE '%vrsta%' is a substring match, so locked receipts with the marker appended
            // still match. % and _ inside vrsta act as wildcards, and an empty or null vrsta
            // matches every non-null NAZIV.
            string commandString = "SELECT PK.DATUM_PRIJEMA, PKD.KOLICINA " +
                                    " FROM PRIMKA_KALKULACIJA AS PK " +
                                    " INNER JOIN PRIMKA_KALKULACIJE_DETALJI " +
                                    " AS PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                                    " WHERE NAZIV LIKE " +
                                    " '%" + zaSql(vrsta) + "%' AND " +
                                    " ID_MATERIJALA = '" + zaSql(materijalId) + "' and PK.GODINA = " + godina + " ORDER BY PK.DATUM_PRIJEMA";
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");

        }

        /// <summary>
        /// metoda koja vraća sve ulaze u skladiste
        /// </summary>
        /// <param name="materijalId">traženi artikal</param>
        /// <param name="godina">tražene godine</param>
        /// <returns>datatable svih ulaza artikla</returns>
        public DataTable vratiSveUlazeIzlazeArtiklaPoDatumima(string materijalId, int godina, string vrsta)
        {
            // DATEDIFF(d,0,...) turns each date into a whole-day count, dropping the time, so
            // receipts at 08:00 and 17:00 on one day fall into one group. The first column is that
            // integer, not a date.
            string commandString = "SELECT DATEDIFF(d,0,PK.DATUM_PRIJEMA), SUM(PKD.KOLICINA) " +
                                    " FROM PRIMKA_KALKULACIJA AS PK " +
                                    " INNER JOIN PRIMKA_KALKULACIJE_DETALJI " +
                                    " AS PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                                    " WHERE NAZIV LIKE " +
                                    " '%" + zaSql(vrsta) + "%' AND " +
                                    " ID_MATERIJALA = '" + zaSql(materijalId) + "' and PK.GODINA = " + godina +
                                    " group by DATEDIFF(d,0,PK.DATUM_PRIJEMA) ORDER BY DATEDIFF(d,0,PK.DATUM_PRIJEMA)";
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");

        }

        /// <summary>
        /// metoda koja vraća sve ulaze u skladiste
        /// </summary>
        /// <param name="materijalId">traženi artikal</param>
        /// <param name="godina">tražene godine</param>
        /// <returns>datatable svih ulaza artikla</returns>
        public DataTable vratiSveUlazeIzlazeArtiklaPoDatumima(string materijalId, int godina, string[] vrsta)
        {
            string vrstaUWhere = "";
            // An empty array adds no name filter, so every type counts for the material. A null
            // array throws on Length.
            if (vrsta.Length == 1)
            {
                vrstaUWhere = " NAZIV LIKE " +
                                    " '%" + zaSql(vrsta[0]) + "%' AND ";
            }
            if (vrsta.Length > 1)
            {

                foreach (string v in vrsta)
                {
                    vrstaUWhere += "NAZIV LIKE " +
                                    " '%" + zaSql(v) + "%' OR ";
                }
                // Strips the trailing " OR " (four characters) that the loop leaves. Types A and B
                // give "(NAZIV LIKE  '%A%' OR NAZIV LIKE  '%B%') AND ".
                vrstaUWhere = vrstaUWhere.Substring(0, vrstaUWhere.Length - 4);
                // Parentheses are needed because AND binds tighter than OR. Without them, the
                // material and year filters would apply only to the last LIKE, and the other types
                // would match every material.
                vrstaUWhere = "(" + vrstaUWhere + ") AND ";
            }
            // The first column is a whole-day count without the time, so entries from the same day
            // are summed together.
            string commandString = "SELECT DATEDIFF(d,0,PK.DATUM_PRIJEMA), SUM(PKD.KOLICINA) " +
                                    " FROM PRIMKA_KALKULACIJA AS PK " +
                                    " INNER JOIN PRIMKA_KALKULACIJE_DETALJI " +
                                    " AS PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                                    " WHERE " + vrstaUWhere +
                                    " ID_MATERIJALA = '" + zaSql(materijalId) + "' and PK.GODINA = " + godina +
                                    " group by DATEDIFF(d,0,PK.DATUM_PRIJEMA) ORDER BY DATEDIFF(d,0,PK.DATUM_PRIJEMA)";
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");

        }

        /// <summary>
        /// metoda koja vraća ulaze u skladiste do zadanog datuma
        /// </summary>
        /// <param name="materijalId">traženi artikal</param>
        /// <param name="doDatuma">datum do kojeg se traže ulazi</param>
        /// <returns>vrijednost iz prvog retka ili 0</returns>
        public double vratiSveUlazeIzlazeArtiklaDoDatuma(string materijalId, DateTime doDatuma, string vrsta)
        {
            // The range runs from the start of 1 January of doDatuma's year to the end of
            // doDatuma. Groups are per exact DATUM_PRIJEMA value, time included.
            string commandString = "SELECT PK.DATUM_PRIJEMA, SUM(PKD.KOLICINA) " +
                                    " FROM PRIMKA_KALKULACIJA AS PK " +
                                    " INNER JOIN PRIMKA_KALKULACIJE_DETALJI " +
                                    " AS PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                                    " WHERE NAZIV LIKE " +
                                    " '%" + zaSql(vrsta) + "%' AND " +
                                    " ID_MATERIJALA = '" + zaSql(materijalId) + "' and PK.DATUM_PRIJEMA BETWEEN " +
                                    Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(doDatuma.Year, 1, 1)) + " AND " +
                                    Konstante.vratiDatumZaBazuSaSatomKrajDana(doDatuma) + " group BY PK.DATUM_PRIJEMA";

            try
            {
                DataTable table = DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");
                // Only the sum of the first group returned is read. The try also covers the query,
                // so an empty result or any query error gives 0.
                return Convert.ToDouble(table.Rows[0][1].ToString());
            }
            catch (Exception ex)
            {

                return 0;
            }

        }

        /// <summary>
        /// metoda koja vraća sve ulaze u skladiste od zadanog datuma
        /// </summary>
        /// <param name="materijalId">traženi artikal</param>
        /// <param name="odDatuma">datum od kojeg se traže ulazi</param>
        /// <returns>datatable svih ulaza artikla</returns>
        public DataTable vratiSveUlazeIzlazeArtiklaOdDatuma(string materijalId, DateTime odDatuma, string vrsta)
        {
            // The range runs from the start of odDatuma to the end of 31 December of the same
            // year, so it never reaches into the next year.
            string commandString = "SELECT PK.DATUM_PRIJEMA, PKD.KOLICINA " +
                                    " FROM PRIMKA_KALKULACIJA AS PK " +
                                    " INNER JOIN PRIMKA_KALKULACIJE_DETALJI " +
                                    " AS PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                                    " WHERE NAZIV LIKE " +
                                    " '%" + zaSql(vrsta) + "%' AND " +
                                    " ID_MATERIJALA = '" + zaSql(materijalId) + "' and PK.DATUM_PRIJEMA BETWEEN " +
                                    Konstante.vratiDatumZaBazuSaSatomPocetakDana(odDatuma) + " AND " +
                                    Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(odDatuma.Year, 12, 31)) + " ORDER BY PK.DATUM_PRIJEMA";
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");

        }

        /// <summary>
        /// metoda koja vraća sve ulaze u skladiste od zadanog datuma
        /// </summary>
        /// <param name="materijalId">traženi artikal</param>
        /// <param name="odDatuma">datum od kojeg se traže ulazi</param>
        /// <returns>datatable svih ulaza artikla</returns>
        public DataTable vratiSveUlazeIzlazeArtiklaOdDatuma(string materijalId, DateTime odDatuma, string[] vrsta)
        {
            string vrstaUWhere = "";
            // An empty array adds no name filter. A null array throws on Length.
            if (vrsta.Length == 1)
            {
                vrstaUWhere = " NAZIV LIKE " +
                                    " '%" + zaSql(vrsta[0]) + "%' AND ";
            }
            if (vrsta.Length > 1)
            {

                foreach (string v in vrsta)
                {
                    vrstaUWhere += "NAZIV LIKE " +
                                    " '%" + zaSql(v) + "%' OR ";
                }
                // Removes the final " OR " (four characters) left after the last type.
                vrstaUWhere = vrstaUWhere.Substring(0, vrstaUWhere.Length - 4);
                // Parentheses keep the OR chain together, so the material and date range apply to
                // every type and not only to the last LIKE.
                vrstaUWhere = "(" + vrstaUWhere + ") AND ";
            }

            string commandString = "SELECT PK.DATUM_PRIJEMA, PKD.KOLICINA " +
                                    " FROM PRIMKA_KALKULACIJA AS PK " +
                                    " INNER JOIN PRIMKA_KALKULACIJE_DETALJI " +
                                    " AS PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                                    " WHERE " + vrstaUWhere +
                                    " ID_MATERIJALA = '" + zaSql(materijalId) + "' and PK.DATUM_PRIJEMA BETWEEN " +
                                    Konstante.vratiDatumZaBazuSaSatomPocetakDana(odDatuma) + " AND " +
                                    Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(odDatuma.Year, 12, 31)) + " ORDER BY PK.DATUM_PRIJEMA";
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");

        }

        /// <summary>
        /// metoda koja vraća je li primka kojoj je proslijeđen id nabavni pdv 0
        /// </summary>
        /// <param name="primkaId">id primke</param>
        /// <returns>true ili false</returns>
        public bool nabavniPDV0(long primkaId)
        {
            // A missing row gives false. Convert.ToBoolean(string) accepts only "True" or "False"
            // text, so a NULL column, which reads as empty text, throws.
            string commandString = "SELECT NABAVNI_PDV_0 " +
                                   " FROM PRIMKA_KALKULACIJA " +
                                   " WHERE ID_KALKULACIJE = " + primkaId;

            DataTable naziv = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA");

            if (naziv == null || naziv.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return Convert.ToBoolean(naziv.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// metoda koja provjerava je li se primka zakljucana
        /// </summary>
        /// <param name="primkaId">id primke</param>
        /// <returns>true ili false</returns>
        public bool primkaJeSinhronizirana(long primkaId)
        {
            string commandString = "SELECT NAZIV " +
                                   " FROM PRIMKA_KALKULACIJA " +
                                   " WHERE ID_KALKULACIJE = " + primkaId;

            DataTable naziv = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA");

            if (naziv == null || naziv.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // The locked state is the marker appended to NAZIV, tested with Contains.
                return naziv.Rows[0][0].ToString().Contains(Konstante.SINKRONIZIRANO);
            }
        }

        /// <summary>
        /// metoda koja otkljucava primku
        /// </summary>
        /// <param name="primkaId">id primke</param>
        /// <returns>true ili false</returns>
        public bool otkljucajPrimku(long primkaId)
        {
            // REPLACE removes every occurrence of the marker. The result is true whenever the row
            // exists, even if it was not locked.
            string commandString = "UPDATE PRIMKA_KALKULACIJA " +
                                   " SET NAZIV = REPLACE(NAZIV,'" + Konstante.SINKRONIZIRANO + "','') " +
                                   " WHERE ID_KALKULACIJE = " + primkaId;

            return DataManager.ExecuteNonQuery(Konstante.connString, commandString, true) > 0;
        }

        /// <summary>
        /// metoda koja zakljucava primku
        /// </summary>
        /// <param name="primkaId">id primke</param>
        /// <returns>true ili false</returns>
        public bool zakljucajPrimku(long primkaId)
        {
            // The check keeps the marker from being appended twice. An already locked receipt
            // returns false, the same as a failed update.
            if (!primkaJeSinhronizirana(primkaId))
            {
                string commandString = "UPDATE PRIMKA_KALKULACIJA " +
                                       " SET NAZIV = CONCAT(NAZIV,'" + Konstante.SINKRONIZIRANO + "') " +
                                       " WHERE ID_KALKULACIJE = " + primkaId;
                return DataManager.ExecuteNonQuery(Konstante.connString, commandString, true) > 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// metoda koja vraća id primke sa zadanim brojem i godinom
        /// </summary>
        /// <param name="broj">broj primke</param>
        /// <param name="godina">godina primke</param>
        /// <returns>long</returns>
        public long vratiId(int broj, int godina)
        {
            // BROJ repeats across receipt types, so with several matches only the first row's id
            // is returned. -1 means none.
            string commandString = "SELECT ID_KALKULACIJE " +
                                   " FROM PRIMKA_KALKULACIJA " +
                                   " WHERE BROJ = " + broj + " AND " +
                                   " GODINA = " + godina;

            DataTable idKalkulacije = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA");

            if (idKalkulacije == null || idKalkulacije.Rows.Count == 0)
            {
                return -1;
            }
            else
            {
                return Convert.ToInt64(idKalkulacije.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// metoda koja vraca broj i godinu primke 
        /// </summary>
        /// <param name="primkaId">id primke</param>
        /// <returns>string koji predstavlja broj i godinu primke</returns>
        public string vratiBrojiGodinuPrimke(long primkaId)
        {
            string command = "SELECT BROJ, GODINA " +
                             " FROM PRIMKA_KALKULACIJA " +
                             " WHERE ID_KALKULACIJE = " + primkaId;

            DataTable preuzeto = DataManager.ExecuteQuery(Konstante.connString, command, "PRIMKA");

            if (preuzeto == null || preuzeto.Rows.Count == 0)
            {
                return String.Empty;
            }
            else
            {
                // Year comes first, as GODINA-BROJ. vratiBrojiGodinuPrimke2 gives BROJ-GODINA.
                return preuzeto.Rows[0][1].ToString() + "-" + preuzeto.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// metoda koja vraca datum primke
        /// </summary>
        /// <param name="primkaId">id primke</param>
        public DateTime vratiDatumPrimke(long primkaId)
        {
            string command = "SELECT DATUM_PRIJEMA " +
                             " FROM PRIMKA_KALKULACIJA " +
                             " WHERE ID_KALKULACIJE = " + primkaId;

            DataTable datum = DataManager.ExecuteQuery(Konstante.connString, command, "PRIMKA");
            // There is no empty check here: an unknown id throws on Rows[0].
            return Convert.ToDateTime(datum.Rows[0][0].ToString());
        }

        /// <summary>
        /// metoda koja vraca vrstu, broj i godinu primke 
        /// </summary>
        /// <param name="primkaId">id primke</param>
        /// <returns>string koji predstavlja vrstu, broj i godinu primke</returns>
        public string vratiVrstuBrojiGodinuPrimke(long primkaId)
        {
            string command = "SELECT NAZIV, BROJ, GODINA " +
                             " FROM PRIMKA_KALKULACIJA " +
                             " WHERE ID_KALKULACIJE = " + primkaId;

            DataTable preuzeto = DataManager.ExecuteQuery(Konstante.connString, command, "PRIMKA");

            if (preuzeto == null || preuzeto.Rows.Count == 0)
            {
                return String.Empty;
            }
            else
            {
                // NAZIV is taken as stored, so a locked receipt shows the marker.
                return preuzeto.Rows[0][0].ToString() + " " + preuzeto.Rows[0][1].ToString() + "-" + preuzeto.Rows[0][2].ToString();
            }
        }

        /// <summary>
        /// metoda koja vraca broj i godinu primke 
        /// </summary>
        /// <param name="primkaId">id primke</param>
        /// <returns>string koji predstavlja broj i godinu primke</returns>
        public string vratiBrojiGodinuPrimke2(long primkaId)
        {
            string command = "SELECT BROJ, GODINA " +
                             " FROM PRIMKA_KALKULACIJA " +
                             " WHERE ID_KALKULACIJE = " + primkaId;

            DataTable preuzeto = DataManager.ExecuteQuery(Konstante.connString, command, "PRIMKA");

            if (preuzeto == null || preuzeto.Rows.Count == 0)
            {
                return String.Empty;
            }
            else
            {
                // Number first, as BROJ-GODINA, the reverse of vratiBrojiGodinuPrimke.
                return preuzeto.Rows[0][0].ToString() + "-" + preuzeto.Rows[0][1].ToString();
            }
        }

        /// <summary>
        /// metoda koja vraća ulaze za traženi datum
        /// </summary>
        /// <param name="materijalId">id materijala</param>
        /// <param name="datum">trazeni datum</param>
        /// <returns>datatable svih ulaza na taj datum</returns>
        public DataTable vratiSveUlazeArtiklaNaDatum(string materijalId, DateTime datum)
        {
            // Covers the whole calendar day, from its start to its end.
            string commandString = "SELECT PK.DATUM_PRIJEMA, PKD.KOLICINA " +
                                   " FROM PRIMKA_KALKULACIJA AS PK " +
                                   " INNER JOIN PRIMKA_KALKULACIJE_DETALJI " +
                                   " AS PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                                   " WHERE ID_MATERIJALA = '" + zaSql(materijalId) + "' AND PK.DATUM_PRIJEMA BETWEEN " +
                                   Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " AND " +
                                   Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");
        }

        /// <summary>
        /// metoda koja vraća šifre i BP cijene artikala ulaza za traženi datum
        /// </summary>
        /// <param name="datum">trazeni datum</param>
        /// <returns>datatable svih ulaza na taj datum</returns>
        public DataTable vratiSveSifreIBPCijeneArtiklaNaDatum(DateTime datum)
        {
            // There is no material filter: every line of every receipt on that day is returned.
            string commandString = "SELECT PKD.ID_MATERIJALA, PKD.BP_JEDINICNO " +
                                   "  FROM PRIMKA_KALKULACIJA AS PK " +
                                   " INNER JOIN PRIMKA_KALKULACIJE_DETALJI " +
                                   " AS PKD ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE " +
                                   " WHERE PK.DATUM_PRIJEMA BETWEEN " +
                                   Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " AND " +
                                   Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");
        }

        /// <summary>
        /// metoda koja vraća sveukupno po svakoj primci na zadani datum
        /// </summary>
        /// <param name="datum">zadani datum</param>
        /// <returns>datatable s svim zadanim polja na datum</returns>
        public DataTable vratiBrojISveukupnoVrijednostNaDatum(DateTime datum)
        {
            // Returns header rows for the whole calendar day, one per receipt.
            string commandString = "SELECT BROJ,  SVEUKUPNO, NAZIV FROM  PRIMKA_KALKULACIJA " +
                                   " WHERE DATUM_PRIJEMA  BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");
        }

        /// <summary>
        /// metoda koja vraća prodajnu vrijednost trgovačke robe po svakoj primci na zadani datum
        /// </summary>
        /// <param name="datum">zadani datum</param>
        /// <returns>datatable s svim zadanim polja na datum</returns>
        public DataTable vratiBrojISveukupnoVrijednostTrgovackeRobeUgostiteljstvoNaDatum(DateTime datum)
        {
            // Only materials used in at least one normativ whose tax group is marked as trade
            // goods are summed, one PRODAJNA_UKUPNO total per receipt number and name.
            string commandString = "SELECT PRIMKA_KALKULACIJA.BROJ, " +
                                   "SUM(PRIMKA_KALKULACIJE_DETALJI.PRODAJNA_UKUPNO), " +
                                   "PRIMKA_KALKULACIJA.NAZIV " +
                                   " FROM PRIMKA_KALKULACIJE_DETALJI " +
                                   " INNER JOIN PRIMKA_KALKULACIJA ON " +
                                   " PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE=PRIMKA_KALKULACIJA.ID_KALKULACIJE " +
                                   " WHERE PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA " +
                                   "IN (SELECT " +
                                   " DISTINCT " +
                                   " SASTAVNICE.ID_MATERIJALA " +
                                   "FROM SASTAVNICE, NORMATIVI, POREZNE_GRUPE " +
                                   " WHERE NORMATIVI.ID = SASTAVNICE.NORMATIV_ID AND POREZNE_GRUPE.ID = " +
                                   " NORMATIVI.POREZNA_GRUPA_ID AND POREZNE_GRUPE.TRGOVACKA_ROBA = TRUE) " +
                                   " AND PRIMKA_KALKULACIJA.DATUM_PRIJEMA >= " +
                                   Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " " +
                                   "And PRIMKA_KALKULACIJA.DATUM_PRIJEMA <= " +
                                   Konstante.vratiDatumZaBazuSaSatomKrajDana(datum) + " GROUP BY PRIMKA_KALKULACIJA.BROJ, PRIMKA_KALKULACIJA.NAZIV ";
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "ULAZI_ARTIKLA");
        }


        /// <summary>
        /// metoda koja vraća primke s id-jem većim od zadanog
        /// </summary>
        /// <param name="id">id od kojeg se traže primke</param>
        /// <param name="connStr">connection string baze</param>
        /// <returns>datatable primki</returns>
        public DataTable vratiPrimkeStrogoVecegIdja(long id, string connStr)
        {
            string commandString = "SELECT ID_KALKULACIJE, GODINA, BROJ, NAZIV, DOBAVLJAČ, " +
                                    "DOSTAVNICA_BROJ, DATUM_DOSTAVNICE, DATUM_PRIJEMA, TRANSPORT, SPEDICIJA," +
                                    "CARINA, OSTALO, UKUPNO_NABAVNA, PDV_NABAVNA, UKUPNO_PRODAJNA,PDV_PRODAJNA, " +
                                    "ZARADA, SVEUKUPNO, PRIMIO, KALKULIRAO, ODOBRIO,  " +
                                    "TECAJ,ZAVISNI_OSTALO,VALUTA_TECAJA,U_SKLADISTE," +
                                    "SA_SKLADISTA,SYNC_WITH_SERVER " +
                                    "FROM PRIMKA_KALKULACIJA where ID_KALKULACIJE > " +
                                    id;
            // Reads from connStr, not Konstante.connString. The comparison is strict, so passing
            // the largest id already held returns only rows after it.
            return DataManager.ExecuteQuery(connStr, commandString, "PRIMKA_KALKULACIJA");
        }

        /// <summary>
        /// metoda koja vraća stavke primke za traženi id
        /// </summary>
        /// <param name="primkaId">id primke</param>
        /// <param name="connStr">connection string baze</param>
        /// <returns>datatable stavki primke</returns>
        public DataTable vratiDetaljePrimke(long primkaId, string connStr)
        {
            string commandString = "SELECT " +
                                   "   ID_KALKULACIJE, ID_MATERIJALA, KOLICINA, NABAVNA_JED_BEZ_RABATA, " +
                                   " NABAVNA_UK_BEZ_RABATA,RABAT, NABAVNA_JEDINICNO_BEZ_ZAVISNIH, " +
                                   " NABAVNA_UKUPNO_BEZ_ZAVISNIH, ZAVISNI_TROSKOVI, NABAVNA_JEDINICNO, " +
                                   " NABAVNA_UKUPNO, MARZA, BP_JEDINICNO, BP_UKUPNO, PDV, PRODAJNA_JEDINICNO, PRODAJNA_UKUPNO, STOPA_PDVA, JEDINICNA_MJERA, ID, REDNI_BROJ " +
                                   " FROM PRIMKA_KALKULACIJE_DETALJI " +
                                   " WHERE ID_KALKULACIJE = " + primkaId;
            return DataManager.ExecuteQuery(connStr, commandString, "PRIMKA_KALKULACIJE_DETALJI");
        }

        /// <summary>
        /// metoda za unos primke nakon unesene robe
        /// </summary>
        /// <param name="godina">tekuća godina</param>
        /// <param name="broj">broj primke</param>
        /// <param name="naziv">naziv primke kao unos ili izlaz iz skladišta ili tako nešto</param>
        /// <param name="dobavljacId">id dobavljača ili defatulni dobavljač, svakako nebitan ako se radi o radnonovnoj</param>
        /// <param name="dostavnicaBrojOpis">dostavni broj isl dostavnice, opisno polje ako ga je potrebno koristiti</param>
        /// <param name="datumDostavnice">datum dostavnice ako se koristi</param>
        /// <param name="datumPrijema">datum ulaza ili izlaza iz skladišta</param>
        /// <param name="transport">troškovi transporta ukupni da li zbrojeno ili od robekaoški izračunato samo na cijenu robe</param>
        /// <param name="spedicija">troškovi špedicije...</param>
        /// <param name="carina">troškovi carina</param>
        /// <param name="ostalo">neki nedefinirani troškovi ili povrati ako je negativan broj</param>
        /// <param name="ukupnoNabavna">nabavna cijena</param>
        /// <param name="pdvNabavna">pdv nabavna</param>
        /// <param name="ukupnoProdajna">ukupna prodajna</param>
        /// <param name="pdvProdajna">ukupni pdv</param>
        /// <param name="zarada">zarada na ukupnu prodajnu</param>
        /// <param name="sveukupno">sveukupno da li sa pdv ili bez dal ce se promalatiti na sklad material</param>
        /// <param name="primioZaposleniId">id zaposlenog koji je primio robu</param>
        /// <param name="kalkuliraoZaposleniId">id zaposlenog koji je kalkulirao robu</param>
        /// <param name="odobrioZaposleniId">id zaposlenog koji odobrio robu</param>
        /// <param name="tecaj">tecaj o datumu prijema</param>
        /// <param name="zavisniOstalo">još jedan trošak</param>
        /// <param name="valutaTecaja">ISO oznaka vražtke za tecaja</param>
        /// <param name="uSkladiste">u koje se provodi</param>
        /// <param name="saSkladista">iz kojeg</param>
        /// <param name="sinhroniziranoSaServerom">specijalno netko neka vrijeba za sinhronizaciju</param>
        /// <param name="nabavniPDV0">sinhronizira se sa serverom na način da se pdv ne zbraja ako je true</param>
        /// <param name="connString">connection string koji se koristi za kreiranje komande</param>
        /// <param name="command">komanda p ovratnoj vrijednosti</param>
        /// <param name="idKalulacije">id kalkulacije ili primke, ako je ostavljeno -1 moramo odrediti zadnji id za novi unos</param>
        /// <param name="samoCommand">da li je true vratit ćemo komandu korisnu za transakciju</param>
        /// <returns>u idKalulacije se nalazi novi id ili je defaultni -1 u slucaju pogreske u radu</returns>
        public long unosPrimke(int godina, int broj, string naziv, long dobavljacId, string dostavnicaBrojOpis, DateTime datumDostavnice,
            DateTime datumPrijema, double transport, double spedicija, double carina, double ostalo, double ukupnoNabavna, double pdvNabavna,
            double ukupnoProdajna, double pdvProdajna, double zarada, double sveukupno, long primioZaposleniId, long kalkuliraoZaposleniId,
            long odobrioZaposleniId, double tecaj, double zavisniOstalo, string valutaTecaja, int uSkladiste, int saSkladista, bool sinhroniziranoSaServerom,
            string connString, out string command, long idKalulacije = -1, bool samoCommand = false, bool nabavniPDV0 = false, int racunId = int.MinValue)
        {
            // -1 asks for a new id, read as max + 1 through Konstante.connString even when
            // connString names another database. The read and the insert are separate steps.
            if (idKalulacije == -1)
            {
                idKalulacije = vratiSljedeciId();
            }
            // The out parameter needs a value on every path. It stays empty unless samoCommand is
            // set.
            command = String.Empty;
            // double.ToString() follows the current culture, and Replace(',', '.') turns a decimal
            // comma into the point SQL expects, so 12,5 becomes 12.5. Text goes through zaSql.
            // Warehouses equal to int.MinValue become NULL, but racunId is written as a plain
            // number, including its int.MinValue default.
            string commandString = "INSERT INTO PRIMKA_KALKULACIJA " +
                                   " (ID_KALKULACIJE, GODINA, BROJ, NAZIV, DOBAVLJAČ, " +
                                    "DOSTAVNICA_BROJ, DATUM_DOSTAVNICE, DATUM_PRIJEMA, TRANSPORT, SPEDICIJA," +
                                    "CARINA, OSTALO, UKUPNO_NABAVNA, PDV_NABAVNA, UKUPNO_PRODAJNA, " +
                                    "PDV_PRODAJNA, ZARADA, SVEUKUPNO, PRIMIO, KALKULIRAO, ODOBRIO, " +
                                    "TECAJ, ZAVISNI_OSTALO, VALUTA_TECAJA, U_SKLADISTE, SA_SKLADISTA," +
                                    "SYNC_WITH_SERVER, NABAVNI_PDV_0, RACUN_ID)" +
                                   " VALUES (" + idKalulacije + ", " + godina + ", " + broj + ", '" + zaSql(naziv) + "', " + dobavljacId + ", '" +
                                   zaSql(dostavnicaBrojOpis) + "', '" + Konstante.ToShortDateString(datumDostavnice) + "', '" + Konstante.ToShortDateString(datumPrijema) + "', " +
                                   transport.ToString().Replace(',', '.') + ", " + spedicija.ToString().Replace(',', '.') + ", " +
                                   carina.ToString().Replace(',', '.') + ", " + ostalo.ToString().Replace(',', '.') + ", " + ukupnoNabavna.ToString().Replace(',', '.') + ", " +
                                   pdvNabavna.ToString().Replace(',', '.') + ", " + ukupnoProdajna.ToString().Replace(',', '.') + ", " + pdvProdajna.ToString().Replace(',', '.') + ", " +
                                   zarada.ToString().Replace(',', '.') + ", " + sveukupno.ToString().Replace(',', '.') + ", " +
                                   primioZaposleniId + ", " + kalkuliraoZaposleniId + ", " + odobrioZaposleniId + ", " + tecaj.ToString().Replace(',', '.') + ", " +
                                   zavisniOstalo.ToString().Replace(',', '.') + ", '" + zaSql(valutaTecaja) + "', " +
                                   (uSkladiste == int.MinValue ? Konstante.vratiNullZaBazu() : uSkladiste.ToString()) + ", " + (saSkladista == int.MinValue ? Konstante.vratiNullZaBazu() : saSkladista.ToString()) + ", " +
                                      Konstante.vratiBoolNoZaBazu(sinhroniziranoSaServerom) + ", " +
                                      Konstante.vratiBoolNoZaBazu(nabavniPDV0) + ","+
                                      racunId +
                                   ")";
            // With samoCommand the id is returned but nothing is written; the caller has to
            // execute command itself.
            if (samoCommand)
            {
                command = commandString;
                return idKalulacije;
            }
            if (DataManager.ExecuteNonQuery(connString, commandString, true) > 0)
            {
                return idKalulacije;
            }
            else
            {
                // -1 means the database reported no inserted row.
                return -1;
            }
        }

        /// <summary>
        /// metoda koja vraća zadnju nabavnu cijenu
        /// </summary>
        /// <param name="matId">id materijala ciju zadnju cijenu zelimo vratiti</param>
        /// <returns>vraca se zadnja cijena i ako je 0 cijena nije zadnje spremljena</returns>
        public double vratiZadnjuNabavnuCijenu(string matId)
        {
            // "Latest" here means the highest ID_KALKULACIJE with a positive price, not the latest
            // date as in the DoDatuma variants.
            string commandString = "SELECT NABAVNA_JEDINICNO " +
                                   " FROM PRIMKA_KALKULACIJE_DETALJI " +
                                   " WHERE ID_MATERIJALA = '" + zaSql(matId) +
                                   "' AND " +
                                   " ID_KALKULACIJE = (" +
                                   " SELECT MAX(ID_KALKULACIJE) " +
                                   " FROM PRIMKA_KALKULACIJE_DETALJI " +
                                   " WHERE " +
                                   " ID_MATERIJALA= '" + zaSql(matId) + "' and NABAVNA_JEDINICNO > 0)";

            DataTable table = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA_KALKULACIJE_DETALJI");
            try
            {

                return Convert.ToDouble(table.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                // No row, or text that does not parse, gives 0.
                return 0;
            }
        }

        /// <summary>
        /// metoda koja vraća zadnju prodajnu cijenu
        /// </summary>
        /// <param name="matId">id materijala ciju zadnju cijenu zelimo vratiti</param>
        /// <returns>vraca se zadnja cijena i ako je 0 cijena nje zadnje spremljena</returns>
        public double vratiZadnjuProdajnuCijenu(string matId)
        {
            // There is no > 0 filter, so a zero BP_JEDINICNO on the newest receipt comes back as
            // 0, the same as when no receipt exists.
            string commandString = "SELECT BP_JEDINICNO " +
                                   " FROM PRIMKA_KALKULACIJE_DETALJI " +
                                   " WHERE ID_MATERIJALA = '" + zaSql(matId) +
                                   "' AND " +
                                   " ID_KALKULACIJE = (" +
                                   " SELECT MAX(ID_KALKULACIJE) " +
                                   " FROM PRIMKA_KALKULACIJE_DETALJI " +
                                   " WHERE " +
                                   " ID_MATERIJALA= '" + zaSql(matId) + "')";

            DataTable table = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA_KALKULACIJE_DETALJI");
            try
            {

                return Convert.ToDouble(table.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// metoda koja vraća broj i godinu zadnje primke na kojoj se nalazi artikal
        /// </summary>
        /// <param name="materijalId">materijal id</param>
        /// <returns>vraca se primka na kojoj se nalazi artikal</returns>
        public string vratiBrojIGodinuZadnjePrimkeNaKojojJeArtikal(string materijalId)
        {
            // Ordered by GODINA and then BROJ, regardless of NAZIV type.
            string commandString = "SELECT TOP 1 PRIMKA_KALKULACIJA.BROJ, PRIMKA_KALKULACIJA.GODINA " +
                                   " FROM PRIMKA_KALKULACIJA INNER JOIN PRIMKA_KALKULACIJE_DETALJI ON " +
                                   " PRIMKA_KALKULACIJA.ID_KALKULACIJE=PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE " +
                                   " WHERE PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA = '" + zaSql(materijalId) + "' " +
                                   " ORDER BY GODINA DESC , BROJ DESC";

            DataTable table = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA_KALKULACIJE_DETALJI");
            try
            {

                // Gives "BROJ/GODINA", or String.Empty when the material is on no receipt.
                return table.Rows[0][0].ToString() + "/" + table.Rows[0][1].ToString();
            }
            catch (Exception ex)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// metoda za brisanje jedne primke
        /// </summary>
        /// <param name="godina">traženi godina primke</param>
        /// <param name="broj">traženi broj primke</param>
        public void izbrisiPrimku(int godina, int broj)
        {
            // BROJ is numbered per NAZIV type, so several receipts can share BROJ and GODINA; only
            // the first row found is deleted. If none is found, nothing happens.
            string commandString = " SELECT ID_KALKULACIJE " +
                                   " FROM PRIMKA_KALKULACIJA " +
                                   " WHERE BROJ  = " + broj + " AND GODINA = " + godina;

            DataTable idKalkulacije = DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA");

            if (idKalkulacije == null || idKalkulacije.Rows.Count == 0)
            {
                return;
            }

            long primkaId = Convert.ToInt64(idKalkulacije.Rows[0][0].ToString());

            // The header is deleted before its lines, each by a separate command. If the second
            // command fails, the lines remain with no header row.
            commandString = " DELETE FROM PRIMKA_KALKULACIJA WHERE ID_KALKULACIJE = " + primkaId;
            DataManager.ExecuteNonQuery(Konstante.connString, commandString, true);

            commandString = " DELETE FROM PRIMKA_KALKULACIJE_DETALJI WHERE ID_KALKULACIJE = " + primkaId;
            DataManager.ExecuteNonQuery(Konstante.connString, commandString, true);
        }

        /// <summary>
        /// metoda za unos detalja primke
        /// </summary>
        /// <param name="primkaId">id primke na koju artikl dolazi</param>
        /// <param name="redniBroj">broj na primci 01, 02, 03... nije bitna metoda</param>
        /// <param name="materijalId">id materijala koji se unosi</param>
        /// <param name="kolicina">količina koja se unosi kao ulaz								</param>
        /// <param name="nabavnaJedincnoBezZavisnih">nabavna jedinična za jedan komad bez zavisnih troškova</param>
        /// <param name="nabavnaUkupnoBezZavisnih">nabavna ukupna bez zavisnih troškova nabavna po količini</param>
        /// <param name="zavisniTroskovi">naknadni zavisni troškovi npr carina </param>
        /// <param name="nabavnaJedinicna">nabavna jedinična za jedan komad sa zavisnim troškovim</param>
        /// <param name="nabavnaUkupno">nabavna ukupno sa zavisnim troškovima a po količini</param>
        /// <param name="marza">marža u postotku 10 za 10% isl mora biti nabavna plus određen postotak marže</param>
        /// <param name="brutoProdJedinicno">BP jedinično ukupno sa pdv a po komadu</param>
        /// <param name="brutoProdUkupno">ukupno bruto prodajna po količini</param>
        /// <param name="iznospdva">PDV po komadu u kunama</param>
        /// <param name="prodajnaJedninicno">prodajna jedinična po koručini malo prodaja</param>
        /// <param name="prodajnaUkupno">prodajna po količini</param>
        /// <param name="stopaPdva">stopa pdva na robu plus 25 i sl</param>
        /// <param name="jedinicnaMjera">jedinična mjera te robe ili artikla</param>
        /// <param name="connString">connection string za bazu</param>
        /// <param name="command">povratna komanda za rad u transakciji</param>
        /// <param name="samoCommand">samo komanda ako je true</param>
        public void unosDetaljaPrimke(long primkaId, int redniBroj, string materijalId, double kolicina, double nabavnaJedincnoBezZavisnih,
            double nabavnaUkupnoBezZavisnih, double zavisniTroskovi, double nabavnaJedinicna, double nabavnaUkupno, double marza,
            double brutoProdJedinicno, double brutoProdUkupno, double iznospdva, double prodajnaJedninicno, double prodajnaUkupno,
            double stopaPdva, string jedinicnaMjera, string connString, out string command, bool samoCommand = false)
        {
            command = "";
            // Both BEZ_RABATA columns are filled from the BEZ_ZAVISNIH arguments, so the two
            // column pairs are stored equal. RABAT is not in the column list. Each line gets a
            // fresh GUID as ID, so no max + 1 lookup is needed for lines.
            string commandString = "INSERT INTO PRIMKA_KALKULACIJE_DETALJI  " +
                                   "(ID_KALKULACIJE, ID_MATERIJALA, KOLICINA, NABAVNA_JED_BEZ_RABATA, " +
                                   "NABAVNA_UK_BEZ_RABATA, NABAVNA_JEDINICNO_BEZ_ZAVISNIH, " +
                                   "NABAVNA_UKUPNO_BEZ_ZAVISNIH, ZAVISNI_TROSKOVI, NABAVNA_JEDINICNO, " +
                                   "NABAVNA_UKUPNO, MARZA, BP_JEDINICNO, BP_UKUPNO, PDV, PRODAJNA_JEDINICNO, " +
                                   "PRODAJNA_UKUPNO, STOPA_PDVA, JEDINICNA_MJERA, ID, REDNI_BROJ) " +
                                   " VALUES (" + primkaId + ", '" + zaSql(materijalId) + "', " + kolicina.ToString().Replace(',', '.') + ", " +
                                   nabavnaJedincnoBezZavisnih.ToString().Replace(',', '.') + ", " + nabavnaUkupnoBezZavisnih.ToString().Replace(',', '.') + ", " +
                                   nabavnaJedincnoBezZavisnih.ToString().Replace(',', '.') + ", " + nabavnaUkupnoBezZavisnih.ToString().Replace(',', '.') + ", " +
                                   zavisniTroskovi.ToString().Replace(',', '.') + ", " + nabavnaJedinicna.ToString().Replace(',', '.') + ", " + nabavnaUkupno.ToString().Replace(',', '.') + ", " +
                                   marza.ToString().Replace(',', '.') + ", " + brutoProdJedinicno.ToString().Replace(',', '.') + ", " + brutoProdUkupno.ToString().Replace(',', '.') + ", " +
                                   iznospdva.ToString().Replace(',', '.') + ", " + prodajnaJedninicno.ToString().Replace(',', '.') + ", " + prodajnaUkupno.ToString().Replace(',', '.') + ", " +
                                   stopaPdva.ToString().Replace(',', '.') + ", '" + zaSql(jedinicnaMjera) + "', '" + Guid.NewGuid().ToString() + "', " + redniBroj + ")";
            // With samoCommand the statement is only handed back. Otherwise it runs at once and
            // its result is not checked.
            if (samoCommand)
            {
                command = commandString;
            }
            else
            {
                DataManager.ExecuteNonQuery(connString, commandString, true);
            }
        }

        /// <summary>
        /// metoda koja vraća sljedeći ID za PRIMKA_KALKULACIJE 
        /// </summary>
        public long vratiSljedeciId()
        {
            string tabela = "PRIMKA_KALKULACIJA";
            string commandString = "select max(ID_KALKULACIJE) from " + tabela;

            DataTable table = DataManager.ExecuteQuery(Konstante.connString, commandString, tabela);
            if (table == null || table.Rows == null || table.Rows[0] == null ||
                table.Rows[0][0] == null || table.Rows[0][0].ToString() == String.Empty)
            {
                // MAX returns NULL on an empty table, so the first id is 1.
                return 1;
            }
            string id = table.Rows[0][0].ToString();

            return Convert.ToInt64(id) + 1;
        }

        /// <summary>
        /// metoda koja vraća najveći ID u PRIMKA_KALKULACIJE za zadanu bazu
        /// </summary>
        public long vratiMaxIdPrimkeZaBazu(string conStr)
        {
            string tabela = "PRIMKA_KALKULACIJA";
            string commandString = "select max(ID_KALKULACIJE) from " + tabela;

            DataTable table = DataManager.ExecuteQuery(conStr, commandString, tabela);
            if (table == null || table.Rows == null || table.Rows[0] == null ||
                table.Rows[0][0] == null || table.Rows[0][0].ToString() == String.Empty)
            {
                // -1 marks an empty table. Passed to vratiPrimkeStrogoVecegIdja it selects every
                // row, because vratiSljedeciId starts ids at 1.
                return -1;
            }
            string id = table.Rows[0][0].ToString();

            return Convert.ToInt64(id);
        }

        /// <summary>
        /// metoda koja vraća sljedeći broj 
        /// u ovoj metodi koja je slična koja je bliže trebalo bi se koristiti ista,
        /// ali dajemo poseban tip po vrsti zbog problema u accessu provjeru radi se i
        /// kada se postojeće sa zvjezdicom nikao ne broji kao sifra
        /// </summary>
        /// <param name="godina">tekuća godina</param>
        /// <returns>vraća sljedeći id</returns>
        public long vratiSljedeciRedniBrojPrimkeUTekucojGodini(int godina, string vrsta)
        {
            string tabela = "PRIMKA_KALKULACIJA";
            // Numbering runs separately per receipt type. Locking appends the marker to NAZIV, so
            // the exact match has to accept both the plain name and the name followed by the
            // marker.
            string commandString = "select max(BROJ) from " + tabela + " where GODINA = " +
                godina.ToString() + " AND (NAZIV = '" + zaSql(vrsta) + "' OR " +
                " NAZIV = '" + zaSql(vrsta) + Konstante.SINKRONIZIRANO + "')";
            DataTable table = DataManager.ExecuteQuery(Konstante.connString, commandString, tabela);

            // MAX over no rows still returns one row holding NULL, which reads as an empty string,
            // so the string test is the one that detects an empty series. A database null is never
            // C# null here.
            if (table == null || table.Rows == null || table.Rows[0] == null ||
                table.Rows[0][0] == null || table.Rows[0][0].ToString() == String.Empty)
            {
                // Used only when no exact name is found. The substring match can also take BROJ
                // values from other types whose NAZIV contains vrsta.
                commandString = "select max(BROJ) from " + tabela + " where GODINA = " +
                    godina.ToString() + " AND NAZIV like '%" + zaSql(vrsta) + "%'";
                table = DataManager.ExecuteQuery(Konstante.connString, commandString, tabela);
            }

            if (table == null || table.Rows == null || table.Rows[0] == null ||
                table.Rows[0][0] == null || table.Rows[0][0].ToString() == String.Empty)
            {
                // The first receipt of a type in a year gets 1; otherwise the result is max + 1,
                // so 14 gives 15.
                return 1;
            }

            string id = table.Rows[0][0].ToString();

            return Convert.ToInt64(id) + 1;
        }

        /// <summary>
        /// metoda za unos primke sa svim stavkama u jednoj transakciji
        /// </summary>
        /// <param name="p">primka sa stavkama</param>
        /// <param name="commandKnjigaPopisa">dodatna komanda koja se izvršava u istoj transakciji, može biti prazna</param>
        /// <returns>id unesene primke ili int.MinValue u slučaju pogreške</returns>
        public long unosPrimke(Primka p, string commandKnjigaPopisa)
        {
            List<string> komande = new List<string>();
            string command = "";
            // samoCommand is true, so only SQL text is built here and nothing reaches the database
            // until the batch below. If p.idKalkulacije is -1, a new id is allocated from the
            // current maximum.
            long primkaId = unosPrimke(p.godina, p.broj, p.naziv, p.dobavljac, p.oznakaDostavnice, p.datumDostavnice, p.datumPrijema,
                p.transport, p.spedicija, p.carina, p.ostaloPovNak, p.nabavnaUkupno, p.nabavnaPDV, p.prodajnaukupno, p.prodajnaPDV,
                p.zarada, p.sveukupno, p.primioId, p.kalkuliraoId, p.odobrioId, p.tecaj, p.zavisniOstalo, p.tecajValuta,
                p.uSkladiste, p.izSkladista, false, Konstante.connString, out command, p.idKalkulacije, true, p.nabavniPDV_0, int.MinValue);
            komande.Add(command);
            foreach (PrimkaStavka ps in p.stavke)
            {
                string commandStavka = "";
                // Every line uses the returned primkaId, so the lines point at the header even
                // when its id was allocated just above.
                unosDetaljaPrimke(primkaId, ps.redniBroj, ps.materijalId, ps.kolicina, ps.nabavnaJedinicnoBezZavisnih, ps.nabavnaUkupnoBezZavisnih,
                    ps.zavisniTroskovi, ps.nabavnaJedinicno, ps.nabavnaUkupno, ps.marza, ps.brutoProdajnaJedinicno, ps.brutoProdajnaUkupno,
                    ps.PDV, ps.maloProdajnajedinicno, ps.maloProdajnaukupno, ps.stopaPDV, ps.jedMjere, Konstante.connString, out commandStavka, true);
                komande.Add(commandStavka);
            }
            // A null or empty commandKnjigaPopisa adds nothing, so no empty statement enters the
            // batch.
            if (!String.IsNullOrEmpty(commandKnjigaPopisa))
            {
                komande.Add(commandKnjigaPopisa);
            }
            // Header first, then the lines in order, then the extra command, all passed in one
            // call. The summary states they run in one transaction.
            if (DataManager.ExecuteNonQuery(Konstante.connString, komande.ToArray(), true) > 0)
            {
                return primkaId;
            }
            else
            {
                // Failure here is int.MinValue, not the -1 returned by the other overload.
                return int.MinValue;
            }
        }

        /// <summary>
        /// metoda koja vraća primku
        /// </summary>
        /// <param name="primkaId">id primke</param>
        public DataTable vratiPrimku(long primkaId)
        {
            string commandString = "SELECT ID_KALKULACIJE, GODINA, BROJ, NAZIV, DOBAVLJAČ, " +
                                    "DOSTAVNICA_BROJ, DATUM_DOSTAVNICE, DATUM_PRIJEMA, TRANSPORT, " +
                                    "SPEDICIJA,CARINA, OSTALO, UKUPNO_NABAVNA, PDV_NABAVNA, " +
                                    "UKUPNO_PRODAJNA,PDV_PRODAJNA, ZARADA, SVEUKUPNO, PRIMIO, " +
                                    " KALKULIRAO, ODOBRIO, TECAJ,ZAVISNI_OSTALO,VALUTA_TECAJA, " +
                                    "U_SKLADISTE,SA_SKLADISTA,SYNC_WITH_SERVER, NABAVNI_PDV_0 " +
                                    " FROM PRIMKA_KALKULACIJA " +
                                    " WHERE ID_KALKULACIJE =  " + primkaId;
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA_KALKULACIJA");
        }

        /// <summary>
        /// metoda koja vraća primku s nazivom, brojem i godinom
        /// </summary>
        /// <param name="idKalkulacije">id primke</param>
        public Primka vratiPrimkuNazivGodinu(long idKalkulacije)
        {
            DataTable primka = vratiPrimku(idKalkulacije);
            Primka p = new Primka();
            p.idKalkulacije = idKalkulacije;
            // For an unknown id, only idKalkulacije is set and everything else keeps its default.
            if (primka.Rows.Count > 0)
            {
                DataRow dr = primka.Rows[0];
                p.broj = Convert.ToInt32(dr["BROJ"].ToString());
                p.godina = Convert.ToInt32(dr["GODINA"].ToString());
                p.naziv = dr["NAZIV"].ToString();
            }
            return p;
        }

        /// <summary>
        /// metoda koja od primke radi međuskladišnicu s negativnim iznosima
        /// </summary>
        /// <param name="idKalkulacije">id primke</param>
        /// <returns>id nove međuskladišnice</returns>
        public long prebaciUMedjuskladisnicu(long idKalkulacije)
        {
            Primka primka = vratiPrimkuMedjuSkladisnicu(idKalkulacije);
            // The new id is fixed here, so unosPrimke(Primka) does not allocate another one.
            primka.idKalkulacije = vratiSljedeciId();
            primka.kalkuliraoId = (int)Posrednik.defaultZaposleni.Id;
            primka.primioId = (int)Posrednik.defaultZaposleni.Id;
            primka.odobrioId = (int)Posrednik.defaultZaposleni.Id;
            // Goods leave the default warehouse. uSkladiste int.MinValue is written as NULL by
            // unosPrimke.
            primka.izSkladista = PodaciOTvrtci.DEFAULT_SKLADISTE;
            primka.uSkladiste = int.MinValue;
            // Built before naziv, broj and godina are overwritten below, so it names the source
            // receipt. The lock marker is stripped first. A source with NAZIV X, broj 7 and godina
            // G gives "X 7/G".
            primka.oznakaDostavnice = primka.naziv.Replace(Konstante.SINKRONIZIRANO, string.Empty)
                            + " " + primka.broj.ToString() + "/" + primka.godina;
            primka.godina = DateTime.Now.Year;
            primka.naziv = Konstante.primkaVrstaMedjuskladisnica;
            // Taken after naziv is set to the međuskladišnica type, so the number continues that
            // type's series in the current year and not the source type's series.
            primka.broj = (int)vratiSljedeciRedniBrojPrimkeUTekucojGodini(DateTime.Now.Year, primka.naziv);
            // The source receipt date is kept as the delivery note date before datumPrijema is
            // replaced with now.
            primka.datumDostavnice = primka.datumPrijema;
            primka.datumPrijema = DateTime.Now;
            // Only totals, costs and quantities change sign; unit prices, margin and VAT rate keep
            // theirs. A line of 10 pieces at 2.50 becomes -10 pieces at 2.50 with a total of -25.
            primka.nabavnaUkupno = -1.0 * primka.nabavnaUkupno;
            primka.nabavnaPDV = -1.0 * primka.nabavnaPDV;
            primka.prodajnaukupno = -1.0 * primka.prodajnaukupno;
            primka.prodajnaPDV = -1.0 * primka.prodajnaPDV;
            primka.zarada = -1.0 * primka.zarada;
            primka.sveukupno = -1.0 * primka.sveukupno;
            primka.transport = -1.0 * primka.transport;
            primka.zavisniOstalo = -1.0 * primka.zavisniOstalo;
            primka.spedicija = -1.0 * primka.spedicija;
            primka.carina = -1.0 * primka.carina;
            primka.ostaloPovNak = -1.0 * primka.ostaloPovNak;
            foreach (PrimkaStavka ps in primka.stavke)
            {
                ps.id = Guid.NewGuid().ToString();
                ps.idKalkulacije = primka.idKalkulacije;
                ps.kolicina = -1.0 * ps.kolicina;
                ps.nabavnaUkupnoBezRabata = -1.0 * ps.nabavnaUkupnoBezRabata;
                ps.nabavnaUkupnoBezZavisnih = -1.0 * ps.nabavnaUkupnoBezZavisnih;
                ps.zavisniTroskovi = -1.0 * ps.zavisniTroskovi;
                ps.nabavnaUkupno = -1.0 * ps.nabavnaUkupno;
                ps.brutoProdajnaUkupno = -1.0 * ps.brutoProdajnaUkupno;
                ps.PDV = -1.0 * ps.PDV;
                ps.maloProdajnaukupno = -1.0 * ps.maloProdajnaukupno;
            }
            return unosPrimke(primka, "");
        }

        /// <summary>
        /// metoda koja vraća primku sa stavkama, materijalima i kategorijama
        /// </summary>
        /// <param name="idKalkulacije">id primke</param>
        public Primka vratiPrimkuMedjuSkladisnicu(long idKalkulacije)
        {
            DataTable primka = vratiPrimku(idKalkulacije);
            Primka p = new Primka();
            // For an unknown id, the Primka keeps defaults and stavke is never created.
            if (primka.Rows.Count > 0)
            {
                DataRow dr = primka.Rows[0];
                p.broj = Convert.ToInt32(dr["BROJ"].ToString());
                p.datumDostavnice = Convert.ToDateTime(dr["DATUM_DOSTAVNICE"].ToString());
                p.datumPrijema = Convert.ToDateTime(dr["DATUM_PRIJEMA"].ToString());
                p.godina = Convert.ToInt32(dr["GODINA"].ToString());
                p.idKalkulacije = idKalkulacije;
                // TryParse sets the out value to 0 on failure, so empty warehouse, supplier or
                // staff fields come back as 0, not int.MinValue. Written back, a 0 stays 0 rather
                // than NULL.
                int.TryParse(dr["SA_SKLADISTA"].ToString(), out p.izSkladista);
                int.TryParse(dr["U_SKLADISTE"].ToString(), out p.uSkladiste);
                p.naziv = dr["NAZIV"].ToString();
                p.oznakaDostavnice = dr["DOSTAVNICA_BROJ"].ToString();
                int.TryParse(dr["DOBAVLJAČ"].ToString(), out p.dobavljac);
                double.TryParse(dr["TRANSPORT"].ToString(), out p.transport);
                double.TryParse(dr["SPEDICIJA"].ToString(), out p.spedicija);
                double.TryParse(dr["CARINA"].ToString(), out p.carina);
                double.TryParse(dr["OSTALO"].ToString(), out p.ostaloPovNak);
                double.TryParse(dr["ZAVISNI_OSTALO"].ToString(), out p.zavisniOstalo);
                double.TryParse(dr["TECAJ"].ToString(), out p.tecaj);
                p.tecajValuta = dr["VALUTA_TECAJA"].ToString();
                int.TryParse(dr["ODOBRIO"].ToString(), out p.odobrioId);
                int.TryParse(dr["KALKULIRAO"].ToString(), out p.kalkuliraoId);
                int.TryParse(dr["PRIMIO"].ToString(), out p.primioId);
                p.nabavnaUkupno = Convert.ToDouble(dr["UKUPNO_NABAVNA"].ToString());
                p.nabavnaPDV = Convert.ToDouble(dr["PDV_NABAVNA"].ToString());
                p.prodajnaukupno = Convert.ToDouble(dr["UKUPNO_PRODAJNA"].ToString());
                p.prodajnaPDV = Convert.ToDouble(dr["PDV_PRODAJNA"].ToString());
                p.sveukupno = Convert.ToDouble(dr["SVEUKUPNO"].ToString());
                double.TryParse(dr["ZARADA"].ToString(), out p.zarada);
                // bool.TryParse accepts only "True" or "False" text; anything else gives false.
                bool.TryParse(dr["NABAVNI_PDV_0"].ToString(), out p.nabavniPDV_0);

                p.stavke = new List<PrimkaStavka>();
                p.materijali = new List<Materijal>();
                p.kategorijaMaterijala = new List<KategorijaMaterijala>();
                DataTable detalji = this.vratiDetaljePrimke(idKalkulacije, Konstante.connString);
                DataRow drr;
                MaterijaliManager mm = new MaterijaliManager();
                KategorijaMaterijalaManager kmm = new KategorijaMaterijalaManager();
                for (int i = 0; i < detalji.Rows.Count; i++)
                {
                    drr = detalji.Rows[i];
                    PrimkaStavka ps = new PrimkaStavka();
                    ps.idKalkulacije = Convert.ToInt64(drr["ID_KALKULACIJE"].ToString());
                    ps.materijalId = drr["ID_MATERIJALA"].ToString();
                    ps.kolicina = Convert.ToDouble(drr["KOLICINA"]);
                    ps.nabavnaJedinicnoBezRabata = Convert.ToDouble(drr["NABAVNA_JED_BEZ_RABATA"]);
                    ps.nabavnaUkupnoBezRabata = Convert.ToDouble(drr["NABAVNA_UK_BEZ_RABATA"]);
                    ps.rabat = Convert.ToDouble(drr["RABAT"]);
                    ps.nabavnaJedinicnoBezZavisnih = Convert.ToDouble(drr["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"]);
                    ps.nabavnaUkupnoBezZavisnih = Convert.ToDouble(drr["NABAVNA_UKUPNO_BEZ_ZAVISNIH"]);
                    ps.zavisniTroskovi = Convert.ToDouble(drr["ZAVISNI_TROSKOVI"]);
                    ps.nabavnaJedinicno = Convert.ToDouble(drr["NABAVNA_JEDINICNO"]);
                    ps.nabavnaUkupno = Convert.ToDouble(drr["NABAVNA_UKUPNO"]);
                    ps.marza = Convert.ToDouble(drr["MARZA"]);
                    ps.brutoProdajnaJedinicno = Convert.ToDouble(drr["BP_JEDINICNO"]);
                    ps.brutoProdajnaUkupno = Convert.ToDouble(drr["BP_UKUPNO"]);
                    ps.PDV = Convert.ToDouble(drr["PDV"]);
                    ps.maloProdajnajedinicno = Convert.ToDouble(drr["PRODAJNA_JEDINICNO"]);
                    ps.maloProdajnaukupno = Convert.ToDouble(drr["PRODAJNA_UKUPNO"]);
                    ps.stopaPDV = Convert.ToDouble(drr["STOPA_PDVA"]);
                    ps.jedMjere = drr["JEDINICNA_MJERA"].ToString();
                    ps.redniBroj = Convert.ToInt32(drr["REDNI_BROJ"]);
                    ps.id = drr["ID"].ToString();

                    // One material lookup per line. materijali holds one entry per line in the
                    // same order as stavke, repeats included.
                    Materijal m = mm.vratiMaterijalKaoObjekt(ps.materijalId, false);
                    ps.materijalNaziv = m.MaterijalOpis;
                    p.stavke.Add(ps);
                    p.materijali.Add(m);
                    bool dodan = false;
                    // A category is added only once per KategorijaID, however many lines share it.
                    foreach (KategorijaMaterijala km in p.kategorijaMaterijala)
                    {
                        if (km.KategorijaId == m.KategorijaID)
                        {
                            dodan = true;
                        }
                    }
                    if (!dodan)
                    {
                        p.kategorijaMaterijala.Add(kmm.vratiKategorijuMaterijalaKaoObjekt(m.KategorijaID));
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// metoda koja vraca ulaz izlaz artikala na datum
        /// </summary>
        /// <param name="datum">zadani datum datum</param>
        /// <returns>datatable koji sadrži podatke o ukupnom ulazu u skladiste</returns>
        public DataTable vratiUlazIzlazNaDatum(DateTime datum)
        {
            // Returns header rows for the whole calendar day of datum, with no lines.
            string commandString = "SELECT ID_KALKULACIJE, GODINA, BROJ, NAZIV, DOBAVLJAČ, " +
                                    "DOSTAVNICA_BROJ, DATUM_DOSTAVNICE, DATUM_PRIJEMA, TRANSPORT, SPEDICIJA," +
                                    "CARINA, OSTALO, UKUPNO_NABAVNA, PDV_NABAVNA, UKUPNO_PRODAJNA," +
                                    "PDV_PRODAJNA, ZARADA, SVEUKUPNO, PRIMIO, KALKULIRAO, ODOBRIO, " +
                                    " TECAJ,ZAVISNI_OSTALO,VALUTA_TECAJA,U_SKLADISTE," +
                                    "SA_SKLADISTA,SYNC_WITH_SERVER" +
                                    " FROM PRIMKA_KALKULACIJA " +
                                    " WHERE DATUM_PRIJEMA BETWEEN " +
                                    Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " AND " +
                                    Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);
            return DataManager.ExecuteQuery(Konstante.connString, commandString, "PRIMKA_KALKULACIJA");
        }
    }
}
