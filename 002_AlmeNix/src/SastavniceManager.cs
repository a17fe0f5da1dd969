using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// Sastavnice normativa (tablica SASTAVNICE): koliko kojeg materijala ide u jednu jedinicu normativa.
    /// </summary>
    public class SastavniceManager
    {
        /// <summary>
        /// Sastavnice normativa. S postavkom NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE samo one
        /// s najkasnijim datumom primjene do danas, inače sve.
        /// </summary>
        public Sastavnica[] vratiSastavniceKaoObjekte(long normativId)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@ID", normativId), new SqlParameter("@DANAS", DateTime.Now) };
            // With the setting on, only rows with the latest DATUM_PRIMJENE not after now are
            // used. Compositions dated in the future do not count yet. For example, with two past
            // dates and one future date, only the later past date's rows are returned. Rows with a
            // NULL date never match in that mode.
            string query = "SELECT S.NORMATIV_ID, S.ID_MATERIJALA, S.KOLICINA, S.DATUM_PRIMJENE FROM SASTAVNICE S WHERE S.NORMATIV_ID = @ID" +
                (PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE
                    ? " AND S.DATUM_PRIMJENE = (SELECT MAX(S2.DATUM_PRIMJENE) FROM SASTAVNICE S2 WHERE S2.NORMATIV_ID = S.NORMATIV_ID AND S2.DATUM_PRIMJENE <= @DANAS)"
                    : "") + " ORDER BY S.ID_MATERIJALA";
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, query, "SASTAVNICE", parametri);
            return dt.Rows.Cast<DataRow>().Select(dr => new Sastavnica
            {
                normativId = Convert.ToInt64(dr["NORMATIV_ID"]),
                materijalIdUSastavu = dr["ID_MATERIJALA"].ToString(),
                kolicina = MaterijaliManager.decimalni(dr["KOLICINA"]),
                datumPrimjene = dr["DATUM_PRIMJENE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["DATUM_PRIMJENE"])
            }).ToArray();
        }
    }
}
