/*
 * Reads tax groups into PoreznaGrupa objects, either the whole table in ID order or one group by
 * id. Both queries select the columns in stupci, which the list part of the class also uses. Each
 * row goes through napraviPoreznuGrupu, which turns NULL rates and flags into zero and false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Čitanje poreznih grupa iz tablice POREZNE_GRUPE.
    /// </summary>
    public partial class PoreznaGrupaManager
    {
        private const string tableName = "POREZNE_GRUPE";
        private const string stupci = "ID, IME, PDV, PNP, TRGOVACKA_ROBA, NEOPOREZIVO, NAPOMENA_NA_RACUNU";

        public PoreznaGrupa[] vratiPorezneGrupe()
        {
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT " + stupci + " FROM " + tableName + " ORDER BY ID", tableName);
            PoreznaGrupa[] grupe = new PoreznaGrupa[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
                grupe[i] = napraviPoreznuGrupu(dt.Rows[i]);
            return grupe;
        }

        /// <summary>
        /// Null kad grupa s tim id-jem ne postoji (npr. -1, "bez grupe").
        /// </summary>
        public PoreznaGrupa vratiPoreznuGrupu(long id)
        {
            // A negative id returns null at once, without a query, and an id that is not found
            // also gives null.
            if (id < 0)
                return null;
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@ID", id) };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT " + stupci + " FROM " + tableName + " WHERE ID = @ID", tableName, parametri);
            return dt.Rows.Count == 0 ? null : napraviPoreznuGrupu(dt.Rows[0]);
        }

        private static PoreznaGrupa napraviPoreznuGrupu(DataRow dr)
        {
            PoreznaGrupa pg = new PoreznaGrupa();
            pg.Id = Convert.ToInt64(dr["ID"]);
            // ToString turns a NULL name or note into an empty string.
            pg.Naziv = dr["IME"].ToString();
            // A NULL rate reads as 0, so such a group counts as exempt from VAT (OslobodjenoPDV)
            // unless NEOPOREZIVO is set.
            pg.Pdv = dr["PDV"] == DBNull.Value ? 0 : Convert.ToDouble(dr["PDV"]);
            pg.Pnp = dr["PNP"] == DBNull.Value ? 0 : Convert.ToDouble(dr["PNP"]);
            pg.TrgovackaRoba = dr["TRGOVACKA_ROBA"] != DBNull.Value && Convert.ToBoolean(dr["TRGOVACKA_ROBA"]);
            pg.Neoporezivo = dr["NEOPOREZIVO"] != DBNull.Value && Convert.ToBoolean(dr["NEOPOREZIVO"]);
            pg.NapomenaNaRacunu = dr["NAPOMENA_NA_RACUNU"].ToString();
            return pg;
        }
    }
}
