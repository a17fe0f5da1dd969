using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Usluge (radovi) iz tablice RADOVI, s cijenom iz cjenika radova CJENIK_RADOVA.
    /// </summary>
    public partial class RadoviManager
    {
        /// <summary>
        /// Usluga sa zadnjom cijenom iz cjenika (0 kad je nema), ili null kad usluge nema.
        /// </summary>
        public Rad vratiRadKaoObjekt(long radId)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@ID", radId) };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT * FROM RADOVI WHERE RadoviID = @ID", "RADOVI", parametri);
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            Rad rad = new Rad();
            rad.RadID = Convert.ToInt64(dr["RadoviID"]);
            rad.Opis = dr["Opis"].ToString();
            // A missing category or tax group becomes -1.
            rad.KategorijaID = MaterijaliManager.broj(dr["KategorijaID"], -1);
            rad.JedinicaMjere = dr["JedinicaMjere"].ToString();
            rad.StupanjPDV = MaterijaliManager.decimalni(dr["StupanjPDV"]);
            rad.PoreznaGrupaID = MaterijaliManager.broj(dr["POREZNA_GRUPA_ID"], -1);
            rad.PoreznaGrupaObject = new PoreznaGrupaManager().vratiPoreznuGrupu(rad.PoreznaGrupaID);
            rad.KpdSifra = dr["KPD_SIFRA"].ToString();

            // The second query gets its own parameter list rather than reusing the first one.
            parametri = new List<SqlParameter> { new SqlParameter("@ID", radId) };
            DataTable cijene = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT TOP 1 CIJENA FROM CJENIK_RADOVA WHERE RAD_ID = @ID ORDER BY DATUM DESC, ID DESC", "CJENIK_RADOVA", parametri);
            // A service with no price at all gets 0.
            rad.Cijena = cijene.Rows.Count == 0 ? 0 : MaterijaliManager.decimalni(cijene.Rows[0][0]);
            rad.CijenaSPDV = MaterijaliManager.saPdvom(rad.Cijena, rad.StupanjPDV);
            return rad;
        }
    }
}
