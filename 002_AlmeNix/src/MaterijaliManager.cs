/*
 * Reads items from the items table into Materijal objects and adds the sales price, or the
 * purchase price, through CjenikMaterijalaManager. Inserts new items and answers single-column
 * lookups by item id. Also provides helpers used elsewhere: upitPoId, the IN-list builder, and the
 * null-tolerant converters broj, decimalni and logicki, which IzvjestajiManager also uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// Čitanje materijala (artikala) iz tablice MATERIJALI kao objekata Materijal, s prodajnom
    /// cijenom iz CJENIK_MATERIJALA_AKTUALNI i nabavnom iz cjenika nabavnih cijena.
    /// </summary>
    public partial class MaterijaliManager
    {
        /// <summary>
        /// The table name is shared by both parts of this partial class and is also passed as the
        /// DataTable name.
        /// </summary>
        private const string tableName = "MATERIJALI";

        /// <summary>
        /// Id-jevi materijala (stupac 0), poredani po id-ju. Neprazan uvjet traži dio id-ja ili
        /// naziva; samoZaIdMaterijalaCommaSep (npr. "'A','B'") ograničava na navedene materijale.
        /// </summary>
        public DataTable VratiIdJeveMaterijala(string uvjet = "", string samoZaIdMaterijalaCommaSep = null)
        {
            List<SqlParameter> parametri = new List<SqlParameter>();
            string query = "SELECT MaterijalID FROM " + tableName + " WHERE 1 = 1";
            // A null or empty uvjet adds no filter. Otherwise the text may appear anywhere in the
            // id or the name.
            if (!string.IsNullOrEmpty(uvjet))
            {
                query += " AND (MaterijalID LIKE @UVJET OR Materijal LIKE @UVJET)";
                parametri.Add(new SqlParameter("@UVJET", "%" + uvjet + "%"));
            }
            // The parameters added here are @ID0, @ID1 and so on, which do not clash with @UVJET.
            // With no list the query stays unchanged.
            query += uvjetSamoZaIdjeve("MaterijalID", samoZaIdMaterijalaCommaSep, parametri);
            return DataManager.ExecuteQueryParam(Konstante.connString, query + " ORDER BY MaterijalID", tableName, parametri);
        }

        /// <summary>
        /// Id-jevi materijala označenih kao sastavljeni artikli (imaju sastavnice prodajnog artikla).
        /// </summary>
        public List<string> vratiIdoveSastavljenihArtikala(string samoZaIdMaterijalaCommaSep = null)
        {
            List<SqlParameter> parametri = new List<SqlParameter>();
            string query = "SELECT MaterijalID FROM " + tableName + " WHERE SASTAVLJENI_ARTIKAL = 1"
                + uvjetSamoZaIdjeve("MaterijalID", samoZaIdMaterijalaCommaSep, parametri);
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, query, tableName, parametri);
            // Returns column 0 as strings. The query has no ORDER BY.
            return dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        /// <summary>
        /// Materijal s trenutnom prodajnom cijenom, ili null kad ga nema. Sa saSidrenimCijenama
        /// (za etikete) puni i cijenu na sidreni datum i najnižu cijenu u zadnjih 30 dana, s PDV-om.
        /// </summary>
        public Materijal vratiMaterijalKaoObjekt(string materijalId, bool saSidrenimCijenama = false)
        {
            // With standard SQL null comparison, a null id matches no row, so the method returns
            // null.
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@ID", (object)materijalId ?? DBNull.Value) };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT * FROM " + tableName + " WHERE MaterijalID = @ID", tableName, parametri);
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            Materijal m = new Materijal();
            m.MaterijalID = dr["MaterijalID"].ToString();
            m.SifraMaterijala = m.MaterijalID;
            m.MaterijalOpis = dr["Materijal"].ToString();
            m.JedinicaMjere = dr["JedinicaMjere"].ToString();
            // Missing numeric ids default to -1, and the KEUB id is then narrowed to int.
            m.KategorijaID = broj(dr["KategorijaID"], -1);
            m.StupanjPDV = decimalni(dr["StupanjPDV"]);
            m.NaknadaZaAmbalazu = logicki(dr["PovratnaNaknada"]);
            m.IntrastatSifra = dr["INTRASTAT_SIFRA"].ToString();
            m.Masa = decimalni(dr["MASA"]);
            m.ZemljaPodrijetlaISO2 = dr["ZEMLJA_PODRIJETLA"].ToString();
            m.OriginalnaKolicinaUjediniciMjere = decimalni(dr["ORIGINALNA_TEZINA_U_JED_MJERE"]);
            m.OriginalnaKolicinaJedinicaMjere = dr["ORIGINALNA_TEZINA_JED_MJERE"].ToString();
            m.KeubPotrosnjaId = (int)broj(dr["KEUB_POTROSNJA_ID"], -1);
            m.PoreznaGrupaID = broj(dr["POREZNA_GRUPA_ID"], -1);
            m.PoreznaGrupaObject = new PoreznaGrupaManager().vratiPoreznuGrupu(m.PoreznaGrupaID);
            m.sastavljeniArtikal = logicki(dr["SASTAVLJENI_ARTIKAL"]);
            m.SidrenaCijenaObavezna = logicki(dr["SIDRENA_CIJENA"]);
            m.KpdSifra = dr["KPD_SIFRA"].ToString();

            CjenikMaterijalaManager cjenik = new CjenikMaterijalaManager();
            m.Cijena = cjenik.vratiCijenuBezPdva(m.MaterijalID);
            // For example, a price of 10 at a rate of 25 gives 12.5.
            m.CijenaSPDV = saPdvom(m.Cijena, m.StupanjPDV);
            if (saSidrenimCijenama)
            {
                string zadnjiDatumSidrenja;
                // The out string receives the last anchoring date. The price it returns is
                // converted with VAT just like the others.
                m.CijenaNaSidreniDatum = saPdvom(cjenik.vratiCijenuNa02_05_2025BezPdva(m.MaterijalID, out zadnjiDatumSidrenja), m.StupanjPDV);
                m.ZadnjiDatumSidrenja = zadnjiDatumSidrenja;
                m.CijenaNajniza30dana = saPdvom(cjenik.vratiCijenuMinUzadnjih30dana(m.MaterijalID), m.StupanjPDV);
            }
            return m;
        }

        /// <summary>
        /// Materijal (ili null) s nabavnom cijenom: trenutnom iz CJENIK_MATERIJALA_NABAVNE_CIJENE,
        /// ili s nabavnaNaDatum onom izračunatom na datum (CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM,
        /// npr. na kraj prošle godine za prijenos početnog stanja).
        /// </summary>
        public Materijal vratiMaterijalKaoObjektSTrenutnomNabavnomCijenom(string materijalId, bool nabavnaNaDatum)
        {
            // The item is read without anchored prices. A missing item returns null before any
            // purchase price is looked up.
            Materijal m = vratiMaterijalKaoObjekt(materijalId, false);
            if (m == null)
                return null;
            CjenikMaterijalaManager cjenik = new CjenikMaterijalaManager();
            // nabavnaNaDatum chooses the price computed for a date over the current purchase
            // price.
            m.NabavnaCijena = nabavnaNaDatum ? cjenik.vratiNabavnuCijenuNaDatum(m.MaterijalID) : cjenik.vratiTrenutnuNabavnuCijenu(m.MaterijalID);
            m.NabavnaCijenaSPDV = saPdvom(m.NabavnaCijena, m.StupanjPDV);
            return m;
        }

        /// <summary>
        /// Naziv materijala; prazan kad materijala nema.
        /// </summary>
        public string vratiOpisMaterijal(string materijalId)
        {
            DataTable dt = upitPoId("SELECT Materijal FROM " + tableName + " WHERE MaterijalID = @ID", materijalId);
            return dt.Rows.Count == 0 ? string.Empty : dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Stopa PDV-a materijala u postocima (25 = 25 %); 0 kad materijala nema.
        /// </summary>
        public double vratiStopuPDV_a(string materijalId)
        {
            DataTable dt = upitPoId("SELECT StupanjPDV FROM " + tableName + " WHERE MaterijalID = @ID", materijalId);
            // A missing item and a 0 % rate both return 0.
            return dt.Rows.Count == 0 ? 0 : decimalni(dt.Rows[0][0]);
        }

        public bool materijalJeVecUBazi(string materijalId)
        {
            DataTable dt = upitPoId("SELECT COUNT(*) FROM " + tableName + " WHERE MaterijalID = @ID", materijalId);
            // COUNT(*) always returns one row, so the check depends on the count alone.
            return dt.Rows.Count > 0 && Convert.ToInt64(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Plaća li se na materijal povratna naknada za ambalažu.
        /// </summary>
        public bool provjeriNaknadu(string materijalId)
        {
            DataTable dt = upitPoId("SELECT PovratnaNaknada FROM " + tableName + " WHERE MaterijalID = @ID", materijalId);
            // A NULL column counts as false through logicki.
            return dt.Rows.Count > 0 && logicki(dt.Rows[0][0]);
        }

        /// <summary>
        /// Upisuje novi materijal (bez cijena; njih upisuju cjenici).
        /// </summary>
        public bool unosMaterijala(Materijal m)
        {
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
            // SYNC_WITH_SERVER is written as the literal 0. Price columns are not part of this
            // insert.
            return DataManager.ExecuteNonQueryParam(Konstante.connString,
                "INSERT INTO " + tableName + " (MaterijalID, Materijal, JedinicaMjere, KategorijaID, StupanjPDV, PovratnaNaknada, SYNC_WITH_SERVER, INTRASTAT_SIFRA, MASA, " +
                "ZEMLJA_PODRIJETLA, ORIGINALNA_TEZINA_U_JED_MJERE, ORIGINALNA_TEZINA_JED_MJERE, KEUB_POTROSNJA_ID, POREZNA_GRUPA_ID, SASTAVLJENI_ARTIKAL, SIDRENA_CIJENA, KPD_SIFRA) " +
                "VALUES (@ID, @NAZIV, @JM, @KATEGORIJA, @PDV, @NAKNADA, 0, @INTRASTAT, @MASA, @ZEMLJA, @ORIG_KOL, @ORIG_JM, @KEUB, @POREZNA_GRUPA, @SASTAVLJENI, @SIDRENA, @KPD)",
                tableName, parametri);
        }

        private static DataTable upitPoId(string query, string materijalId)
        {
            // A null id is sent as DBNull, because a parameter with a null Value counts as not
            // supplied.
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@ID", (object)materijalId ?? DBNull.Value) };
            return DataManager.ExecuteQueryParam(Konstante.connString, query, tableName, parametri);
        }

        /// <summary>
        /// Id-jevi iz popisa za IN uvjet, kakav se predaje kao samoZaIdMaterijalaCommaSep:
        /// "'A','O''K'" ili "A, B" daje A i O'K odnosno A i B.
        /// </summary>
        internal static List<string> razdvojiPopisIdjeva(string popis)
        {
            List<string> idjevi = new List<string>();
            // Null, empty or blank input gives an empty list, and uvjetSamoZaIdjeve then adds no
            // filter.
            if (string.IsNullOrWhiteSpace(popis))
                return idjevi;
            // Outer parentheses are removed, so "('A','B')" is read the same as "'A','B'".
            foreach (string dio in popis.Trim().TrimStart('(').TrimEnd(')').Split(','))
            {
                string id = dio.Trim();
                // Only a piece quoted at both ends loses its quotes, and doubled quotes are
                // undone: 'O''K' becomes O'K. A lone ' has length 1 and is kept as it is.
                if (id.Length >= 2 && id.StartsWith("'") && id.EndsWith("'"))
                    id = id.Substring(1, id.Length - 2).Replace("''", "'");
                // Empty pieces, e.g. from "A,,B", are dropped.
                if (id.Length > 0)
                    idjevi.Add(id);
            }
            return idjevi;
        }

        /// <summary>
        /// " AND stupac IN (@ID0, @ID1 ...)" s parametrima, ili prazno kad popisa nema.
        /// </summary>
        internal static string uvjetSamoZaIdjeve(string stupac, string samoZaIdMaterijalaCommaSep, List<SqlParameter> parametri)
        {
            List<string> idjevi = razdvojiPopisIdjeva(samoZaIdMaterijalaCommaSep);
            if (idjevi.Count == 0)
                return string.Empty;
            List<string> imena = new List<string>();
            for (int i = 0; i < idjevi.Count; i++)
            {
                // For example, "'A','B'" gives " AND MaterijalID IN (@ID0, @ID1)" with @ID0 = A
                // and @ID1 = B. The caller's other parameters must not use these names.
                imena.Add("@ID" + i);
                parametri.Add(new SqlParameter("@ID" + i, idjevi[i]));
            }
            return " AND " + stupac + " IN (" + string.Join(", ", imena) + ")";
        }

        internal static double saPdvom(double cijena, double stopaPdv)
        {
            // stopaPdv is a percentage: 10 at 25 gives 10 + 2.5 = 12.5.
            return cijena + cijena * stopaPdv / 100;
        }

        internal static double decimalni(object vrijednost)
        {
            return vrijednost == null || vrijednost == DBNull.Value ? 0 : Convert.ToDouble(vrijednost);
        }

        internal static long broj(object vrijednost, long zadano)
        {
            // Null and DBNull give the caller's zadano, e.g. -1 for a missing id.
            return vrijednost == null || vrijednost == DBNull.Value ? zadano : Convert.ToInt64(vrijednost);
        }

        internal static bool logicki(object vrijednost)
        {
            // Null and DBNull give false. Convert.ToBoolean treats any nonzero number as true.
            return vrijednost != null && vrijednost != DBNull.Value && Convert.ToBoolean(vrijednost);
        }
    }
}
