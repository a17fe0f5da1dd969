/*
 * Searches, updates and deletes items in the items table and reports whether an item is used on a
 * receipt, a goods receipt or an offer. Every statement is parameterized and runs through
 * DataManager. Callers can use the usage checks before calling izbrisiMaterijal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// The items list of FormMaterijali: searching, changing and deleting items.
    /// </summary>
    public partial class MaterijaliManager
    {
        /// <summary>
        /// Items whose code or name holds trazi (all for an empty one), of one category (kategorijaId &lt; 0: all),
        /// with the category's name, the current sales price without and with VAT (CIJENA, CIJENA_S_PDV) and the
        /// stock in the default warehouse (BROJ_KOMADA).
        /// </summary>
        public DataTable vratiMaterijalePretrazivanje(string trazi, long kategorijaId)
        {
            // Stock is joined only for PodaciOTvrtci.DEFAULT_SKLADISTE, so BROJ_KOMADA is NULL for
            // an item with no stock row in that warehouse.
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@SKLADISTE", PodaciOTvrtci.DEFAULT_SKLADISTE) };
            // WHERE 1 = 1 lets each optional filter be appended with AND. CIJENA and CIJENA_S_PDV
            // are NULL when the item has no current price row.
            string query = "SELECT M.MaterijalID, M.Materijal, M.JedinicaMjere, M.KategorijaID, K.Kategorija, M.StupanjPDV, C.CIJENA, " +
                "C.CIJENA * (1 + M.StupanjPDV / 100) AS CIJENA_S_PDV, S.BROJ_KOMADA FROM " + tableName + " M " +
                "LEFT JOIN KATEGORIJA_MATERIJALA K ON K.KategorijaID = M.KategorijaID " +
                "LEFT JOIN CJENIK_MATERIJALA_AKTUALNI C ON C.MATERIJAL_ID = M.MaterijalID " +
                "LEFT JOIN STANJE_SKLADISTA S ON S.SIFRA = M.MaterijalID AND S.SKLADISTE = @SKLADISTE WHERE 1 = 1";
            if (!string.IsNullOrEmpty(trazi))
            {
                // Only the surrounding % are added, so % or _ typed in trazi still act as LIKE
                // wildcards.
                query += " AND (M.MaterijalID LIKE @TRAZI OR M.Materijal LIKE @TRAZI)";
                parametri.Add(new SqlParameter("@TRAZI", "%" + trazi + "%"));
            }
            // Any negative id means all categories. A category id of 0 still filters.
            if (kategorijaId >= 0)
            {
                query += " AND M.KategorijaID = @KATEGORIJA";
                parametri.Add(new SqlParameter("@KATEGORIJA", kategorijaId));
            }
            return DataManager.ExecuteQueryParam(Konstante.connString, query + " ORDER BY M.Materijal", tableName, parametri);
        }

        /// <summary>
        /// Writes the item's own data (not its code, not its prices: those go through CjenikMaterijalaManager).
        /// </summary>
        public bool izmjenaMaterijala(Materijal m)
        {
            // Null texts are sent as empty strings, so these columns end up empty rather than
            // NULL.
            List<SqlParameter> parametri = new List<SqlParameter>
            {
                new SqlParameter("@ID", m.MaterijalID),
                new SqlParameter("@NAZIV", (object)m.MaterijalOpis ?? ""),
                new SqlParameter("@JM", (object)m.JedinicaMjere ?? ""),
                new SqlParameter("@KATEGORIJA", m.KategorijaID),
                new SqlParameter("@PDV", m.StupanjPDV),
                new SqlParameter("@NAKNADA", m.NaknadaZaAmbalazu),
                new SqlParameter("@INTRASTAT", (object)m.IntrastatSifra ?? ""),
                new SqlParameter("@MASA", m.Masa),
                new SqlParameter("@ZEMLJA", (object)m.ZemljaPodrijetlaISO2 ?? ""),
                new SqlParameter("@ORIG_KOL", m.OriginalnaKolicinaUjediniciMjere),
                new SqlParameter("@ORIG_JM", (object)m.OriginalnaKolicinaJedinicaMjere ?? ""),
                new SqlParameter("@KEUB", m.KeubPotrosnjaId),
                new SqlParameter("@POREZNA_GRUPA", m.PoreznaGrupaID),
                new SqlParameter("@SASTAVLJENI", m.sastavljeniArtikal),
                new SqlParameter("@SIDRENA", m.SidrenaCijenaObavezna),
                new SqlParameter("@KPD", (object)m.KpdSifra ?? "")
            };
            // MaterijalID appears only in WHERE, so the item's code never changes here.
            return DataManager.ExecuteNonQueryParam(Konstante.connString,
                "UPDATE " + tableName + " SET Materijal = @NAZIV, JedinicaMjere = @JM, KategorijaID = @KATEGORIJA, StupanjPDV = @PDV, PovratnaNaknada = @NAKNADA, " +
                "INTRASTAT_SIFRA = @INTRASTAT, MASA = @MASA, ZEMLJA_PODRIJETLA = @ZEMLJA, ORIGINALNA_TEZINA_U_JED_MJERE = @ORIG_KOL, ORIGINALNA_TEZINA_JED_MJERE = @ORIG_JM, " +
                "KEUB_POTROSNJA_ID = @KEUB, POREZNA_GRUPA_ID = @POREZNA_GRUPA, SASTAVLJENI_ARTIKAL = @SASTAVLJENI, SIDRENA_CIJENA = @SIDRENA, KPD_SIFRA = @KPD " +
                "WHERE MaterijalID = @ID",
                tableName, parametri);
        }

        public bool materijalJeNaRacunu(string materijalId)
        {
            // Any count other than 0 means the item appears on at least one receipt line.
            return upitPoId("SELECT COUNT(*) FROM RACUN_POSTAVKA_MATERIJALI WHERE MATERIJALI_ID = @ID", materijalId).Rows[0][0].ToString() != "0";
        }

        /// <summary>On a goods receipt or an offer.</summary>
        public bool materijalJeNaDokumentu(string materijalId)
        {
            // The || short-circuits, so the offers table is queried only when no goods receipt
            // line uses the item.
            return upitPoId("SELECT COUNT(*) FROM PRIMKA_KALKULACIJE_DETALJI WHERE ID_MATERIJALA = @ID", materijalId).Rows[0][0].ToString() != "0"
                || upitPoId("SELECT COUNT(*) FROM PONUDA_POSTAVKA_MATERIJALI WHERE MATERIJALI_ID = @ID", materijalId).Rows[0][0].ToString() != "0";
        }

        /// <summary>Deletes the item with its current price (the price history stays).</summary>
        public bool izbrisiMaterijal(string materijalId)
        {
            // The two deletes are separate statements. The && means the current price is deleted
            // only when the first delete reports success.
            return DataManager.ExecuteNonQueryParam(Konstante.connString, "DELETE FROM " + tableName + " WHERE MaterijalID = @ID", tableName,
                       new List<SqlParameter> { new SqlParameter("@ID", materijalId) })
                && DataManager.ExecuteNonQueryParam(Konstante.connString, "DELETE FROM CJENIK_MATERIJALA_AKTUALNI WHERE MATERIJAL_ID = @ID", tableName,
                       new List<SqlParameter> { new SqlParameter("@ID", materijalId) });
        }
    }
}
