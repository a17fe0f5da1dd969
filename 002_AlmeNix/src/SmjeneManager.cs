using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Smjene blagajne (tablica SMJENE): otvorena smjena je ona koja nije zaključena (ZAKLJUCENA = 0).
    /// </summary>
    public class SmjeneManager
    {
        private const string tableName = "SMJENE";

        /// <summary>
        /// Nakon prijave otvara smjenu ako nijedna nije otvorena; redni broj je sljedeći u danu
        /// početka. Vraća id otvorene smjene.
        /// </summary>
        public string otvaranjePrveSmjene(DateTime datum, string naziv)
        {
            DataTable otvorene = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT ID FROM " + tableName + " WHERE ZAKLJUCENA = 0 OR ZAKLJUCENA IS NULL ORDER BY DATUM_POCETAK DESC", tableName, new List<SqlParameter>());
            if (otvorene.Rows.Count > 0)
                return otvorene.Rows[0][0].ToString();

            List<SqlParameter> parametri = new List<SqlParameter>
            {
                new SqlParameter("@OD", datum.Date),
                new SqlParameter("@DO", Konstante.vratiDatumKrajDana(datum))
            };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT MAX(REDNI_BROJ) FROM " + tableName + " WHERE DATUM_POCETAK >= @OD AND DATUM_POCETAK <= @DO", tableName, parametri);
            long redniBroj = (dt.Rows.Count == 0 ? 0 : MaterijaliManager.broj(dt.Rows[0][0], 0)) + 1;

            string id = Guid.NewGuid().ToString();
            parametri = new List<SqlParameter>
            {
                new SqlParameter("@ID", id),
                new SqlParameter("@POCETAK", datum),
                new SqlParameter("@REDNI_BROJ", redniBroj),
                new SqlParameter("@NAZIV", (object)naziv ?? DBNull.Value)
            };
            DataManager.ExecuteNonQueryParam(Konstante.connString,
                "INSERT INTO " + tableName + " (ID, DATUM_POCETAK, ZAKLJUCENA, REDNI_BROJ, NAZIV, ZAKLJUCIO_ZAP_ID, DODATNO) VALUES (@ID, @POCETAK, 0, @REDNI_BROJ, @NAZIV, -1, '')",
                tableName, parametri);
            return id;
        }
    }
}
