using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using AlmeNix.Fiskalizacija;
using AlmeNix.ODS;

namespace AlmeNix
{
    /// <summary>
    /// Reads and writes the documents kept in PONUDA (offers, work orders, dispatch notes, credit
    /// notes ...): totals, discounts, their links to invoices (PONUDA_RACUN) and the fiscalisation of
    /// the accompanying documents.
    /// </summary>
    public class PonudaManager
    {
        public static string tableName = "PONUDA";

        /// <summary>
        /// Works the document total out again from its lines (VAT recapitulation plus deposits, as
        /// for an invoice) and stores it.
        /// </summary>
        public static decimal izracunajIUpisiIVratiNovuVrijednostPonude(long ponudaId, DateTime datum)
        {
            decimal ukupno = RacunManager.izracunajUkupno(datum, new PonudaPostavkaMaterijaliManager().VratiPonudaPostavkeMaterijalaKaoObjekteRacuna(ponudaId),
                new PonudaPostavkaRadoviManager().VratiPonudaPostavkeRadovaKaoObjekteRacuna(ponudaId));
            new PonudaManager().upisiNovuVrijednostPonude(ponudaId, ukupno);
            return ukupno;
        }

        public void upisiNovuVrijednostPonude(long ponudaId, decimal ukupno)
        {
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, UKUPNO = " + Konstante.vratiDecimalZaBazu(ukupno) + " WHERE ID = " + ponudaId, true);
        }

        /// <summary>The document with its type, customer and employee names and the totals of its goods and services.</summary>
        public Ponuda vratiOpsirnuPonuda(long ponudaId)
        {
            string sql = "SELECT P.*, F.IME_PREZIME_NAZIV, F.IME AS F_IME, F.PREZIME AS F_PREZIME, F.NAZIV AS F_NAZIV, Z.IME AS Z_IME, Z.PREZIME AS Z_PREZIME, " +
                " (SELECT SUM(CIJENA_UKUPNO) FROM PONUDA_POSTAVKA_MATERIJALI WHERE PONUDA = P.ID) AS UKUPNO_MATERIJAL, " +
                " (SELECT SUM(CIJENA_UKUPNO) FROM PONUDA_POSTAVKA_RADOVI WHERE PONUDA = P.ID) AS UKUPNO_RADOVI " +
                " FROM (PONUDA AS P LEFT JOIN FIZICKA AS F ON F.ID = P.STRANKA) LEFT JOIN ZAPOSLENI AS Z ON Z.ID = P.ZAPOSLENI WHERE P.ID = @id";
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, sql, tableName, new List<SqlParameter> { new SqlParameter("@id", ponudaId) });
            Ponuda p = new Ponuda();
            if (dt.Rows.Count == 0)
                return p;
            DataRow red = dt.Rows[0];
            RacunManager.procitajZaglavlje(p, red);
            p.vrstaDokumenta = Vrijednost.uString(red["VRSTA_DOKUMENTA"]);
            p.Ukupno = (decimal)Vrijednost.uDouble(red["UKUPNO"]);
            p.UkupnoMaterijal = Vrijednost.uDouble(red["UKUPNO_MATERIJAL"]);
            p.UkupnoRadovi = Vrijednost.uDouble(red["UKUPNO_RADOVI"]);
            p.datumDostaveFisk = Vrijednost.uDatum(red["DATUM_FISK"]);
            p.potrebnaFiskalizacija = Vrijednost.uBool(red["FISKALIZACIJA_POTREBNA"]);
            p.Tecaj = Vrijednost.uDouble(red["TECAJ"]);
            p.Valuta = Vrijednost.uString(red["VALUTA"]);
            p.StrankaImeIliNaziv = RacunManager.nazivStranke(red);
            p.ZaposleniImePrezime = (Vrijednost.uString(red["Z_IME"]) + " " + Vrijednost.uString(red["Z_PREZIME"])).Trim();
            return p;
        }

        /// <summary>The document as an invoice object (for printing and the e-invoice); a Ponuda is one.</summary>
        public Racun vratiOpsirnuPonuduKaoObjetkRacuna(long ponudaId)
        {
            return vratiOpsirnuPonuda(ponudaId);
        }

        /// <summary>Whether the invoice was made from a document of the type, and from which (the first linked one).</summary>
        public bool provjeriVezuDokumentaIRacuna(long racunId, string vrstaDokumenta, out long dokumentId)
        {
            long[] dokumenti = vratiPovezaneDokumente(racunId, vrstaDokumenta);
            dokumentId = dokumenti.Length > 0 ? dokumenti[0] : long.MinValue;
            return dokumenti.Length > 0;
        }

        public bool provjeriVezuDokumentaIRacuna(long racunId, string vrstaDokumenta)
        {
            long dokumentId;
            return provjeriVezuDokumentaIRacuna(racunId, vrstaDokumenta, out dokumentId);
        }

        /// <summary>All dispatch notes the invoice was made from (an invoice may gather several).</summary>
        public bool provjeriVezuOtpremniceIRacuna(long racunId, string vrstaDokumenta, out long[] dokumentiIds)
        {
            dokumentiIds = vratiPovezaneDokumente(racunId, vrstaDokumenta);
            return dokumentiIds.Length > 0;
        }

        /// <summary>Whether the credit note refers to an invoice, and which.</summary>
        public bool provjeriVezuOdobrenjaIRacuna(long odobrenjeId, out long racunId)
        {
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT RACUN_ID FROM PONUDA_RACUN WHERE PONUDA_ID = " + odobrenjeId, "PONUDA_RACUN");
            racunId = dt.Rows.Count > 0 ? Vrijednost.uLong(dt.Rows[0][0]) : long.MinValue;
            return dt.Rows.Count > 0;
        }

        long[] vratiPovezaneDokumente(long racunId, string vrstaDokumenta)
        {
            string sql = "SELECT PR.PONUDA_ID FROM PONUDA_RACUN AS PR INNER JOIN PONUDA AS P ON P.ID = PR.PONUDA_ID WHERE PR.RACUN_ID = @racun AND P.VRSTA_DOKUMENTA = @vrsta ORDER BY P.DATUM, P.REDNI_BROJ";
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, sql, "PONUDA_RACUN", new List<SqlParameter> {
                new SqlParameter("@racun", racunId), new SqlParameter("@vrsta", vrstaDokumenta ?? "") });
            return dt.Rows.Cast<DataRow>().Select(r => Vrijednost.uLong(r[0])).ToArray();
        }

        /// <summary>The discounts given on the document, one entry per discount rate.</summary>
        public List<ODS_ObracunatiPopusti> vratiPopusteNaDokumentu(long ponudaId)
        {
            string sql = "SELECT POPUST, SUM(CIJENA_S_PDV - CIJENA_UKUPNO) FROM (" +
                " SELECT POPUST, CIJENA_S_PDV, CIJENA_UKUPNO FROM PONUDA_POSTAVKA_MATERIJALI WHERE PONUDA = @id AND POPUST <> 0" +
                " UNION ALL SELECT POPUST, CIJENA_S_PDV, CIJENA_UKUPNO FROM PONUDA_POSTAVKA_RADOVI WHERE PONUDA = @id AND POPUST <> 0) AS S" +
                " GROUP BY POPUST ORDER BY POPUST";
            return RacunManager.popusti(DataManager.ExecuteQueryParam(Konstante.connString, sql, "POPUSTI", new List<SqlParameter> { new SqlParameter("@id", ponudaId) }), PodaciOTvrtci.jezik);
        }

        /// <summary>
        /// Sends (in Croatia) the accompanying documents that need fiscalisation and are not
        /// fiscalised yet, each marked as delivered later; in a hospitality program those of
        /// PONUDA_UGOSTITELJSTVO. preostali is what is left unfiscalised, fiskalizirani what this
        /// pass fiscalised. Bank-transfer documents are fiscalised when they are paid, not here.
        /// </summary>
        public void fiskalizirajNefiskalizirano(out int preostali, out int fiskalizirani)
        {
            preostali = fiskalizirani = 0;
            if (!PodaciOTvrtci.FISKALIZACIJA || !PodaciOTvrtci.FISKALIZIRAJ_NAKADNO || !PodaciOTvrtci.jezikHrvatski)
                return;
            if (PodaciOTvrtci.ugostiteljstvo)
            {
                int ukupno;
                new VrstaDokumentaUgostiteljstvoManager().fiskalizirajNefiskalizirano(out preostali, out ukupno);
                fiskalizirani = ukupno - preostali;
                return;
            }
            PodaciOTvrtci.naknadnaFiskalizacijaUTijeku = true;
            try
            {
                string sql = "SELECT ID, REDNI_BROJ, OPP, ONU, UKUPNO, DATUM_ISPISA, DATUM FROM " + tableName +
                    " WHERE FISKALIZACIJA_POTREBNA = 1 AND (FISKALIZIRAN = 0 OR FISKALIZIRAN IS NULL OR JIR IS NULL OR JIR = '') AND OPP IS NOT NULL AND OPP <> ''" +
                    " AND NACIN_PLACANJA <> @virman AND DATUM >= @od ORDER BY DATUM_ISPISA";
                DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, sql, tableName, new List<SqlParameter> {
                    new SqlParameter("@virman", Konstante.nacinaPlacanjaVIRMAN), new SqlParameter("@od", Konstante.datumFiskalizacijePonuda) });
                foreach (DataRow red in dt.Rows)
                {
                    DateTime datumIspisa = Vrijednost.uDatum(red["DATUM_ISPISA"]);
                    string jir, zkp, greska;
                    DateTime datumFiskalizacije;
                    if (FiskalizacijaHRV.PosaljiPrateciDokument(datumIspisa == DateTime.MinValue ? Vrijednost.uDatum(red["DATUM"]) : datumIspisa, Vrijednost.uLong(red["REDNI_BROJ"]),
                        Vrijednost.uString(red["OPP"]), Vrijednost.uString(red["ONU"]), Vrijednost.uDouble(red["UKUPNO"]), true, out jir, out zkp, out datumFiskalizacije, out greska))
                    {
                        DataManager.ExecuteNonQueryParam(Konstante.connString, "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, FISKALIZIRAN = 1, ONDR = 1, DATUM_FISK = @datum, JIR = @jir, ZKP = @zkp WHERE ID = @id",
                            tableName, new List<SqlParameter> { new SqlParameter("@datum", datumFiskalizacije), new SqlParameter("@jir", jir ?? ""),
                                new SqlParameter("@zkp", zkp ?? ""), new SqlParameter("@id", Vrijednost.uLong(red["ID"])) });
                        fiskalizirani++;
                    }
                    else
                    {
                        preostali++;
                        Konstante.loggerAlmeNix.Error("Naknadna fiskalizacija dokumenta " + red["ID"] + " nije uspjela: " + greska);
                    }
                }
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("PonudaManager.fiskalizirajNefiskalizirano", ex);
            }
            finally
            {
                PodaciOTvrtci.naknadnaFiskalizacijaUTijeku = false;
            }
        }
    }
}
