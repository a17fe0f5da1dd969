using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// The documents of PONUDA (offers, work orders, dispatch notes, credit notes) as FormIzradaPonude
    /// and FormPonude make and keep them: the header, the list of one document type, deleting, the
    /// goods a dispatch note takes off the warehouse, the link of a credit note to its invoice and the
    /// invoice made from documents (PONUDA_RACUN). Lines are written by PonudaPostavkaMaterijaliManager
    /// and PonudaPostavkaRadoviManager, the document is read by PonudaManager.vratiOpsirnuPonuda.
    /// </summary>
    public class PonudaDokumentManager
    {
        public static string tableName = "PONUDA";

        public long vratiSljedeciID()
        {
            return DataManager.SelectInt("SELECT COALESCE(MAX(ID), 0) + 1 FROM " + tableName);
        }

        public bool dokumentJeUBazi(long ponudaId)
        {
            return DataManager.SelectInt("SELECT COUNT(*) FROM " + tableName + " WHERE ID = " + ponudaId) > 0;
        }

        /// <summary>How many invoices were made from the document (credit notes: the invoice they refer to).</summary>
        public bool dokumentImaRacun(long ponudaId)
        {
            return DataManager.SelectInt("SELECT COUNT(*) FROM PONUDA_RACUN WHERE PONUDA_ID = " + ponudaId) > 0;
        }

        /// <summary>
        /// Dispatch notes and work orders in Croatia are accompanying documents: with fiscalisation on
        /// and not paid by bank transfer, they go to the tax authority (FISKALIZACIJA_POTREBNA).
        /// </summary>
        public static bool prateciDokument(string vrstaDokumenta)
        {
            return PodaciOTvrtci.FISKALIZACIJA && PodaciOTvrtci.jezikHrvatski &&
                (vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica || vrstaDokumenta == Konstante.ponudaVrstaDokumentaNalog);
        }

        /// <summary>
        /// Writes the header. A new document gets the next number of its type (per year, business
        /// premises and device) and its marks now; a stored one keeps number and marks.
        /// </summary>
        public bool spremiZaglavlje(Ponuda p)
        {
            p.potrebnaFiskalizacija = prateciDokument(p.vrstaDokumenta) && p.NacinPlacanja != Konstante.nacinaPlacanjaVIRMAN && p.datum >= Konstante.datumFiskalizacijePonuda;
            List<SqlParameter> par = new List<SqlParameter> {
                new SqlParameter("@id", p.ID), new SqlParameter("@stranka", p.StrankaID), new SqlParameter("@zaposleni", p.ZaposleniID),
                new SqlParameter("@datum", p.datum), new SqlParameter("@r12", p.R1_2), new SqlParameter("@dospijece", Vrijednost.zaBazu(p.DatumDospijeca)),
                new SqlParameter("@nacin", p.NacinPlacanja ?? ""), new SqlParameter("@napomena", p.Napomena ?? ""), new SqlParameter("@placeno", p.Placeno),
                new SqlParameter("@isporuka", Vrijednost.zaBazu(p.DatumIsporukeOd)), new SqlParameter("@eu", p.VrstaEURacuna),
                new SqlParameter("@naslov", p.naslov ?? ""), new SqlParameter("@fisk", p.potrebnaFiskalizacija) };
            if (dokumentJeUBazi(p.ID))
                return DataManager.ExecuteNonQueryParam(Konstante.connString, "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, STRANKA = @stranka, ZAPOSLENI = @zaposleni, " +
                    "DATUM = @datum, R1_2 = @r12, DATUM_DOSPIJECA = @dospijece, NACIN_PLACANJA = @nacin, NAPOMENA = @napomena, PLACENO = @placeno, " +
                    "DATUM_ISPORUKE = @isporuka, VRSTA_EU_RACUNA = @eu, NASLOV = @naslov, FISKALIZACIJA_POTREBNA = @fisk WHERE ID = @id", tableName, par);

            p.oznakaPoslovnogProstora = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(p.R1_2);
            p.oznakaNaplatnogUredjaja = PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(p.R1_2, p.NacinPlacanja, false, p.vrstaDokumenta);
            p.redniBroj = RacunManager.vratiSljedeciRedniBrojRacuna(p.datum.Year, p.R1_2, p.NacinPlacanja, p.vrstaDokumenta, p.ID, false);
            p.DatumIspisa = DateTime.Now;
            long onu;
            par.AddRange(new[] { new SqlParameter("@broj", p.redniBroj), new SqlParameter("@ispis", p.DatumIspisa), new SqlParameter("@vrsta", p.vrstaDokumenta),
                new SqlParameter("@opp", p.oznakaPoslovnogProstora ?? ""), new SqlParameter("@onu", long.TryParse(p.oznakaNaplatnogUredjaja, out onu) ? (object)onu : DBNull.Value),
                new SqlParameter("@tecaj", p.Tecaj), new SqlParameter("@valuta", Vrijednost.zaBazu(p.Valuta)) });
            return DataManager.ExecuteNonQueryParam(Konstante.connString, "INSERT INTO " + tableName + " (ID, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, R1_2, UKUPNO, " +
                "DATUM_DOSPIJECA, NACIN_PLACANJA, NAPOMENA, PLACENO, DATUM_ISPISA, VRSTA_DOKUMENTA, DATUM_ISPORUKE, OPP, ONU, VRSTA_EU_RACUNA, NASLOV, " +
                "FISKALIZACIJA_POTREBNA, TECAJ, VALUTA) VALUES (@id, @broj, @stranka, @zaposleni, @datum, @r12, 0, @dospijece, @nacin, @napomena, @placeno, " +
                "@ispis, @vrsta, @isporuka, @opp, @onu, @eu, @naslov, @fisk, @tecaj, @valuta)", tableName, par);
        }

        /// <summary>
        /// The documents of one type dated in the period, newest first: ID, number, date, customer,
        /// payment, total, fiscalised, and RACUN, the number of invoices linked to the document.
        /// </summary>
        public DataTable vratiDokumente(string vrstaDokumenta, DateTime datumOd, DateTime datumDo)
        {
            string sql = "SELECT P.ID, P.REDNI_BROJ, P.DATUM, P.STRANKA, F.IME_PREZIME_NAZIV, F.IME AS F_IME, F.PREZIME AS F_PREZIME, F.NAZIV AS F_NAZIV, " +
                "P.NACIN_PLACANJA, P.UKUPNO, P.FISKALIZIRAN, (SELECT COUNT(*) FROM PONUDA_RACUN WHERE PONUDA_ID = P.ID) AS RACUN " +
                "FROM PONUDA AS P LEFT JOIN FIZICKA AS F ON F.ID = P.STRANKA WHERE P.VRSTA_DOKUMENTA = @vrsta AND P.DATUM BETWEEN @od AND @do ORDER BY P.DATUM DESC, P.REDNI_BROJ DESC";
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, sql, tableName, new List<SqlParameter> { new SqlParameter("@vrsta", vrstaDokumenta ?? ""),
                new SqlParameter("@od", Konstante.vratiDatumPocetakDana(datumOd)), new SqlParameter("@do", Konstante.vratiDatumKrajDana(datumDo)) });
            dt.Columns.Add("STRANKA_NAZIV", typeof(string));
            foreach (DataRow red in dt.Rows)
                red["STRANKA_NAZIV"] = RacunManager.nazivStranke(red);
            return dt;
        }

        /// <summary>Warehouse commands for goods on a dispatch note: it takes them off, deleting puts them back.</summary>
        public static string[] naredbeSkladista(string vrstaDokumenta, string materijalId, double kolicina, DateTime datum, bool vracanje)
        {
            if (vrstaDokumenta != Konstante.ponudaVrstaDokumentaOtpremnica)
                return new string[0];
            return RacunPostavkaMaterijaliManager.vratiNaredbeSkladista(materijalId, kolicina, datum, vracanje).ToArray();
        }

        /// <summary>Deletes the document with its lines; the goods of a dispatch note go back to the warehouse.</summary>
        public bool izbrisiDokument(long ponudaId)
        {
            Ponuda p = new PonudaManager().vratiOpsirnuPonuda(ponudaId);
            List<string> naredbe = new List<string>();
            foreach (PonudaPostavkaMaterijal m in new PonudaPostavkaMaterijaliManager().VratiPonudaPostavkeMaterijala(ponudaId))
                naredbe.AddRange(naredbeSkladista(p.vrstaDokumenta, m.MaterijalID, m.Kolicina, p.datum, true));
            naredbe.Add("DELETE FROM PONUDA_POSTAVKA_MATERIJALI WHERE PONUDA = " + ponudaId);
            naredbe.Add("DELETE FROM PONUDA_POSTAVKA_RADOVI WHERE PONUDA = " + ponudaId);
            naredbe.Add("DELETE FROM PONUDA_RACUN WHERE PONUDA_ID = " + ponudaId);
            naredbe.Add("DELETE FROM " + tableName + " WHERE ID = " + ponudaId);
            return DataManager.ExecuteNonQuery(Konstante.connString, naredbe.ToArray(), true) > 0;
        }

        /// <summary>Links the credit note to the invoice it refers to (one invoice per credit note).</summary>
        public bool poveziOdobrenjeIRacun(long odobrenjeId, long racunId)
        {
            return DataManager.ExecuteNonQuery(Konstante.connString, new[] { "DELETE FROM PONUDA_RACUN WHERE PONUDA_ID = " + odobrenjeId,
                "INSERT INTO PONUDA_RACUN (RACUN_ID, PONUDA_ID) VALUES (" + racunId + ", " + odobrenjeId + ")" }, true) > 0;
        }

        /// <summary>
        /// The invoice a number refers to: "12" or the fiscal form "12/PP1/1"; the latest one when
        /// several carry it. long.MinValue when there is none.
        /// </summary>
        public long pronadjiRacun(string brojRacuna)
        {
            string[] dijelovi = (brojRacuna ?? "").Split('/', '-').Select(s => s.Trim()).ToArray();
            long broj;
            if (!long.TryParse(dijelovi[0], out broj))
                return long.MinValue;
            string sql = "SELECT ID FROM RACUN WHERE REDNI_BROJ = @broj";
            List<SqlParameter> par = new List<SqlParameter> { new SqlParameter("@broj", broj) };
            if (dijelovi.Length == 3)
            {
                sql += " AND OPP = @opp AND ONU = @onu";
                par.Add(new SqlParameter("@opp", dijelovi[1]));
                par.Add(new SqlParameter("@onu", Vrijednost.uLong(dijelovi[2])));
            }
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, sql + " ORDER BY DATUM DESC", "RACUN", par);
            return dt.Rows.Count > 0 ? Vrijednost.uLong(dt.Rows[0][0]) : long.MinValue;
        }

        /// <summary>
        /// Makes an invoice from an offer or work order, or from dispatch notes of one customer: dated
        /// today, numbered in the invoice sequence, with the document's customer, payment, delivery date
        /// and lines, the note naming the documents, and the accompanying document's JIR/ZKI. The links
        /// go to PONUDA_RACUN; goods of dispatch notes have left the warehouse already. Returns the
        /// invoice ID, long.MinValue with greska set when the documents can't make one.
        /// </summary>
        public long napraviRacunIzDokumenata(long[] ponudeIds, out string greska)
        {
            greska = null;
            PonudaManager pm = new PonudaManager();
            List<Ponuda> dokumenti = ponudeIds.Select(id => pm.vratiOpsirnuPonuda(id)).ToList();
            if (dokumenti.Count == 0)
                greska = Konstante.GetTranslation("MessageSelectProformaFromWhichYouWantToMakeInvoice");
            else if (ponudeIds.Any(dokumentImaRacun))
                greska = Konstante.GetTranslation(dokumenti.Count > 1 ? "OneOfTheSelectedDocumentsIsAlreadyLinkedToTheBill" : "YouHaveAlreadyIssuedAnBillUnderThisDocument");
            else if (dokumenti.Any(d => d.StrankaID != dokumenti[0].StrankaID))
                greska = Konstante.GetTranslation("InvoiceFromDispatchCanBeCreatedForSingleCustomerOnly");
            else if (dokumenti.Count > 1 && dokumenti.Any(d => d.vrstaDokumenta != Konstante.ponudaVrstaDokumentaOtpremnica))
                greska = Konstante.GetTranslation("MessageSelectProformaFromWhichYouWantToMakeInvoice");
            if (greska != null)
                return long.MinValue;

            Ponuda prvi = dokumenti[0];
            bool izOtpremnice = prvi.vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica;
            RacunManager rm = new RacunManager();
            Racun r = new Racun();
            r.ID = rm.vratiSljedeciRacunID();
            r.datum = r.DatumIspisa = DateTime.Now;
            r.Godina = r.datum.Year;
            r.StrankaID = prvi.StrankaID;
            r.ZaposleniID = prvi.ZaposleniID;
            r.OIB_operatera = new ZaposleniManager().vratiZaposlenog(prvi.ZaposleniID).OIB;
            r.R1_2 = prvi.R1_2;
            r.NacinPlacanja = prvi.NacinPlacanja;
            r.Placeno = prvi.Placeno;
            r.DatumDospijeca = r.datum.AddDays(r.R1_2 ? PodaciOTvrtci.pretpostavljeniDaniZaDatumDospijeca : 0);
            r.DatumIsporukeOd = r.DatumIsporukeDo = prvi.DatumIsporukeOd == DateTime.MinValue ? r.datum : prvi.DatumIsporukeOd;
            r.naslov = prvi.naslov;
            r.VrstaEURacuna = prvi.VrstaEURacuna;
            r.Tecaj = prvi.Tecaj;
            r.Valuta = prvi.Valuta;
            r.PoslovniProces = PodaciOTvrtci.POSLOVNI_PROCES_DEFAULT;
            r.redniBroj = rm.vratiSljedeciRedniBrojRacunaUTekucojGodini(r.Godina, r.R1_2, r.NacinPlacanja, r.ID);
            r.oznakaPoslovnogProstora = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(r.R1_2);
            r.oznakaNaplatnogUredjaja = PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(r.R1_2, r.NacinPlacanja);
            r.JIR = RacunManager.jirNijeDobiven;
            r.ZKI_PD = prvi.ZKI;
            r.JIR_PD = prvi.JIR;
            string brojevi = string.Join(", ", dokumenti.Select(d => Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(d.redniBroj.ToString(), d.oznakaPoslovnogProstora, d.oznakaNaplatnogUredjaja, d.Godina, true)));
            r.Napomena = (izOtpremnice ? (dokumenti.Count > 1 ? "Račun po otpremnicama: " : "Račun po otpremnici ") : prvi.vrstaDokumenta == Konstante.ponudaVrstaDokumentaNalog ? "Račun po radnom nalogu " : "Račun po ponudi ") + brojevi + "." +
                (string.IsNullOrEmpty(PodaciOTvrtci.napomenaVeliki) ? "" : "|" + PodaciOTvrtci.napomenaVeliki);

            PonudaPostavkaMaterijaliManager ppmm = new PonudaPostavkaMaterijaliManager();
            PonudaPostavkaRadoviManager pprm = new PonudaPostavkaRadoviManager();
            RacunPostavkaMaterijal[] materijali = ponudeIds.SelectMany(id => ppmm.VratiPonudaPostavkeMaterijalaKaoObjekteRacuna(id)).ToArray();
            RacunPostavkaRad[] radovi = ponudeIds.SelectMany(id => pprm.VratiPonudaPostavkeRadovaKaoObjekteRacuna(id)).ToArray();
            r.Ukupno = RacunManager.izracunajUkupno(r.datum, materijali, radovi);

            if (!rm.unosRacuna(r, materijali, new RacunPostavkaMaterijaliManager(), radovi, new RacunPostavkaRadoviManager(), 0, null, null, izOtpremnice, 0, null, ponudeIds[0]))
            {
                greska = Konstante.GetTranslation("ThereWasAnErrorWhileSavingTheDocument");
                return long.MinValue;
            }
            if (ponudeIds.Length > 1)
                DataManager.ExecuteNonQuery(Konstante.connString, ponudeIds.Skip(1).Select(id => "INSERT INTO PONUDA_RACUN (RACUN_ID, PONUDA_ID) VALUES (" + r.ID + ", " + id + ")").ToArray(), true);
            return r.ID;
        }

        /// <summary>Stores the outcome of sending the accompanying document to the tax authority.</summary>
        public void fiskalUpdate(Ponuda p)
        {
            DataManager.ExecuteNonQueryParam(Konstante.connString, "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, FISKALIZIRAN = @fisk, ONDR = @ondr, " +
                "DATUM_FISK = @datum, JIR = @jir, ZKP = @zkp WHERE ID = @id", tableName, new List<SqlParameter> {
                new SqlParameter("@fisk", p.racunFiskaliziran), new SqlParameter("@ondr", p.oznakaNaknadeDostaveRacuna), new SqlParameter("@datum", Vrijednost.zaBazu(p.datumDostaveFisk)),
                new SqlParameter("@jir", p.JIR ?? ""), new SqlParameter("@zkp", p.ZKI ?? ""), new SqlParameter("@id", p.ID) });
        }
    }
}
