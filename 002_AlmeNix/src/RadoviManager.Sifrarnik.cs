using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// The services list of FormRadovi: searching, adding, changing and deleting services and their prices
    /// (CJENIK_RADOVA keeps every price with its date; the newest one counts).
    /// </summary>
    public partial class RadoviManager
    {
        /// <summary>Services whose description holds trazi or whose number is trazi, with category and current price.</summary>
        public DataTable vratiRadovePretrazivanje(string trazi)
        {
            List<SqlParameter> parametri = new List<SqlParameter>();
            // The current price is the newest by DATUM, with the higher ID winning on the same
            // date. A service without any price gets NULL. The LEFT JOIN keeps services that have
            // no category.
            string query = "SELECT R.RadoviID, R.Opis, R.JedinicaMjere, R.KategorijaID, K.Kategorija, R.StupanjPDV, " +
                "(SELECT TOP 1 C.CIJENA FROM CJENIK_RADOVA C WHERE C.RAD_ID = R.RadoviID ORDER BY C.DATUM DESC, C.ID DESC) AS CIJENA " +
                "FROM RADOVI R LEFT JOIN KATEGORIJA_RADOVA K ON K.KategorijaID = R.KategorijaID WHERE 1 = 1";
            if (!string.IsNullOrEmpty(trazi))
            {
                long broj;
                // A numeric search term also matches the service number exactly. For example, "12"
                // finds descriptions containing 12 as well as RadoviID 12. The number is put into
                // the SQL as the parsed long.
                query += " AND (R.Opis LIKE @TRAZI" + (long.TryParse(trazi, out broj) ? " OR R.RadoviID = " + broj : "") + ")";
                // The % signs make LIKE a substring match anywhere in the description.
                parametri.Add(new SqlParameter("@TRAZI", "%" + trazi + "%"));
            }
            // An empty or null search term returns all services.
            return DataManager.ExecuteQueryParam(Konstante.connString, query + " ORDER BY R.Opis", "RADOVI", parametri);
        }

        public long vratiSljedeciIdRada()
        {
            // A negative result is taken to mean an empty table, so the first ID is 1.
            long max = DataManager.SelectInt("SELECT MAX(RadoviID) FROM RADOVI");
            return max < 0 ? 1 : max + 1;
        }

        public bool radJeVecUBazi(long radId)
        {
            return DataManager.SelectInt("SELECT COUNT(*) FROM RADOVI WHERE RadoviID = " + radId) > 0;
        }

        /// <summary>On an invoice or an offer.</summary>
        public bool radJeNaDokumentu(long radId)
        {
            // The service counts as used if either invoice lines or offer lines refer to it.
            return DataManager.SelectInt("SELECT COUNT(*) FROM RACUN_POSTAVKA_RADOVI WHERE RADOVI_ID = " + radId) > 0
                || DataManager.SelectInt("SELECT COUNT(*) FROM PONUDA_POSTAVKA_RADOVI WHERE RADOVI_ID = " + radId) > 0;
        }

        public bool unosRada(Rad rad)
        {
            return DataManager.ExecuteNonQueryParam(Konstante.connString,
                "INSERT INTO RADOVI (RadoviID, Opis, KategorijaID, JedinicaMjere, StupanjPDV, POREZNA_GRUPA_ID, KPD_SIFRA) VALUES (@ID, @OPIS, @KATEGORIJA, @JM, @PDV, @POREZNA_GRUPA, @KPD)",
                "RADOVI", parametriRada(rad));
        }

        public bool izmjenaRada(Rad rad)
        {
            return DataManager.ExecuteNonQueryParam(Konstante.connString,
                "UPDATE RADOVI SET Opis = @OPIS, KategorijaID = @KATEGORIJA, JedinicaMjere = @JM, StupanjPDV = @PDV, POREZNA_GRUPA_ID = @POREZNA_GRUPA, KPD_SIFRA = @KPD WHERE RadoviID = @ID",
                "RADOVI", parametriRada(rad));
        }

        private static List<SqlParameter> parametriRada(Rad rad)
        {
            // Null texts are stored as empty strings, never as NULL.
            return new List<SqlParameter>
            {
                new SqlParameter("@ID", rad.RadID),
                new SqlParameter("@OPIS", (object)rad.Opis ?? ""),
                new SqlParameter("@KATEGORIJA", rad.KategorijaID),
                new SqlParameter("@JM", (object)rad.JedinicaMjere ?? ""),
                new SqlParameter("@PDV", rad.StupanjPDV),
                new SqlParameter("@POREZNA_GRUPA", rad.PoreznaGrupaID),
                new SqlParameter("@KPD", (object)rad.KpdSifra ?? "")
            };
        }

        /// <summary>A new price of the service from now on.</summary>
        public bool unosCijeneRada(long radId, double cijena)
        {
            // As with the service ID, a negative result is taken to mean an empty price list, so
            // the first price ID is 1.
            long max = DataManager.SelectInt("SELECT MAX(ID) FROM CJENIK_RADOVA");
            return DataManager.ExecuteNonQueryParam(Konstante.connString,
                "INSERT INTO CJENIK_RADOVA (ID, RAD_ID, DATUM, CIJENA) VALUES (@ID, @RAD, @DATUM, @CIJENA)", "CJENIK_RADOVA",
                new List<SqlParameter> { new SqlParameter("@ID", max < 0 ? 1 : max + 1), new SqlParameter("@RAD", radId),
                    new SqlParameter("@DATUM", DateTime.Now), new SqlParameter("@CIJENA", cijena) });
        }

        /// <summary>Deletes the service with its prices.</summary>
        public bool izbrisiRad(long radId)
        {
            // Both deletes go in one call. A result of 0 also counts as success, so deleting a
            // service that does not exist returns true.
            return DataManager.ExecuteNonQuery(Konstante.connString,
                new[] { "DELETE FROM RADOVI WHERE RadoviID = " + radId, "DELETE FROM CJENIK_RADOVA WHERE RAD_ID = " + radId }, true) >= 0;
        }
    }
}
