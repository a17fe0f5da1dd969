using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    /// <summary>
    /// Normativi ugostiteljstva (tablica NORMATIVI) i utrošak materijala preko njihovih sastavnica
    /// (SASTAVNICE: NORMATIV_ID, ID_MATERIJALA, KOLICINA po jedinici normativa, DATUM_PRIMJENE).
    /// Trgovački normativ je normativ porezne grupe s oznakom TRGOVACKA_ROBA (preprodaja robe).
    /// </summary>
    public class NormativiManager
    {
        private const string tableName = "NORMATIVI";
        private const string uvjetTrgovackihNormativa =
            " ID IN (SELECT NORMATIV_ID FROM SASTAVNICE WHERE ID_MATERIJALA = @MAT)" +
            " AND POREZNA_GRUPA_ID IN (SELECT ID FROM POREZNE_GRUPE WHERE TRGOVACKA_ROBA = 1)";

        /// <summary>
        /// Normativ s poreznom grupom, ili null kad ga nema (ili nije aktivan, kad se traže samo aktivni).
        /// </summary>
        public Normativ vratiNormativ(long normativId, bool samoAktivni = false)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@ID", normativId) };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT ID, NAZIV, CIJENA, POREZNA_GRUPA_ID, KPD_SIFRA FROM " + tableName + " WHERE ID = @ID" + (samoAktivni ? " AND AKTIVNI = 1" : ""), tableName, parametri);
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            Normativ n = new Normativ();
            n.id = Convert.ToInt32(dr["ID"]);
            n.naziv = dr["NAZIV"].ToString();
            n.cijena = MaterijaliManager.decimalni(dr["CIJENA"]);
            n.poreznaGrupaId = MaterijaliManager.broj(dr["POREZNA_GRUPA_ID"], -1);
            n.poreznaGrupaObject = new PoreznaGrupaManager().vratiPoreznuGrupu(n.poreznaGrupaId);
            n.KpdSifra = dr["KPD_SIFRA"].ToString();
            return n;
        }

        /// <summary>
        /// Naziv porezne grupe normativa (po njemu se stavke narudžbe dijele po printerima); prazan
        /// kad normativ nema grupu.
        /// </summary>
        public string vratiOznakuPorezneGrupe(long normativId)
        {
            List<SqlParameter> parametri = new List<SqlParameter> { new SqlParameter("@ID", normativId) };
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT PG.IME FROM NORMATIVI N INNER JOIN POREZNE_GRUPE PG ON N.POREZNA_GRUPA_ID = PG.ID WHERE N.ID = @ID", tableName, parametri);
            return dt.Rows.Count == 0 ? string.Empty : dt.Rows[0][0].ToString();
        }

        public bool provjeriDaLiJeMaterijalPodTrgovackimNormativom(string materijalId)
        {
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT COUNT(*) FROM " + tableName + " WHERE" + uvjetTrgovackihNormativa, tableName, parametarMaterijala(materijalId));
            return dt.Rows.Count > 0 && Convert.ToInt64(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Prodajna cijena (s PDV-om) trgovačkog normativa u kojem je materijal; 0 kad ga nema.
        /// </summary>
        public double vratiCijenuNormativaPoPretrazivanjuPoArtikluAkoJeTrgovackiNormativ(string materijalId)
        {
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT CIJENA FROM " + tableName + " WHERE" + uvjetTrgovackihNormativa + " ORDER BY ID", tableName, parametarMaterijala(materijalId));
            return dt.Rows.Count == 0 ? 0 : MaterijaliManager.decimalni(dt.Rows[0][0]);
        }

        /// <summary>
        /// Naredba (ne izvršava se) koja trgovačkim normativima materijala postavi novu cijenu.
        /// </summary>
        public string azurirajCijenuNormativaCommand(string materijalId, double cijena)
        {
            return "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, CIJENA = " + StanjeSkladistaManager.zaBazu(cijena) + " WHERE" +
                uvjetTrgovackihNormativa.Replace("@MAT", Konstante.vratiStringZaBazu(materijalId));
        }

        /// <summary>
        /// Utrošak materijala u godini po danima preko prodanih normativa: retci (dan od 1.1.1900.,
        /// količina), po danu uzlazno, kao PrimkaManager.vratiSveUlazeIzlazeArtiklaPoDatumima.
        /// </summary>
        public DataTable vratiSveProdajeArtiklaPoDatumima(string materijalId, int godina)
        {
            return utrosakPoDanima(upitUtroskaPoSastavnicama("RACUN_POSTAVKA_NORMATIVI", "RACUN", "RACUN_UGOSTITELJSTVO", "", true, true), materijalId, godina);
        }

        /// <summary>
        /// Isto za normative na otpremnicama i otpisima (PONUDA_UGOSTITELJSTVO).
        /// </summary>
        public DataTable vratiSveIzlazePrekoOtpremnicaIliOtpisaArtiklaPoDatumima(string materijalId, int godina)
        {
            return utrosakPoDanima(upitUtroskaPoSastavnicama("PONUDA_POSTAVKE_NORMATIVI", "PONUDA", "PONUDA_UGOSTITELJSTVO",
                " AND D.VRSTA_DOKUMENTA IN (@OTPREMNICA, @OTPIS)", true, true), materijalId, godina);
        }

        private static DataTable utrosakPoDanima(string query, string materijalId, int godina)
        {
            List<SqlParameter> parametri = parametarMaterijala(materijalId);
            parametri.Add(new SqlParameter("@OD", new DateTime(godina, 1, 1)));
            parametri.Add(new SqlParameter("@DO", new DateTime(godina, 12, 31, 23, 59, 59)));
            parametri.Add(new SqlParameter("@OTPREMNICA", Konstante.ponudaVrstaDokumentaOtpremnica));
            parametri.Add(new SqlParameter("@OTPIS", Konstante.ponudaVrstaDokumentaOtpis));
            return DataManager.ExecuteQueryParam(Konstante.connString, query, "IZLAZI_ARTIKLA", parametri);
        }

        /// <summary>
        /// Upit utroška materijala preko sastavnica normativa na stavkama dokumenata (@OD..@DO):
        /// količina stavke puta količina sastavnice, po materijalu ili (poDanima, za @MAT) po danu.
        /// S postavkom NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE vrijedi sastavnica s najkasnijim
        /// datumom primjene do datuma dokumenta.
        /// </summary>
        internal static string upitUtroskaPoSastavnicama(string tablicaStavki, string stupacDokumenta, string tablicaDokumenata, string dodatniUvjet, bool samoMaterijal, bool poDanima)
        {
            string grupa = poDanima ? "DATEDIFF(d, 0, D.DATUM)" : "S.ID_MATERIJALA";
            return "SELECT " + grupa + ", SUM(P.KOLICINA * S.KOLICINA) FROM " + tablicaStavki + " P" +
                " INNER JOIN " + tablicaDokumenata + " D ON P." + stupacDokumenta + " = D.ID" +
                " INNER JOIN SASTAVNICE S ON S.NORMATIV_ID = P.NORMATIV_ID" +
                " WHERE D.DATUM >= @OD AND D.DATUM <= @DO" + dodatniUvjet +
                (samoMaterijal ? " AND S.ID_MATERIJALA = @MAT" : "") +
                (PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE
                    ? " AND S.DATUM_PRIMJENE = (SELECT MAX(S2.DATUM_PRIMJENE) FROM SASTAVNICE S2 WHERE S2.NORMATIV_ID = S.NORMATIV_ID AND S2.DATUM_PRIMJENE <= D.DATUM)"
                    : "") +
                " GROUP BY " + grupa + (poDanima ? " ORDER BY " + grupa : "");
        }

        private static List<SqlParameter> parametarMaterijala(string materijalId)
        {
            return new List<SqlParameter> { new SqlParameter("@MAT", (object)materijalId ?? DBNull.Value) };
        }
    }
}
