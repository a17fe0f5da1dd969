/*
 * Lists the invoices of a date range and runs actions on the selected one. osvjezi passes the
 * period, the retail-only flag and the search text to vratiRacune, binds the result to the grid
 * and totals UKUPNO. It runs on load, on every search and whenever an invoice window opened from
 * here closes. Each row action first asks izabraniRacun for the current ID, which is -1, after a
 * message, when no row is chosen. The static stornirajRacun and posaljiEracun take only a parent
 * form and an ID, and ispisNaPOS only an ID, so they can be called without this list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// The invoices of a period (GlavniForm's "Računi"): search by customer or number, open one in
    /// FormIzradaRacuna, print it (A4 report or the receipt printer), cancel it with a storno invoice,
    /// send it as an e-invoice.
    /// </summary>
    public partial class FormRacuni : FormParent
    {
        protected RacunManager racunManager = new RacunManager();
        /// <summary>Only retail invoices (not R1/R2), as FormRacuniMali lists them.</summary>
        protected bool samoMaloprodajni = false;

        /// <summary>
        /// The full list, with R1/R2 invoices included.
        /// </summary>
        public FormRacuni() : this(false)
        {
        }

        /// <summary>
        /// Opens on the period from the first day of the current month to today.
        /// </summary>
        protected FormRacuni(bool samoMaloprodajni)
        {
            this.samoMaloprodajni = samoMaloprodajni;
            InitializeComponent();
            if (samoMaloprodajni)
                Text = "Mali računi";
            labelHeader.Text = Text;
            dateTimePickerOd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateTimePickerDo.Value = DateTime.Today;
        }

        private void FormRacuni_Load(object sender, EventArgs e)
        {
            osvjezi();
        }

        /// <summary>
        /// The invoices dated in the period, newest first, with the display columns BROJ (number/year),
        /// STRANKA_NAZIV and PLACENO_TEKST; trazi keeps those whose customer or number contains it.
        /// </summary>
        internal static DataTable vratiRacune(DateTime datumOd, DateTime datumDo, bool samoMaloprodajni, string trazi)
        {
            // Invoices are left-joined to the customer table, so an invoice whose customer is not
            // found is still listed. With samoMaloprodajni, only rows whose R1_2 is 0 or NULL
            // remain.
            string sql = "SELECT R.ID, R.GODINA, R.REDNI_BROJ, R.DATUM, R.UKUPNO, R.NACIN_PLACANJA, R.PLACENO, R.JIR, R.E_RACUN_LAST_STATUS," +
                " F.IME_PREZIME_NAZIV, F.IME AS F_IME, F.PREZIME AS F_PREZIME, F.NAZIV AS F_NAZIV" +
                " FROM RACUN AS R LEFT JOIN FIZICKA AS F ON F.ID = R.STRANKA WHERE R.DATUM BETWEEN @od AND @do" +
                (samoMaloprodajni ? " AND (R.R1_2 = 0 OR R.R1_2 IS NULL)" : "") + " ORDER BY R.DATUM DESC, R.REDNI_BROJ DESC";
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, sql, "RACUN", new List<SqlParameter> {
                new SqlParameter("@od", Konstante.vratiDatumPocetakDana(datumOd)), new SqlParameter("@do", Konstante.vratiDatumKrajDana(datumDo)) });
            dt.Columns.Add("BROJ", typeof(string));
            dt.Columns.Add("STRANKA_NAZIV", typeof(string));
            dt.Columns.Add("PLACENO_TEKST", typeof(string));
            // The search text is trimmed and lower-cased once; when it is empty, every row stays.
            // The customer name is lower-cased before comparing, while the number is compared as
            // it is. For example, "15/" finds invoice 15 of any year, and also 115.
            trazi = (trazi ?? "").Trim().ToLower();
            // Loops over a copy of the rows, so removing a row that does not match does not
            // disturb the iteration.
            foreach (DataRow red in dt.Rows.Cast<DataRow>().ToList())
            {
                // The number is shown as sequence/year.
                red["BROJ"] = Vrijednost.uLong(red["REDNI_BROJ"]) + "/" + Vrijednost.uLong(red["GODINA"]);
                red["STRANKA_NAZIV"] = RacunManager.nazivStranke(red);
                red["PLACENO_TEKST"] = Vrijednost.uBool(red["PLACENO"]) ? "DA" : "NE";
                if (trazi != "" && !red["STRANKA_NAZIV"].ToString().ToLower().Contains(trazi) && !red["BROJ"].ToString().Contains(trazi))
                    dt.Rows.Remove(red);
            }
            return dt;
        }

        protected void osvjezi()
        {
            DataTable dt = vratiRacune(dateTimePickerOd.Value, dateTimePickerDo.Value, samoMaloprodajni, textBoxTrazi.Text);
            dataGridViewRacuni.DataSource = dt;
            // Sums only the rows left after filtering, so the total matches what the grid shows.
            labelUkupno.Text = "Ukupno: " + Konstante.vratiStringSDvijeDecimale(dt.Rows.Cast<DataRow>().Sum(r => Vrijednost.uDouble(r["UKUPNO"])), true);
        }

        /// <summary>The ID of the invoice in the current row, -1 (and a message) when none is chosen.</summary>
        private long izabraniRacun()
        {
            // Covers an empty grid as well as a grid with no current row.
            if (dataGridViewRacuni.CurrentRow == null || dataGridViewRacuni.CurrentRow.Index < 0)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzabrati();
                return -1;
            }
            // Reads the hidden ID column, which is still bound even though it is not visible.
            return Vrijednost.uLong(dataGridViewRacuni.CurrentRow.Cells["ColumnID"].Value);
        }

        private void buttonTrazi_Click(object sender, EventArgs e)
        {
            osvjezi();
        }

        private void textBoxTrazi_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                // Keeps Enter from reaching the text box as a keystroke once the search has
                // started.
                e.SuppressKeyPress = true;
                osvjezi();
            }
        }

        private void buttonNovi_Click(object sender, EventArgs e)
        {
            // A new invoice opens only after a customer has been chosen.
            if (odaberiStranku())
                otvori(new FormIzradaRacuna());
        }

        /// <summary>The customer of a new invoice, left in Posrednik.fizicka as FormIzradaRacuna expects it.</summary>
        protected virtual bool odaberiStranku()
        {
            // The legal-entity default is passed on only when the list is not retail-only.
            // Subclasses may override how the customer is chosen.
            return new FormStranka(!samoMaloprodajni && PodaciOTvrtci.DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA).ShowDialog() == DialogResult.OK;
        }

        private void buttonOtvori_Click(object sender, EventArgs e)
        {
            long id = izabraniRacun();
            if (id != -1)
                otvori(new FormIzradaRacuna(id));
        }

        private void dataGridViewRacuni_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header row gives RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
                buttonOtvori_Click(sender, e);
        }

        /// <summary>The invoice window opens beside this list; the list is read again when it closes.</summary>
        private void otvori(FormIzradaRacuna forma)
        {
            // The invoice window joins this list's MDI parent when there is one.
            if (MdiParent != null)
                forma.MdiParent = MdiParent;
            // Reloads this list each time that window closes, so new or changed invoices show up.
            forma.FormClosed += delegate { osvjezi(); };
            forma.Show();
            forma.Focus();
        }

        private void buttonIspis_Click(object sender, EventArgs e)
        {
            long id = izabraniRacun();
            if (id != -1)
                new FormIspisRacunaReport(id).Show();
        }

        /// <summary>Prints the invoice again on the receipt printer, marked as a copy.</summary>
        private void buttonIspisPOS_Click(object sender, EventArgs e)
        {
            long id = izabraniRacun();
            if (id != -1)
                ispisNaPOS(id, true);
        }

        /// <summary>
        /// Loads the invoice, its goods and service lines and its payment methods, and hands them
        /// to the receipt printer. kopija is passed straight through.
        /// </summary>
        internal static void ispisNaPOS(long racunId, bool kopija)
        {
            Racun racun = new RacunManager().vratiRacunKaoObjekt(racunId);
            new IspisUgostiteljstvo().ispisRacunaObicnih(racun, new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekte(racunId, true),
                new RacunPostavkaRadoviManager().VratiRacunPostavkeRadovaKaoObjekte(racunId), racun.ZaposleniImePrezime, kopija,
                new NacinPlacanjaRacunaManager().vratiNacinaPlacanja(racunId));
        }

        private void buttonStorno_Click(object sender, EventArgs e)
        {
            long id = izabraniRacun();
            if (id == -1)
                return;
            // Any answer other than OK stops the cancellation.
            if (Konstante.porukaUpozorenjaYes_No("Želite li stornirati izabrani račun?", true, "DA", "NE") != DialogResult.OK)
                return;
            long stornoId;
            string poruka;
            if (stornirajRacun(this, id, out stornoId, out poruka))
            {
                Racun storno = racunManager.vratiRacunKaoObjekt(stornoId, false);
                // poruka is either empty or begins with a space, so it reads as a second sentence
                // after the storno number.
                Konstante.porukaUpozorenja("Izrađen je storno račun br. " + storno.redniBroj + "/" + storno.Godina + "." + poruka);
                osvjezi();
            }
            else
            {
                Konstante.porukaUpozorenja(poruka);
            }
        }

        /// <summary>
        /// Cancels an invoice with a new one of the opposite sign: same customer, payment and lines with
        /// negative quantities and amounts (the goods go back to the warehouse), numbered in the current
        /// year and dated now, linked in RACUNI_STORNIRANI and fiscalised like any invoice. An invoice
        /// already cancelled or itself a storno is refused. poruka says why, or how fiscalisation went.
        /// </summary>
        public static bool stornirajRacun(Form forma, long racunId, out long stornoId, out string poruka)
        {
            stornoId = -1;
            poruka = "";
            RacunManager rm = new RacunManager();
            long izvorni;
            // Three refusals come before anything is written: the invoice is itself a storno, it
            // already has a row in RACUNI_STORNIRANI, or it does not exist.
            if (rm.RacunJeStornoNekgDrugogRacuna(racunId, out izvorni))
            {
                poruka = "Izabrani račun je storno drugog računa i ne može se stornirati!";
                return false;
            }
            if (DataManager.SelectInt("SELECT COUNT(*) FROM RACUNI_STORNIRANI WHERE RACUN_ID = " + racunId) > 0)
            {
                poruka = "Izabrani račun je već storniran!";
                return false;
            }
            Racun r = rm.vratiRacunKaoObjekt(racunId, false);
            // A missing invoice shows up as a loaded object whose ID differs from the one asked
            // for.
            if (r.ID != racunId)
            {
                poruka = "Račun ne postoji!";
                return false;
            }
            RacunPostavkaMaterijaliManager rpmm = new RacunPostavkaMaterijaliManager();
            RacunPostavkaRadoviManager rprm = new RacunPostavkaRadoviManager();
            RacunPostavkaMaterijal[] postavke = rpmm.VratiRacunPostavkeMaterijalaKaoObjekte(racunId, true);
            RacunPostavkaRad[] radovi = rprm.VratiRacunPostavkeRadovaKaoObjekte(racunId);
            // The lines loaded from the original are negated in place and saved as the storno's
            // lines. Unit prices keep their sign, so quantity × price still gives the negated net;
            // for example, 3 × 10.00 becomes -3 with a net of -30.00.
            foreach (RacunPostavkaMaterijal p in postavke)
            {
                p.Kolicina = -p.Kolicina;
                p.CijenaUkupno = -p.CijenaUkupno;
                p.CijenaSPDV = -p.CijenaSPDV;
                p.CijenaUkupnoSPDViPopustom = -p.CijenaUkupnoSPDViPopustom;
                p.iznosPovratneNaknade = -p.iznosPovratneNaknade;
            }
            foreach (RacunPostavkaRad p in radovi)
            {
                p.Kolicina = -p.Kolicina;
                p.CijenaUkupno = -p.CijenaUkupno;
                p.CijenaSPDV = -p.CijenaSPDV;
                p.CijenaUkupnoSPDViPopustom = -p.CijenaUkupnoSPDViPopustom;
            }

            // Uses the logged-in employee, or else the default one. When neither exists, the
            // original's employee is used with an empty OIB.
            Zaposleni zaposleni = Posrednik.zaposleni ?? Posrednik.defaultZaposleni;
            DateTime sada = DateTime.Now;
            Racun s = new Racun();
            s.ID = rm.vratiSljedeciRacunID();
            s.Godina = sada.Year;
            // The number is taken from the current year's series for the original's R1/R2 kind and
            // payment method.
            s.redniBroj = rm.vratiSljedeciRedniBrojRacunaUTekucojGodini(sada.Year, r.R1_2, r.NacinPlacanja, -1);
            s.datum = s.DatumIspisa = s.DatumDospijeca = sada;
            s.DatumIsporukeOd = r.DatumIsporukeOd;
            s.DatumIsporukeDo = r.DatumIsporukeDo;
            s.StrankaID = r.StrankaID;
            s.ZaposleniID = zaposleni != null ? zaposleni.Id : r.ZaposleniID;
            s.OIB_operatera = zaposleni != null ? zaposleni.OIB : "";
            s.R1_2 = r.R1_2;
            s.NacinPlacanja = r.NacinPlacanja;
            s.Placeno = true;
            s.naslov = r.naslov;
            s.PoslovniProces = r.PoslovniProces;
            s.VrstaEURacuna = r.VrstaEURacuna;
            s.Tecaj = r.Tecaj;
            s.Valuta = r.Valuta;
            s.Napomena = "Storno računa br. " + r.redniBroj + "/" + r.Godina + " od " + r.datum.ToShortDateString();
            // The premises and device marks are chosen from the storno's own R1/R2 kind and
            // payment method, which are the same as the original's.
            s.oznakaPoslovnogProstora = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(s.R1_2);
            s.oznakaNaplatnogUredjaja = PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(s.R1_2, s.NacinPlacanja);
            // Starts without a JIR; the fiscalisation below may fill it in.
            s.JIR = RacunManager.jirNijeDobiven;
            s.Ukupno = -r.Ukupno;
            // The storno and its lines are saved first. The link row is written only after a
            // successful save, so when saving fails the original has no RACUNI_STORNIRANI row and
            // can still be cancelled.
            if (!rm.unosRacuna(s, postavke, rpmm, radovi, rprm))
            {
                poruka = "Storno račun nije spremljen!";
                return false;
            }
            stornoId = s.ID;
            DataManager.ExecuteNonQueryParam(Konstante.connString,
                "INSERT INTO RACUNI_STORNIRANI (RACUN_ID, ZAPOSLENI_ID, DATUM_VRIJEME, STORNO_RACUN_ID, SYNC_WITH_SERVER) VALUES (@racun, @zaposleni, @datum, @storno, 0)",
                "RACUNI_STORNIRANI", new List<SqlParameter> { new SqlParameter("@racun", racunId), new SqlParameter("@zaposleni", s.ZaposleniID),
                    new SqlParameter("@datum", sada), new SqlParameter("@storno", s.ID) });
            // Fiscalises only when fiscalisation is enabled and the storno needs it.
            // fiskalUpdateOdmah runs after every attempt, and poruka records whether the attempt
            // succeeded.
            if (PodaciOTvrtci.FISKALIZACIJA && RacunManager.trebaFiskalizirati(s))
            {
                RacunManager.pokusajFiskalizirati(forma, s, postavke, radovi);
                rm.fiskalUpdateOdmah(s);
                poruka = s.racunFiskaliziran ? " Storno je fiskaliziran." : " Storno nije fiskaliziran, fiskalizirat će se naknadno.";
            }
            return true;
        }

        private void buttonPosaljiEracun_Click(object sender, EventArgs e)
        {
            long id = izabraniRacun();
            string poruka;
            if (id != -1)
            {
                // The result is not used here, because posaljiEracun already shows poruka. The
                // list is reloaded so the e-invoice column shows the new status.
                posaljiEracun(this, racunManager, id, out poruka);
                osvjezi();
            }
        }

        /// <summary>
        /// Sends the invoice as an e-invoice: a bank-transfer invoice to a legal entity that has not
        /// been accepted already. It goes through moj-eRačun or ePoslovanje when the settings say so,
        /// otherwise through FINA; each records the outcome in RACUN_E_RACUN (FINA's own client also tells
        /// the user how it went). poruka holds why nothing was sent, or the intermediary's answer; it is also shown.
        /// </summary>
        public static bool posaljiEracun(Form forma, RacunManager racunManager, long racunId, out string poruka)
        {
            bool poslano = posalji(forma, racunManager, racunId, out poruka);
            // The default route returns with poruka empty, so nothing more is shown for it here.
            if (!string.IsNullOrEmpty(poruka))
                Konstante.porukaUpozorenja(poruka);
            return poslano;
        }

        static bool posalji(Form forma, RacunManager racunManager, long racunId, out string poruka)
        {
            poruka = "";
            Racun racun = racunManager.vratiRacunKaoObjekt(racunId, false);
            // Both conditions must hold: payment by bank transfer and R1_2 set. Otherwise the
            // invoice is refused before anything is built.
            if (racun.NacinPlacanja != Konstante.nacinaPlacanjaVIRMAN || !racun.R1_2)
            {
                poruka = "Ne možete poslati e-račun koji nema način plaćanja VIRMAN/Transakcijski račun i kojemu stranka nije pravna osoba!";
                return false;
            }
            string servis;
            // An invoice already accepted through any route is not sent again; servis names the
            // route that accepted it.
            if (AlmeNix.eRacunB2G.eRacunB2G.DokumentJeUspjesnoZaprimljen(racunId, out servis, 1))
            {
                poruka = "Račun je već poslan i zaprimljen (" + servis + ")!";
                return false;
            }
            AlmeNix.eRacunB2G.eRacunB2G b2g = new AlmeNix.eRacunB2G.eRacunB2G();
            string xml;
            bool ePoslovanje = PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr;
            // When neither intermediary is selected, the default client builds the invoice, sends
            // it and records the outcome by itself.
            if (!PodaciOTvrtci.eRacunSaljiRacunePutemMer && !ePoslovanje)
                return b2g.PosaljiRacun(racunId, forma, out xml, out racun);

            // This call, with two extra arguments, is expected to leave the invoice XML in xml. A
            // false result or empty XML stops here, and nothing is sent or recorded.
            if (!b2g.PosaljiRacun(racunId, forma, out xml, out racun, false, true) || string.IsNullOrEmpty(xml))
            {
                poruka = "e-Račun nije izrađen!";
                return false;
            }
            bool poslano;
            eRacun.eRacunStatus status = new eRacun.eRacunStatus();
            if (ePoslovanje)
            {
                // Waits synchronously for the reply. The invoice counts as sent only when no error
                // came back and the reply carries a non-zero ID.
                var odgovor = AlmeNix.eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton.SendAsync(xml).Result;
                poslano = odgovor.error == null && odgovor.id != 0;
                status.serviceMiddlemanName = "ePoslovanje";
                status.messageId = odgovor.id.ToString();
                status.errorMessage = poslano ? "" : odgovor.error?.Error + ": " + odgovor.error?.Details;
            }
            else
            {
                // This client returns its reply directly. A null reply counts as a failure and
                // leaves the message and invoice IDs empty.
                var odgovor = AlmeNix.eRacunMer.eRacunMer.eRacunMerSingelton.SendAsync(xml);
                poslano = odgovor != null && odgovor.error == null && odgovor.ElectronicId != 0;
                status.serviceMiddlemanName = "MER";
                status.messageId = odgovor != null ? odgovor.ElectronicId.ToString() : "";
                status.invoiceId = odgovor != null ? odgovor.DocumentNr ?? "" : "";
                status.errorMessage = odgovor != null && odgovor.error != null ? odgovor.error.Error + ": " + odgovor.error.Details : "";
            }
            // Both routes record the outcome the same way: code 10 "Zaprimljen" on success, or
            // code 50 "Odbijen" with error code 1 otherwise.
            status.racunId = (int)racunId;
            status.datumRacuna = racun.datum;
            status.messageAckStatusCode = poslano ? "10" : "50";
            status.messageAckStatusText = poslano ? "Zaprimljen" : "Odbijen";
            if (!poslano)
                status.errorCode = "1";
            AlmeNix.eRacunB2G.eRacunB2G.UpisiStatus(status);
            // The intermediary's error text is appended only on failure.
            poruka = poslano ? "Račun uspješno poslan!" : "Račun NIJE USPJEŠNO POSLAN! " + status.errorMessage;
            return poslano;
        }
    }
}
