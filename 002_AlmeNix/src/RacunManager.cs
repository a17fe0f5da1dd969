using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using AlmeNix.ODS;

namespace AlmeNix
{
    /// <summary>
    /// Reads and writes invoices (table RACUN with its lines, payments and links): numbering, totals,
    /// taxes, the cancellation (storno) link and the fiscal state (JIR/ZKP columns). The sending to
    /// the tax authority is in RacunManager.2.cs.
    /// </summary>
    public partial class RacunManager
    {
        public static string tableName = "RACUN";

        const string stupciRacuna = " ID, GODINA, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, R1_2, UKUPNO, UKUPNO_MATERIJAL, UKUPNO_RADOVI, DATUM_DOSPIJECA, NACIN_PLACANJA, NAPOMENA, PLACENO, KOMENTAR, " +
            "JIR, ZKP, OPP, ONU, ONDR, FISKALIZIRAN, OPR, DATUM_VRIJEME_FISK, DATUM_ISPISA, DATUM_ISPORUKE, DATUM_ISPORUKE_DO, VRSTA_EU_RACUNA, NASLOV, ZKP_PD, JIR_PD, UGOVOR_OZNAKA, " +
            "NARUDZBENICA_OZNAKA, IZNOS_NAPOJNICE, NACIN_PLACANJA_NAPOJNICE, ROKOVI, TECAJ, VALUTA, POSLOVNI_PROCES ";

        #region numbering

        /// <summary>
        /// The next ordinal number in a sequence: invoices when vrstaDokumenta is empty, otherwise the
        /// documents of that type (offers, dispatch notes ...), each counted in the table it is written
        /// to in every mode (RACUN, PONUDA). A sequence is one calendar year of one business premises
        /// and, unless numbering is per premises (FISKAL_OZNAKA_SLJEDNOSTI_RACUNA "P"), one device;
        /// the device depends on wholesale/retail and the payment method. The invoice racunId counts
        /// like any other, so an invoice holding the last number gets its own number + 1.
        /// primijeniPrviBroj lets the configured number of the first invoice start the sequence.
        /// </summary>
        public static long vratiSljedeciRedniBrojRacuna(int godina, bool veleprodaja, string nacinPlacanja, string vrstaDokumenta, long racunId, bool primijeniPrviBroj)
        {
            bool dokument = !string.IsNullOrEmpty(vrstaDokumenta);
            return vratiSljedeciRedniBroj(dokument ? "PONUDA" : tableName, godina, veleprodaja, nacinPlacanja, vrstaDokumenta, primijeniPrviBroj);
        }

        internal static long vratiSljedeciRedniBroj(string tablica, int godina, bool veleprodaja, string nacinPlacanja, string vrstaDokumenta, bool primijeniPrviBroj)
        {
            List<SqlParameter> parametri = new List<SqlParameter> {
                new SqlParameter("@od", new DateTime(godina, 1, 1)),
                new SqlParameter("@do", new DateTime(godina, 12, 31, 23, 59, 59)) };
            string uvjet = " WHERE DATUM BETWEEN @od AND @do";
            if (!string.IsNullOrEmpty(vrstaDokumenta))
            {
                uvjet += " AND VRSTA_DOKUMENTA = @vrsta";
                parametri.Add(new SqlParameter("@vrsta", vrstaDokumenta));
            }
            string opp = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(veleprodaja);
            if (!string.IsNullOrEmpty(opp))
            {
                uvjet += " AND OPP = @opp";
                parametri.Add(new SqlParameter("@opp", opp));
                if (PodaciOTvrtci.FISKAL_OZNAKA_SLJEDNOSTI_RACUNA != "P")
                {
                    uvjet += " AND ONU = @onu";
                    parametri.Add(new SqlParameter("@onu", Vrijednost.uLong(PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(veleprodaja, nacinPlacanja ?? "", false, vrstaDokumenta))));
                }
            }
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT MAX(REDNI_BROJ) FROM " + tablica + uvjet, tablica, parametri);
            long sljedeci = (dt.Rows.Count > 0 ? Vrijednost.uLong(dt.Rows[0][0]) : 0) + 1;
            if (primijeniPrviBroj)
            {
                long prvi = veleprodaja ? PodaciOTvrtci.redniBrojPrvogRacunaVeleprodaja : PodaciOTvrtci.redniBrojPrvogRacuna;
                if (prvi > sljedeci)
                    sljedeci = prvi;
            }
            return sljedeci;
        }

        public long vratiSljedeciRedniBrojRacunaUTekucojGodini(int godina, bool veleprodaja, string nacinPlacanja, long racunId)
        {
            return vratiSljedeciRedniBrojRacuna(godina, veleprodaja, nacinPlacanja, null, racunId, true);
        }

        public long vratiSljedeciRacunID()
        {
            return DataManager.SelectInt("SELECT COALESCE(MAX(ID), 0) + 1 FROM " + tableName);
        }

        /// <summary>The date of the latest invoice, DateTime.MinValue when there is none.</summary>
        public DateTime datumZadnjegIzdanogRacuna()
        {
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT MAX(DATUM) FROM " + tableName, tableName);
            return dt.Rows.Count > 0 ? Vrijednost.uDatum(dt.Rows[0][0]) : DateTime.MinValue;
        }

        #endregion

        #region writing

        public bool racunJeVecUBazi(long racunId)
        {
            return DataManager.SelectInt("SELECT COUNT(*) FROM " + tableName + " WHERE ID = " + racunId) > 0;
        }

        /// <summary>
        /// Stores a new invoice with its lines in one transaction: the header, each line (taking the
        /// goods off the warehouse), the payments (listaNacinaPlacanja, or the whole total under the
        /// invoice's payment method), the price-change records of the sale when iznosZaduzenja (their
        /// total) is not zero, and the link to the offer or dispatch note it was made from. Lines
        /// from a dispatch note (nastalIzOtpremnice) have already left the warehouse. The tip is
        /// stored with the invoice.
        /// </summary>
        public bool unosRacuna(Racun racun, RacunPostavkaMaterijal[] postavke, RacunPostavkaMaterijaliManager rpmm, RacunPostavkaRad[] postavkeRadova, RacunPostavkaRadoviManager rprm,
            double iznosZaduzenja = 0, List<PromjenaCijeneObjekt> promjeneCijena = null, List<NacinPlacanjaRacuna> listaNacinaPlacanja = null, bool nastalIzOtpremnice = false,
            double iznosNapojnice = 0, string nacinPlacanjaNapojnice = null, long ponudaId = int.MinValue)
        {
            postavke = postavke ?? new RacunPostavkaMaterijal[0];
            postavkeRadova = postavkeRadova ?? new RacunPostavkaRad[0];
            if (racun.ID <= 0)
                racun.ID = vratiSljedeciRacunID();
            if (racun.Godina == 0)
                racun.Godina = racun.datum.Year;
            if (iznosNapojnice != 0)
            {
                racun.iznosNapojnice = iznosNapojnice;
                racun.nacinPlacanjaNapojnice = nacinPlacanjaNapojnice;
            }
            if (postavke.Length + postavkeRadova.Length > 0)
            {
                racun.UkupnoMaterijal = postavke.Sum(p => p.CijenaUkupnoSPDViPopustom);
                racun.UkupnoRadovi = postavkeRadova.Sum(p => p.CijenaUkupnoSPDViPopustom);
                if (racun.Ukupno == 0)
                    racun.Ukupno = (decimal)(racun.UkupnoMaterijal + racun.UkupnoRadovi);
            }

            List<string> naredbe = new List<string> { "INSERT INTO " + tableName + " (" + stupciRacuna + ") VALUES (" + string.Join(", ", vrijednostiRacuna(racun)) + ")" };
            long idStavke = rpmm.vratiSljedeciID();
            foreach (RacunPostavkaMaterijal p in postavke)
            {
                p.RacunID = racun.ID;
                List<string> unos = rpmm.vratiUnosCommande(p, idStavke++, racun.datum);
                naredbe.AddRange(nastalIzOtpremnice ? unos.Take(1) : unos);
            }
            idStavke = rprm.vratiSljedeciID();
            foreach (RacunPostavkaRad p in postavkeRadova)
            {
                p.RacunID = racun.ID;
                naredbe.Add(rprm.vratiUnosCommand(p, idStavke++));
            }
            naredbe.AddRange(NacinPlacanjaRacunaManager.vratiUnosNaredbe(racun.ID, racun.NacinPlacanja, (double)racun.Ukupno, listaNacinaPlacanja));
            if (iznosZaduzenja != 0 && promjeneCijena != null)
            {
                ZapisnikOPromjeniCijeneManager zapisnici = new ZapisnikOPromjeniCijeneManager();
                foreach (PromjenaCijeneObjekt pco in promjeneCijena)
                {
                    pco.racunId = racun.ID;
                    long zapisnikId;
                    naredbe.Add(zapisnici.vratiUnosZapisnikaCommand(pco, out zapisnikId, racun));
                }
            }
            if (ponudaId != int.MinValue)
                naredbe.Add("INSERT INTO PONUDA_RACUN (RACUN_ID, PONUDA_ID) VALUES (" + racun.ID + ", " + ponudaId + ")");
            return DataManager.ExecuteNonQuery(Konstante.connString, naredbe.ToArray(), true) > 0;
        }

        /// <summary>
        /// Rewrites the header of a stored invoice with the given total; its lines stay, and the goods
        /// and services totals are taken from them. A single payment row follows the invoice's
        /// payment method and new total.
        /// </summary>
        public bool izmjenaRacuna(Racun racun, long racunId, double ukupno)
        {
            racun.ID = racunId;
            racun.Ukupno = (decimal)ukupno;
            zkiZaUkupno(racun);
            if (racun.Godina == 0)
                racun.Godina = racun.datum.Year;
            string[] stupci = stupciRacuna.Split(',').Select(st => st.Trim()).ToArray();
            string[] vrijednosti = vrijednostiRacuna(racun);
            string set = string.Join(", ", stupci.Select((st, i) => st + " = " + vrijednosti[i]).Where((st, i) => i > 0 && stupci[i] != "UKUPNO_MATERIJAL" && stupci[i] != "UKUPNO_RADOVI"));
            List<string> naredbe = new List<string> { "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, " + set +
                ", UKUPNO_MATERIJAL = (SELECT COALESCE(SUM(CIJENA_UKUPNO), 0) FROM RACUN_POSTAVKA_MATERIJALI WHERE RACUN = " + racunId + ")" +
                ", UKUPNO_RADOVI = (SELECT COALESCE(SUM(CIJENA_UKUPNO), 0) FROM RACUN_POSTAVKA_RADOVI WHERE RACUN = " + racunId + ") WHERE ID = " + racunId };
            if (DataManager.SelectInt("SELECT COUNT(*) FROM NACIN_PLACANJA_RACUNA WHERE RACUN_ID = " + racunId) <= 1)
            {
                naredbe.Add("DELETE FROM NACIN_PLACANJA_RACUNA WHERE RACUN_ID = " + racunId);
                naredbe.AddRange(NacinPlacanjaRacunaManager.vratiUnosNaredbe(racunId, racun.NacinPlacanja, ukupno, null));
            }
            return DataManager.ExecuteNonQuery(Konstante.connString, naredbe.ToArray(), true) > 0;
        }

        /// <summary>
        /// A protective code (ZKI) already worked out for the invoice (FormIzradaRacuna.napraviRacun does
        /// it before the total is known) is worked out again for the total it is stored with, so the
        /// printed QR code and the fiscalisation carry a ZKI that matches the invoice. The code is
        /// deterministic, so an unchanged invoice keeps the same ZKI.
        /// </summary>
        internal static void zkiZaUkupno(Racun racun)
        {
            if (string.IsNullOrEmpty(racun.ZKI) || !PodaciOTvrtci.FISKALIZACIJA || !PodaciOTvrtci.jezikHrvatski)
                return;
            string greska;
            string zki = FiskalizacijaHR.Utils.ZKI.izracunajZKI(PodaciOTvrtci.FISKAL_OIB, racun.DatumIspisa, racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora,
                racun.oznakaNaplatnogUredjaja, Konstante.vratiStringSDvijeDecimaleSTockama(racun.Ukupno), PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out greska);
            if (string.IsNullOrEmpty(greska) && !string.IsNullOrEmpty(zki))
                racun.ZKI = zki;
        }

        /// <summary>Deletes the invoice with its lines, payments and links; its goods go back to the warehouse.</summary>
        public bool izbrisiRacun(long racunId)
        {
            List<string> naredbe = new List<string>();
            DateTime datum = DateTime.Now;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT DATUM FROM " + tableName + " WHERE ID = " + racunId, tableName);
            if (dt.Rows.Count > 0)
                datum = Vrijednost.uDatum(dt.Rows[0][0]);
            foreach (RacunPostavkaMaterijal p in new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekte(racunId, false))
                naredbe.AddRange(RacunPostavkaMaterijaliManager.vratiNaredbeSkladista(p.MaterijalID, p.Kolicina, datum, true));
            naredbe.Add("DELETE FROM RACUN_POSTAVKA_MATERIJALI WHERE RACUN = " + racunId);
            naredbe.Add("DELETE FROM RACUN_POSTAVKA_RADOVI WHERE RACUN = " + racunId);
            naredbe.Add("DELETE FROM NACIN_PLACANJA_RACUNA WHERE RACUN_ID = " + racunId);
            naredbe.Add("DELETE FROM PONUDA_RACUN WHERE RACUN_ID = " + racunId);
            naredbe.Add("DELETE FROM " + tableName + " WHERE ID = " + racunId);
            return DataManager.ExecuteNonQuery(Konstante.connString, naredbe.ToArray(), true) > 0;
        }

        /// <summary>Stores a new total (e.g. after the taxes were rounded for printing).</summary>
        public void upisiNovuVrijednostRacuna(long racunId, decimal ukupno, bool prikaziPoruku)
        {
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, UKUPNO = " + Konstante.vratiDecimalZaBazu(ukupno) + " WHERE ID = " + racunId, prikaziPoruku);
        }

        /// <summary>
        /// Works the invoice totals out again from its lines and stores them: goods and services are
        /// the sums of their lines; the total is the VAT recapitulation (bases and taxes rounded per
        /// rate, as the printed invoice shows it) plus the packaging deposits, or the plain sum of
        /// the lines when no VAT applies.
        /// </summary>
        internal static decimal izracunajIUpisiNovuVrijednostRacuna(long racunId, DateTime datum)
        {
            RacunPostavkaMaterijal[] postavke = new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekte(racunId, false);
            RacunPostavkaRad[] radovi = new RacunPostavkaRadoviManager().VratiRacunPostavkeRadovaKaoObjekte(racunId);
            double materijal = postavke.Sum(p => p.CijenaUkupnoSPDViPopustom);
            double rad = radovi.Sum(p => p.CijenaUkupnoSPDViPopustom);
            decimal ukupno = izracunajUkupno(datum, postavke, radovi);
            DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET SYNC_WITH_SERVER = 0, UKUPNO = " + Konstante.vratiDecimalZaBazu(ukupno) +
                ", UKUPNO_MATERIJAL = " + Konstante.vratiDoubleZaBazu(materijal) + ", UKUPNO_RADOVI = " + Konstante.vratiDoubleZaBazu(rad) + " WHERE ID = " + racunId, true);
            return ukupno;
        }

        internal static decimal izracunajUkupno(DateTime datum, RacunPostavkaMaterijal[] postavke, RacunPostavkaRad[] radovi)
        {
            double povratnaNaknada;
            decimal ukupnoPoPorezima;
            Porezi porezi = IspisUgostiteljstvo.vratiPorezeObicniRacuni(datum, postavke, radovi, out povratnaNaknada);
            if (porezi.vratiPorezeUListiSortiranePoPoreznojStopi(out ukupnoPoPorezima).Count > 0)
                return Konstante.zaokruzi(ukupnoPoPorezima + (decimal)povratnaNaknada);
            return Konstante.zaokruzi((decimal)(postavke.Sum(p => p.CijenaUkupnoSPDViPopustom) + radovi.Sum(p => p.CijenaUkupnoSPDViPopustom)));
        }

        public double vratiUkupnuVrijednostMaterijalaRacuna(long racunId)
        {
            return DataManager.SelectDouble("SELECT SUM(CIJENA_UKUPNO) FROM RACUN_POSTAVKA_MATERIJALI WHERE RACUN = " + racunId);
        }

        public double vratiUkupnuVrijednostRadovaRacuna(long racunId)
        {
            return DataManager.SelectDouble("SELECT SUM(CIJENA_UKUPNO) FROM RACUN_POSTAVKA_RADOVI WHERE RACUN = " + racunId);
        }

        /// <summary>The total of the invoice as its lines give it (see izracunajIUpisiNovuVrijednostRacuna).</summary>
        public decimal vratiUkupnuVrijednostRacuna(long racunId)
        {
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT DATUM FROM " + tableName + " WHERE ID = " + racunId, tableName);
            DateTime datum = dt.Rows.Count > 0 ? Vrijednost.uDatum(dt.Rows[0][0]) : DateTime.Now;
            return izracunajUkupno(datum, new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekte(racunId, false),
                new RacunPostavkaRadoviManager().VratiRacunPostavkeRadovaKaoObjekte(racunId));
        }

        /// <summary>Stores the outcome of a fiscalisation attempt: flag, late-delivery mark, time, JIR and ZKI.</summary>
        public void fiskalUpdateOdmah(Racun r)
        {
            string sql = "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, FISKALIZIRAN = @fisk, ONDR = @ondr, DATUM_VRIJEME_FISK = @datum, JIR = @jir, ZKP = @zkp WHERE ID = @id";
            DataManager.ExecuteNonQueryParam(Konstante.connString, sql, tableName, new List<SqlParameter> {
                new SqlParameter("@fisk", r.racunFiskaliziran), new SqlParameter("@ondr", r.oznakaNaknadeDostaveRacuna),
                new SqlParameter("@datum", Vrijednost.zaBazu(r.datumDostaveFisk)), new SqlParameter("@jir", r.JIR ?? ""),
                new SqlParameter("@zkp", r.ZKI ?? ""), new SqlParameter("@id", r.ID) });
        }

        /// <summary>The values of stupciRacuna for the invoice, written for SQL.</summary>
        static string[] vrijednostiRacuna(Racun r)
        {
            object[] v = {
                r.ID, r.Godina, r.redniBroj, r.StrankaID, r.ZaposleniID, datum(r.datum), Konstante.vratiBoolNoZaBazu(r.R1_2),
                Konstante.vratiDecimalZaBazu(r.Ukupno), Konstante.vratiDoubleZaBazu(r.UkupnoMaterijal), Konstante.vratiDoubleZaBazu(r.UkupnoRadovi),
                datum(r.DatumDospijeca), tekst(r.NacinPlacanja), tekst(r.Napomena), Konstante.vratiBoolNoZaBazu(r.Placeno), tekst(r.Komentar),
                tekst(r.JIR), tekst(r.ZKI), tekst(r.oznakaPoslovnogProstora), broj(r.oznakaNaplatnogUredjaja),
                Konstante.vratiBoolNoZaBazu(r.oznakaNaknadeDostaveRacuna), Konstante.vratiBoolNoZaBazu(r.racunFiskaliziran), tekst(r.oznakaParagonRacuna),
                datum(r.datumDostaveFisk), datum(r.DatumIspisa), datum(r.DatumIsporukeOd), datum(r.DatumIsporukeDo), r.VrstaEURacuna, tekst(r.naslov),
                tekst(r.ZKI_PD), tekst(r.JIR_PD), tekst(r.ugovorOznaka), tekst(r.narudzbenicaOznaka), Konstante.vratiDoubleZaBazu(r.iznosNapojnice),
                tekst(r.nacinPlacanjaNapojnice), tekst(r.Rokovi), Konstante.vratiDoubleZaBazu(r.Tecaj), tekst(r.Valuta), tekst(r.PoslovniProces) };
            return v.Select(o => o.ToString()).ToArray();
        }

        internal static string tekst(string s)
        {
            return "N" + Konstante.vratiStringZaBazu(s ?? "");
        }

        internal static string datum(DateTime d)
        {
            return d == DateTime.MinValue ? "NULL" : Konstante.vratiDatumZaBazuSaSatom(d);
        }

        internal static string broj(string s)
        {
            long n;
            return long.TryParse(s, out n) ? n.ToString() : "NULL";
        }

        #endregion

        #region reading

        /// <summary>
        /// The invoice with its customer and employee names and stored totals; saPorezima also works
        /// out its taxes, from the lines given or else from the stored ones. An unknown ID gives an
        /// empty invoice.
        /// </summary>
        public Racun vratiRacunKaoObjekt(long racunId, bool saPorezima = true, RacunPostavkaMaterijal[] postavke = null, RacunPostavkaRad[] postavkeRadova = null)
        {
            Racun[] racuni = vratiRacune(" WHERE R.ID = @id", new List<SqlParameter> { new SqlParameter("@id", racunId) }, saPorezima, postavke, postavkeRadova);
            return racuni.Length > 0 ? racuni[0] : new Racun();
        }

        /// <summary>
        /// The invoices dated in the period, wholesale (R1/R2) and/or retail ones, ordered by date and
        /// number; saPorezima also works out each invoice's taxes.
        /// </summary>
        public Racun[] vratiRacuneKaoObjekte(DateTime datumOd, DateTime datumDo, bool veleprodajni, bool maloprodajni, bool saPorezima)
        {
            if (!veleprodajni && !maloprodajni)
                return new Racun[0];
            string uvjet = " WHERE R.DATUM BETWEEN @od AND @do";
            if (veleprodajni != maloprodajni)
                uvjet += " AND R.R1_2 = " + (veleprodajni ? "1" : "0");
            return vratiRacune(uvjet + " ORDER BY R.DATUM, R.REDNI_BROJ", new List<SqlParameter> {
                new SqlParameter("@od", Konstante.vratiDatumPocetakDana(datumOd)), new SqlParameter("@do", Konstante.vratiDatumKrajDana(datumDo)) }, saPorezima, null, null);
        }

        /// <summary>Only what a credit note needs to refer to an invoice: number, marks and date.</summary>
        public FiskalRacun vratiRedniBrojIdatumZaOdobrenje(long racunId)
        {
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT ID, REDNI_BROJ, GODINA, OPP, ONU, DATUM, DATUM_ISPISA FROM " + tableName + " WHERE ID = " + racunId, tableName);
            FiskalRacun r = new FiskalRacun();
            if (dt.Rows.Count == 0)
                return r;
            DataRow red = dt.Rows[0];
            r.ID = racunId;
            r.redniBroj = Vrijednost.uLong(red["REDNI_BROJ"]);
            r.Godina = (int)Vrijednost.uLong(red["GODINA"]);
            r.oznakaPoslovnogProstora = Vrijednost.uString(red["OPP"]);
            r.oznakaNaplatnogUredjaja = Vrijednost.uString(red["ONU"]);
            r.datum = Vrijednost.uDatum(red["DATUM"]);
            r.DatumIspisa = Vrijednost.uDatum(red["DATUM_ISPISA"]);
            return r;
        }

        /// <summary>
        /// Whether the invoice cancels (storno) another one, and which: the cancellation is recorded
        /// in RACUNI_STORNIRANI as the cancelled invoice (RACUN_ID) and the cancelling one
        /// (STORNO_RACUN_ID).
        /// </summary>
        public bool RacunJeStornoNekgDrugogRacuna(long racunId, out long idStorniranogRacuna)
        {
            return vratiStorniraniRacun(racunId, out idStorniranogRacuna);
        }

        internal static bool vratiStorniraniRacun(long racunId, out long idStorniranogRacuna)
        {
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT RACUN_ID FROM RACUNI_STORNIRANI WHERE STORNO_RACUN_ID = " + racunId, "RACUNI_STORNIRANI");
            idStorniranogRacuna = dt.Rows.Count > 0 ? Vrijednost.uLong(dt.Rows[0][0]) : long.MinValue;
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// The discounts given on the invoice, one entry per discount rate: the label (in English for
        /// jezik "en") and the amount taken off the price with VAT.
        /// </summary>
        public List<ODS_ObracunatiPopusti> vratiPopusteNaRacunu(long racunId, string jezik = null)
        {
            string sql = "SELECT POPUST, SUM(CIJENA_S_PDV - CIJENA_UKUPNO) FROM (" +
                " SELECT POPUST, CIJENA_S_PDV, CIJENA_UKUPNO FROM RACUN_POSTAVKA_MATERIJALI WHERE RACUN = @id AND POPUST <> 0" +
                " UNION ALL SELECT POPUST, CIJENA_S_PDV, CIJENA_UKUPNO FROM RACUN_POSTAVKA_RADOVI WHERE RACUN = @id AND POPUST <> 0) AS S" +
                " GROUP BY POPUST ORDER BY POPUST";
            return popusti(DataManager.ExecuteQueryParam(Konstante.connString, sql, "POPUSTI", new List<SqlParameter> { new SqlParameter("@id", racunId) }), jezik);
        }

        internal static List<ODS_ObracunatiPopusti> popusti(DataTable dt, string jezik)
        {
            string oznaka = jezik == "en" ? "Discount" : Konstante.GetTranslation("Discount");
            List<ODS_ObracunatiPopusti> lista = new List<ODS_ObracunatiPopusti>();
            foreach (DataRow red in dt.Rows)
            {
                double iznos = Konstante.zaokruzi(Vrijednost.uDouble(red[1]));
                if (iznos != 0)
                    lista.Add(new ODS_ObracunatiPopusti { naziv = oznaka + " " + Konstante.vratiStringSDvijeDecimale(Vrijednost.uDouble(red[0]), false) + "%", iznos = iznos });
            }
            return lista;
        }

        /// <summary>Takings per hour of day over the period: hour (0-23), amount.</summary>
        public DataTable vratiPrometPoSatima(DateTime datumOd, DateTime datumDo)
        {
            string sql = "SELECT DATEPART(hour, DATUM_ISPISA) AS SAT, SUM(UKUPNO) AS UKUPNO FROM " + tableName +
                " WHERE DATUM_ISPISA BETWEEN @od AND @do GROUP BY DATEPART(hour, DATUM_ISPISA) ORDER BY DATEPART(hour, DATUM_ISPISA)";
            return DataManager.ExecuteQueryParam(Konstante.connString, sql, tableName, new List<SqlParameter> {
                new SqlParameter("@od", Konstante.vratiDatumPocetakDana(datumOd)), new SqlParameter("@do", Konstante.vratiDatumKrajDana(datumDo)) });
        }

        Racun[] vratiRacune(string uvjet, List<SqlParameter> parametri, bool saPorezima, RacunPostavkaMaterijal[] postavke, RacunPostavkaRad[] postavkeRadova)
        {
            string sql = "SELECT R.*, F.IME_PREZIME_NAZIV, F.IME AS F_IME, F.PREZIME AS F_PREZIME, F.NAZIV AS F_NAZIV, Z.IME AS Z_IME, Z.PREZIME AS Z_PREZIME " +
                " FROM (" + tableName + " AS R LEFT JOIN FIZICKA AS F ON F.ID = R.STRANKA) LEFT JOIN ZAPOSLENI AS Z ON Z.ID = R.ZAPOSLENI" + uvjet;
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, sql, tableName, parametri);
            Racun[] racuni = new Racun[dt.Rows.Count];
            for (int i = 0; i < racuni.Length; i++)
            {
                DataRow red = dt.Rows[i];
                Racun r = new Racun();
                procitajZaglavlje(r, red);
                r.Godina = (int)Vrijednost.uLong(red["GODINA"]);
                r.UkupnoMaterijal = Vrijednost.uDouble(red["UKUPNO_MATERIJAL"]);
                r.UkupnoRadovi = Vrijednost.uDouble(red["UKUPNO_RADOVI"]);
                r.Ukupno = (decimal)Vrijednost.uDouble(red["UKUPNO"]);
                r.Komentar = Vrijednost.uString(red["KOMENTAR"]);
                r.ugovorOznaka = Vrijednost.uString(red["UGOVOR_OZNAKA"]);
                r.narudzbenicaOznaka = Vrijednost.uString(red["NARUDZBENICA_OZNAKA"]);
                r.Rokovi = Vrijednost.uString(red["ROKOVI"]);
                r.Tecaj = Vrijednost.uDouble(red["TECAJ"]);
                r.Valuta = Vrijednost.uString(red["VALUTA"]);
                r.PoslovniProces = Vrijednost.uString(red["POSLOVNI_PROCES"]);
                r.oznakaParagonRacuna = Vrijednost.uString(red["OPR"]);
                r.JIR_PD = Vrijednost.uString(red["JIR_PD"]);
                r.ZKI_PD = Vrijednost.uString(red["ZKP_PD"]);
                r.datumDostaveFisk = Vrijednost.uDatum(red["DATUM_VRIJEME_FISK"]);
                r.DatumIsporukeDo = Vrijednost.uDatum(red["DATUM_ISPORUKE_DO"]);
                r.iznosNapojnice = Vrijednost.uDouble(red["IZNOS_NAPOJNICE"]);
                r.nacinPlacanjaNapojnice = Vrijednost.uString(red["NACIN_PLACANJA_NAPOJNICE"]);
                r.StrankaImeIliNaziv = nazivStranke(red);
                r.ZaposleniImePrezime = (Vrijednost.uString(red["Z_IME"]) + " " + Vrijednost.uString(red["Z_PREZIME"])).Trim();
                if (saPorezima)
                {
                    double povratna;
                    decimal iznos;
                    r.Porezi = IspisUgostiteljstvo.vratiPorezeObicniRacuni(r.datum,
                        postavke ?? new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekte(r.ID, true),
                        postavkeRadova ?? new RacunPostavkaRadoviManager().VratiRacunPostavkeRadovaKaoObjekte(r.ID), out povratna)
                        .vratiPorezeUListiSortiranePoPoreznojStopi(out iznos).ToArray();
                }
                racuni[i] = r;
            }
            return racuni;
        }

        /// <summary>The header columns that invoices, offers and hospitality bills have in common.</summary>
        internal static void procitajZaglavlje(FiskalRacun r, DataRow red)
        {
            r.ID = Vrijednost.uLong(red["ID"]);
            r.redniBroj = Vrijednost.uLong(red["REDNI_BROJ"]);
            r.StrankaID = Vrijednost.uLong(red["STRANKA"]);
            r.ZaposleniID = Vrijednost.uLong(red["ZAPOSLENI"]);
            r.datum = Vrijednost.uDatum(red["DATUM"]);
            r.Godina = r.datum.Year;
            r.R1_2 = Vrijednost.uBool(red["R1_2"]);
            r.DatumDospijeca = Vrijednost.uDatum(red["DATUM_DOSPIJECA"]);
            r.NacinPlacanja = Vrijednost.uString(red["NACIN_PLACANJA"]);
            r.Napomena = Vrijednost.uString(red["NAPOMENA"]);
            r.Placeno = Vrijednost.uBool(red["PLACENO"]);
            r.naslov = Vrijednost.uString(red["NASLOV"]);
            r.DatumIspisa = Vrijednost.uDatum(red["DATUM_ISPISA"]);
            r.DatumIsporukeOd = Vrijednost.uDatum(red["DATUM_ISPORUKE"]);
            r.DatumIsporukeDo = r.DatumIsporukeOd;
            r.oznakaPoslovnogProstora = Vrijednost.uString(red["OPP"]);
            r.oznakaNaplatnogUredjaja = Vrijednost.uString(red["ONU"]);
            r.JIR = Vrijednost.uString(red["JIR"]);
            r.ZKI = Vrijednost.uString(red["ZKP"]);
            r.oznakaNaknadeDostaveRacuna = Vrijednost.uBool(red["ONDR"]);
            r.racunFiskaliziran = Vrijednost.uBool(red["FISKALIZIRAN"]);
            if (red.Table.Columns.Contains("VRSTA_EU_RACUNA"))
                r.VrstaEURacuna = (int)Vrijednost.uLong(red["VRSTA_EU_RACUNA"]);
        }

        internal static string nazivStranke(DataRow red)
        {
            string naziv = Vrijednost.uString(red["IME_PREZIME_NAZIV"]).Trim();
            if (naziv == "")
                naziv = (Vrijednost.uString(red["F_IME"]) + " " + Vrijednost.uString(red["F_PREZIME"]) + " " + Vrijednost.uString(red["F_NAZIV"])).Trim();
            return naziv;
        }

        #endregion
    }
}
