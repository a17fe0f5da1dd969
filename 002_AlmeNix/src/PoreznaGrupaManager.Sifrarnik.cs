/*
 * Keeps the tax group rows behind the tax group list: the grid table, checks for whether a group
 * exists or is in use, and insert, update and delete. It shares tableName and stupci with the
 * reading part of the class. Insert and update both build their parameters through parametri.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// The tax groups list of FormPorezneGrupe: listing, adding, changing and deleting tax groups.
    /// </summary>
    public partial class PoreznaGrupaManager
    {
        /// <summary>
        /// Returns the raw rows, with the same column list and ID order that vratiPorezneGrupe
        /// turns into objects, so the grid and the object list agree.
        /// </summary>
        public DataTable vratiPorezneGrupeTablica()
        {
            return DataManager.ExecuteQuery(Konstante.connString, "SELECT " + stupci + " FROM " + tableName + " ORDER BY ID", tableName);
        }

        public bool poreznaGrupaJeVecUBazi(long id)
        {
            return DataManager.SelectInt("SELECT COUNT(*) FROM " + tableName + " WHERE ID = " + id) > 0;
        }

        /// <summary>An item or a service is in the group.</summary>
        public bool poreznaGrupaSeKoristi(long id)
        {
            // The RADOVI count runs only when no item uses the group, because || stops at the
            // first true.
            return DataManager.SelectInt("SELECT COUNT(*) FROM MATERIJALI WHERE POREZNA_GRUPA_ID = " + id) > 0
                || DataManager.SelectInt("SELECT COUNT(*) FROM RADOVI WHERE POREZNA_GRUPA_ID = " + id) > 0;
        }

        public bool unosPorezneGrupe(PoreznaGrupa pg)
        {
            return DataManager.ExecuteNonQueryParam(Konstante.connString,
                "INSERT INTO " + tableName + " (ID, IME, PDV, PNP, TRGOVACKA_ROBA, NEOPOREZIVO, NAPOMENA_NA_RACUNU) VALUES (@ID, @IME, @PDV, @PNP, @TRGOVACKA, @NEOPOREZIVO, @NAPOMENA)",
                tableName, parametri(pg));
        }

        /// <summary>stariId finds the row, so the group's number itself may change.</summary>
        public bool izmjenaPorezneGrupe(PoreznaGrupa pg, long stariId)
        {
            // With pg.Id 5 and stariId 3, the row with ID 3 becomes ID 5. parametri puts @STARI_ID
            // first in the list, ahead of the group's own values.
            return DataManager.ExecuteNonQueryParam(Konstante.connString,
                "UPDATE " + tableName + " SET ID = @ID, IME = @IME, PDV = @PDV, PNP = @PNP, TRGOVACKA_ROBA = @TRGOVACKA, NEOPOREZIVO = @NEOPOREZIVO, " +
                "NAPOMENA_NA_RACUNU = @NAPOMENA WHERE ID = @STARI_ID",
                tableName, parametri(pg, new SqlParameter("@STARI_ID", stariId)));
        }

        public bool izbrisiPoreznuGrupu(long id)
        {
            return DataManager.ExecuteNonQuery(Konstante.connString, "DELETE FROM " + tableName + " WHERE ID = " + id, true) >= 0;
        }

        private static List<SqlParameter> parametri(PoreznaGrupa pg, params SqlParameter[] dodatni)
        {
            // A null name or note is stored as an empty string, not NULL, so reading it back gives
            // the same empty text.
            List<SqlParameter> lista = new List<SqlParameter>(dodatni)
            {
                new SqlParameter("@ID", pg.Id),
                new SqlParameter("@IME", (object)pg.Naziv ?? ""),
                new SqlParameter("@PDV", pg.Pdv),
                new SqlParameter("@PNP", pg.Pnp),
                new SqlParameter("@TRGOVACKA", pg.TrgovackaRoba),
                new SqlParameter("@NEOPOREZIVO", pg.Neoporezivo),
                new SqlParameter("@NAPOMENA", (object)pg.NapomenaNaRacunu ?? "")
            };
            return lista;
        }
    }
}
