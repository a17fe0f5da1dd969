/*
 * A Windows Forms window that builds one document's header and its goods and service lines. Both
 * constructors set the document type and EU fields, then call pripremi to wire the buttons. They
 * then either fill defaults for a new document or load a stored header. ponudaId stays
 * long.MinValue until the first spremi, which stores the header and assigns the ID. Adding a line,
 * printing, making an invoice, fiscalising and linking a credit note all call spremi first. Lines
 * go to storage immediately through the line managers, and osvjezi reloads the grids and totals
 * from there. Once zakljucaj sets zakljucan, spremi refuses and lines can no longer be deleted.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AlmeNix.Fiskalizacija;

namespace AlmeNix
{
    /// <summary>
    /// Making and changing one document of PONUDA: an offer, work order, dispatch note or credit note
    /// (vrstaDokumenta, one of Konstante.ponudaVrstaDokumenta*) for the chosen customer, with goods and
    /// services, totals and VAT. The header is stored with the first line or on SPREMI; lines are
    /// stored as they are added. A fiscalised document, or one an invoice was made from, can only be
    /// printed. Dispatch notes take their goods off the warehouse; dispatch notes and work orders are
    /// fiscalised as accompanying documents in Croatia; a credit note is linked to its invoice.
    /// </summary>
    public partial class FormIzradaPonude : FormParent
    {
        /// <summary>
        /// Set once by a constructor; pripremi uses it for the title and which buttons show, and
        /// each added or deleted goods line uses it to build warehouse commands.
        /// </summary>
        string vrstaDokumenta;
        bool EUracun;
        /// <summary>
        /// The kind passed to FormIzborVrsteRacunaEU.EUracunBezPDVa; stored as VrstaEURacuna, which
        /// is 0 for ordinary documents.
        /// </summary>
        int EUvrsta;
        /// <summary>
        /// long.MinValue means nothing is stored yet: osvjezi shows empty grids, spremi takes the
        /// next ID, and closing the window saves nothing.
        /// </summary>
        long ponudaId = long.MinValue;
        /// <summary>The stored header: number, marks, JIR; filled in again on every save.</summary>
        Ponuda ponuda = new Ponuda();
        /// <summary>
        /// The chosen customer; spremi refuses while it is null or has an empty name.
        /// </summary>
        Stranka fizicka;
        /// <summary>
        /// May be null; spremi then stores employee 0 and the box stays empty.
        /// </summary>
        Zaposleni zaposleni;
        /// <summary>
        /// The goods item chosen in the entry row; set back to null after its line is added, so
        /// each new line needs a fresh choice.
        /// </summary>
        Materijal materijal;
        Rad rad;
        /// <summary>
        /// Set only by zakljucaj and never cleared while the window is open.
        /// </summary>
        bool zakljucan;
        /// <summary>
        /// pm reads the full stored header; pdm saves the header, gives IDs and handles fiscal data
        /// and invoice links; ppmm and pprm store and read goods and service lines.
        /// </summary>
        readonly PonudaManager pm = new PonudaManager();
        readonly PonudaDokumentManager pdm = new PonudaDokumentManager();
        readonly PonudaPostavkaMaterijaliManager ppmm = new PonudaPostavkaMaterijaliManager();
        readonly PonudaPostavkaRadoviManager pprm = new PonudaPostavkaRadoviManager();

        /// <summary>A new document of the type for the customer just chosen (Posrednik.fizicka).</summary>
        public FormIzradaPonude(string vrstaDokumenta)
            : this(vrstaDokumenta, false, 0, "", Posrednik.fizicka != null ? Posrednik.fizicka.Id : long.MinValue)
        {
        }

        /// <summary>
        /// A new document for customer strankaId. EUracun marks an EU, export or construction document of
        /// the kind EUvrsta (FormIzborVrsteRacunaEU): its note EUnapomena leads the notes, and the kinds
        /// without VAT charge none.
        /// </summary>
        public FormIzradaPonude(string vrstaDokumenta, bool EUracun, int EUvrsta, string EUnapomena, long strankaId)
        {
            InitializeComponent();
            this.vrstaDokumenta = vrstaDokumenta;
            this.EUracun = EUracun;
            this.EUvrsta = EUvrsta;
            // Storing 0 for non-EU documents lets the stored-document constructor rebuild EUracun
            // from VrstaEURacuna > 0.
            ponuda.vrstaDokumenta = vrstaDokumenta;
            ponuda.VrstaEURacuna = EUracun ? EUvrsta : 0;
            if (EUracun)
            {
                // EU documents start with exchange rate 1 and the currency valid for today's date.
                ponuda.Tecaj = 1.0;
                ponuda.Valuta = Common.Constants.vratiValutuPoDatumu(DateTime.Now, false);
            }
            // Must run after vrstaDokumenta is set, since the title and button visibility depend
            // on it.
            pripremi();
            zaposleni = Posrednik.defaultZaposleni;
            // long.MinValue means no customer; the one-argument constructor passes it when
            // Posrednik.fizicka is null.
            if (strankaId != long.MinValue)
                postaviStranku(new StrankaManager().vratiFizicku(strankaId));
            // Notes are kept as one string with '|' between lines. EU note "A" on an offer with
            // company note "B" gives "A|B", shown as two lines. RemoveEmptyEntries means a non-EU
            // document that is not an offer gets no lines rather than one empty line.
            string napomena = (EUracun ? EUnapomena + "|" : "") + (vrstaDokumenta == Konstante.ponudaVrstaDokumentaPonuda ? PodaciOTvrtci.napomenaVelikiPonude : "");
            textBoxNapomena.Lines = napomena.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            // A preview number from the current year, R1 box and payment method, taken after
            // postaviStranku has set those; the stored number is assigned by spremi.
            textBoxBroj.Text = RacunManager.vratiSljedeciRedniBrojRacuna(DateTime.Now.Year, checkBoxR1_2.Checked, comboBoxNacinPlacanja.Text, vrstaDokumenta, 0, false).ToString();
            prikaziZaposlenog();
            // With no ID yet, osvjezi sums empty arrays, so every total shows zero.
            osvjezi();
        }

        /// <summary>A stored document, opened to change, print or fiscalise it.</summary>
        public FormIzradaPonude(long ponudaId)
        {
            InitializeComponent();
            this.ponudaId = ponudaId;
            // The type and EU kind come from the stored header and must be set before pripremi
            // runs.
            ponuda = pm.vratiOpsirnuPonuda(ponudaId);
            vrstaDokumenta = ponuda.vrstaDokumenta;
            EUvrsta = ponuda.VrstaEURacuna;
            EUracun = EUvrsta > 0;
            pripremi();
            // Shown in the fiscal form built from sequence number, premises mark and device mark.
            textBoxBroj.Text = FiskalizacijaHRV.vratiBrojRacuna(ponuda.redniBroj.ToString(), ponuda.oznakaPoslovnogProstora, ponuda.oznakaNaplatnogUredjaja, ponuda.Godina, true);
            dateTimePickerDatum.Value = ponuda.datum;
            // DateTime.MinValue means the date was never stored; the picker keeps its default,
            // which also avoids a value below the DateTimePicker's MinDate.
            if (ponuda.DatumDospijeca != DateTime.MinValue)
                dateTimePickerDospijece.Value = ponuda.DatumDospijeca;
            if (ponuda.DatumIsporukeOd != DateTime.MinValue)
                dateTimePickerIsporuka.Value = ponuda.DatumIsporukeOd;
            fizicka = new StrankaManager().vratiFizicku(ponuda.StrankaID);
            textBoxStranka.Text = fizicka.ImePrezimeNaziv;
            zaposleni = new ZaposleniManager().vratiZaposlenog(ponuda.ZaposleniID);
            prikaziZaposlenog();
            checkBoxR1_2.Checked = ponuda.R1_2;
            checkBoxPlaceno.Checked = ponuda.Placeno;
            comboBoxNacinPlacanja.Text = ponuda.NacinPlacanja;
            textBoxNaslov.Text = ponuda.naslov;
            // Unlike the new-document constructor, empty parts are kept so blank note lines come
            // back as stored; null notes give one empty line.
            textBoxNapomena.Lines = (ponuda.Napomena ?? "").Split('|');
            long racunId;
            // A credit note already linked shows its invoice's number on the link button.
            if (vrstaDokumenta == Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje && pm.provjeriVezuOdobrenjaIRacuna(ponudaId, out racunId))
                prikaziRacunOdobrenja(racunId);
            // A fiscalised document is always locked. An invoice made from the document locks it,
            // except for credit notes, whose link is to the invoice they correct.
            if (ponuda.racunFiskaliziran || (vrstaDokumenta != Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje && pdm.dokumentImaRacun(ponudaId)))
                zakljucaj();
            // Called last because totals depend on the date picker, which was set above.
            osvjezi();
        }

        /// <summary>What both constructors share: header, payment methods, which buttons the document type has.</summary>
        void pripremi()
        {
            // Sets both the header label and the window caption.
            labelHeader.Text = Text = "IZRADA - " + vrstaDokumenta;
            comboBoxNacinPlacanja.Items.AddRange(Konstante.naciniPlacanja);
            // The result of spremi is ignored here; any refusal is already shown as a message
            // inside it.
            userControlButtonSave1.buttonOK.Click += (s, e) => spremi();
            userControlButtonPrint1.buttonPrint.Click += buttonIspis_Click;
            userControlButtonCancel1.buttonCancel.Click += (s, e) => Close();
            // Only types PonudaDokumentManager.prateciDokument accepts can be fiscalised from this
            // window.
            buttonFiskaliziraj.Visible = PonudaDokumentManager.prateciDokument(vrstaDokumenta);
            buttonIzradiRacun.Visible = vrstaDokumenta != Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje;
            buttonRacunOdobrenja.Visible = vrstaDokumenta == Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje;
        }

        /// <summary>A legal entity gets VP (R1) and bank transfer with the usual days to pay; a private customer the retail payment.</summary>
        void postaviStranku(Stranka s)
        {
            fizicka = s;
            textBoxStranka.Text = s.ImePrezimeNaziv;
            checkBoxR1_2.Checked = s.Pravna;
            comboBoxNacinPlacanja.Text = s.Pravna ? Konstante.nacinaPlacanjaVIRMAN : PodaciOTvrtci.DEFAULT_NACIN_PLACANJA_MP;
            // A legal entity gets today plus the default number of days; a private customer's due
            // date is today.
            dateTimePickerDospijece.Value = DateTime.Now.AddDays(s.Pravna ? PodaciOTvrtci.pretpostavljeniDaniZaDatumDospijeca : 0);
        }

        void prikaziZaposlenog()
        {
            // Trim removes the space when a first or last name is empty; no employee shows an
            // empty box.
            textBoxZaposleni.Text = zaposleni == null ? "" : (zaposleni.Ime + " " + zaposleni.Prezime).Trim();
        }

        void prikaziRacunOdobrenja(long racunId)
        {
            // Only the invoice's number parts and year are read, to label the button.
            FiskalRacun r = new RacunManager().vratiRedniBrojIdatumZaOdobrenje(racunId);
            buttonRacunOdobrenja.Text = "RAČUN " + FiskalizacijaHRV.vratiBrojRacuna(r.redniBroj.ToString(), r.oznakaPoslovnogProstora, r.oznakaNaplatnogUredjaja, r.Godina);
        }

        void zakljucaj()
        {
            zakljucan = true;
            // Print and make-invoice stay enabled, so a locked document can still be printed or
            // invoiced.
            groupBoxDokument.Enabled = groupBoxRoba.Enabled = groupBoxUsluge.Enabled = false;
            userControlButtonSave1.Enabled = buttonFiskaliziraj.Enabled = false;
            // Only fiscalisation changes the label; a document locked by its invoice keeps the
            // normal text.
            if (ponuda.racunFiskaliziran)
                buttonFiskaliziraj.Text = "FISKALIZIRANO";
        }

        /// <summary>
        /// Stores the header from the window (a new document gets its ID and number now). False, with
        /// the reason shown, when the document can't be changed or has no customer.
        /// </summary>
        internal bool spremi()
        {
            // The message tells apart the two causes of locking: fiscalisation or an invoice
            // already issued.
            if (zakljucan)
            {
                Konstante.porukaUpozorenja(ponuda.racunFiskaliziran ? "Dokument je fiskaliziran i ne može se mijenjati!" : Konstante.GetTranslation("YouHaveAlreadyIssuedAnBillUnderThisDocument"));
                return false;
            }
            if (fizicka == null || string.IsNullOrEmpty(fizicka.ImePrezimeNaziv))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouMustSelectCustomerForThisTypeOfDocument"));
                return false;
            }
            // The ID is taken only once, so later calls update the same stored header.
            if (ponudaId == long.MinValue)
                ponudaId = pdm.vratiSljedeciID();
            ponuda.ID = ponudaId;
            ponuda.vrstaDokumenta = vrstaDokumenta;
            ponuda.StrankaID = fizicka.Id;
            ponuda.ZaposleniID = zaposleni != null ? zaposleni.Id : 0;
            ponuda.datum = dateTimePickerDatum.Value;
            ponuda.DatumDospijeca = dateTimePickerDospijece.Value;
            // Delivery from and to are both set to the one delivery date.
            ponuda.DatumIsporukeOd = ponuda.DatumIsporukeDo = dateTimePickerIsporuka.Value;
            ponuda.R1_2 = checkBoxR1_2.Checked;
            ponuda.Placeno = checkBoxPlaceno.Checked;
            ponuda.NacinPlacanja = comboBoxNacinPlacanja.Text;
            ponuda.naslov = textBoxNaslov.Text;
            // Rejoins the note lines with '|'; Trim removes only whitespace at the two ends of the
            // whole string.
            ponuda.Napomena = string.Join("|", textBoxNapomena.Lines).Trim();
            // No message is shown here on failure; callers see false and skip adding lines,
            // printing or fiscalising.
            if (!pdm.spremiZaglavlje(ponuda))
                return false;
            // The number is shown again from the header as stored, since saving fills in the
            // sequence number and marks.
            textBoxBroj.Text = FiskalizacijaHRV.vratiBrojRacuna(ponuda.redniBroj.ToString(), ponuda.oznakaPoslovnogProstora, ponuda.oznakaNaplatnogUredjaja, ponuda.datum.Year, true);
            return true;
        }

        /// <summary>The grids and totals as stored: goods, services, VAT base and tax per the rates, and the total.</summary>
        void osvjezi()
        {
            // An unsaved document binds no data and uses empty arrays, so every sum is zero.
            bool spremljen = ponudaId != long.MinValue;
            dataGridViewMaterijali.DataSource = spremljen ? ppmm.VratiPonudePostavkeMaterijala(ponudaId) : null;
            dataGridViewRadovi.DataSource = spremljen ? pprm.VratiPonudaPostavkeRadova(ponudaId) : null;
            // Lines are read again as invoice line objects so VAT and totals come from the same
            // routines invoices use.
            RacunPostavkaMaterijal[] m = spremljen ? ppmm.VratiPonudaPostavkeMaterijalaKaoObjekteRacuna(ponudaId) : new RacunPostavkaMaterijal[0];
            RacunPostavkaRad[] r = spremljen ? pprm.VratiPonudaPostavkeRadovaKaoObjekteRacuna(ponudaId) : new RacunPostavkaRad[0];
            double povratna;
            // Taxes are grouped per rate for the document date; the base and VAT boxes sum all
            // groups.
            var porezi = IspisUgostiteljstvo.vratiPorezeObicniRacuni(dateTimePickerDatum.Value, m, r, out povratna).vratiPorezeUListi();
            textBoxUkupnoRoba.Text = Konstante.vratiStringSDvijeDecimale(m.Sum(x => x.CijenaUkupnoSPDViPopustom));
            textBoxUkupnoUsluge.Text = Konstante.vratiStringSDvijeDecimale(r.Sum(x => x.CijenaUkupnoSPDViPopustom));
            textBoxOsnovica.Text = Konstante.vratiStringSDvijeDecimale(porezi.Sum(p => p.osnovica));
            textBoxPDV.Text = Konstante.vratiStringSDvijeDecimale(porezi.Sum(p => p.iznos));
            textBoxUkupno.Text = Konstante.vratiStringSDvijeDecimale(RacunManager.izracunajUkupno(dateTimePickerDatum.Value, m, r));
        }

        /// <summary>
        /// One line worked out as on the invoice: net unit price times quantity (bezPDV), plus VAT and
        /// the deposit (sPDV); the total takes the discount off the unit price before VAT and adds the
        /// deposit. Each step is rounded to BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU places unless that is -1.
        /// </summary>
        internal static void izracunajStavku(double cijena, double kolicina, double popust, double stopaPDV, double povratnaNaknada,
            out double bezPDV, out double sPDV, out double ukupno)
        {
            int d = PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU;
            // Rounding is applied after every step, not just at the end; with -1 no rounding
            // happens at all.
            Func<double, double> z = x => d == -1 ? x : Konstante.zaokruzi(x, d);
            bezPDV = z(cijena * kolicina);
            // Worked with 2 decimals: price 10, quantity 3, VAT 25 and deposit 0.5 give bezPDV 30
            // and sPDV 37.5 + 0.5 = 38. This value carries no discount.
            sPDV = z(z(bezPDV * (stopaPDV / 100 + 1)) + povratnaNaknada);
            // Same line with a 10% discount: 10 - 1 = 9, times 3 = 27, times 1.25 = 33.75, plus
            // 0.5 = 34.25.
            ukupno = z(z(z(z(cijena - cijena * popust / 100) * kolicina) * (stopaPDV / 100 + 1)) + povratnaNaknada);
        }

        /// <summary>The VAT of a line: none on EU documents without VAT, else the tax group's where one is set, else the item's rate.</summary>
        void porez(double stupanjPDV, long poreznaGrupaId, PoreznaGrupa grupa, out double stopa, out bool neoporezivo, out bool oslobodjeno)
        {
            // The item's own rate is the default; the not-taxable and exempt flags stay false
            // unless a tax group sets them.
            stopa = stupanjPDV;
            neoporezivo = oslobodjeno = false;
            // EU kinds without VAT take precedence over any tax group, leaving the rate 0 and both
            // flags false.
            if (EUracun && FormIzborVrsteRacunaEU.EUracunBezPDVa(EUvrsta))
                stopa = 0;
            else if (poreznaGrupaId != -1 && grupa != null)
            {
                stopa = grupa.Pdv;
                neoporezivo = grupa.Neoporezivo;
                oslobodjeno = grupa.OslobodjenoPDV;
            }
        }

        /// <summary>Reads a number typed with a decimal comma or point; an empty box is 0.</summary>
        static bool broj(TextBox t, out double vrijednost)
        {
            vrijednost = 0;
            // "1,5" becomes 1.5; an empty box returns true with 0, so an empty quantity passes
            // here but callers reject zero. A thousands separator such as "1.234,5" fails to
            // parse.
            return t.Text.Trim() == "" || double.TryParse(t.Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out vrijednost);
        }

        void izborMaterijala(Materijal m)
        {
            materijal = m;
            textBoxMaterijal.Text = m.MaterijalID;
            textBoxMaterijalNaziv.Text = m.MaterijalOpis + " (" + m.JedinicaMjere + ")";
            // New entries start at quantity 1, the item's price and no discount, with focus on
            // quantity.
            textBoxKolicinaMaterijala.Text = "1";
            textBoxCijenaMaterijala.Text = m.Cijena.ToString();
            textBoxPopustMaterijal.Text = "0";
            textBoxKolicinaMaterijala.Focus();
        }

        void izborRada(Rad r)
        {
            rad = r;
            textBoxRad.Text = r.RadID.ToString();
            textBoxRadNaziv.Text = r.Opis + " (" + r.JedinicaMjere + ")";
            textBoxKolicinaRada.Text = "1";
            textBoxCijenaRada.Text = r.Cijena.ToString();
            textBoxPopustRad.Text = "0";
            textBoxKolicinaRada.Focus();
        }

        void buttonMaterijal_Click(object sender, EventArgs e)
        {
            // The list opens on the current code, and the chosen item is read from
            // Posrednik.materijal after OK.
            FormMaterijali f = new FormMaterijali(textBoxMaterijal.Text);
            if (f.ShowDialog() == DialogResult.OK && Posrednik.materijal != null)
                izborMaterijala(Posrednik.materijal);
        }

        void buttonRad_Click(object sender, EventArgs e)
        {
            FormRadovi f = new FormRadovi(textBoxRad.Text);
            if (f.ShowDialog() == DialogResult.OK && Posrednik.rad != null)
                izborRada(Posrednik.rad);
        }

        /// <summary>Enter in a code box looks the item up (the list opens when nothing matches); Enter in a discount box adds the line.</summary>
        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter inside the goods or services group is handled here; every other key goes
            // to FormParent.
            if (Konstante.enterKeyDown(e) && ActiveControl != null && ActiveControl.Parent != null && (ActiveControl.Parent == groupBoxRoba || ActiveControl.Parent == groupBoxUsluge))
            {
                long radId;
                if (ActiveControl == textBoxMaterijal)
                {
                    // An empty code skips the lookup and opens the list straight away.
                    Materijal m = textBoxMaterijal.Text.Trim() == "" ? null : new MaterijaliManager().vratiMaterijalKaoObjekt(textBoxMaterijal.Text.Trim(), false);
                    if (m == null) buttonMaterijal_Click(sender, e); else izborMaterijala(m);
                }
                else if (ActiveControl == textBoxRad)
                {
                    // Service codes must parse as a number; anything else opens the list.
                    Rad r = long.TryParse(textBoxRad.Text.Trim(), out radId) ? new RadoviManager().vratiRadKaoObjekt(radId) : null;
                    if (r == null) buttonRad_Click(sender, e); else izborRada(r);
                }
                else if (ActiveControl == textBoxPopustMaterijal)
                    buttonDodajMaterijal_Click(sender, e);
                else if (ActiveControl == textBoxPopustRad)
                    buttonDodajRad_Click(sender, e);
                else
                {
                    // Other boxes in these groups, such as quantity or price, get the parent's
                    // Enter handling.
                    base.FormParent_KeyDown(sender, e);
                    return;
                }
                // Stops the Enter keypress from also reaching the focused control.
                e.SuppressKeyPress = true;
                return;
            }
            base.FormParent_KeyDown(sender, e);
        }

        internal void buttonDodajMaterijal_Click(object sender, EventArgs e)
        {
            double kolicina, cijena, popust, bezPDV, sPDV, ukupno;
            // Checks run in order: an item is chosen, all three numbers parse, quantity is not
            // zero. spremi then stores the header, and refuses on a locked document, so the line
            // always has a valid PonudaID.
            if (materijal == null)
                Konstante.porukaIzaberiteStavkuKojuZeliteDodati();
            else if (!broj(textBoxKolicinaMaterijala, out kolicina) || !broj(textBoxCijenaMaterijala, out cijena) || !broj(textBoxPopustMaterijal, out popust) || kolicina == 0)
                Konstante.porukaKriviFormatUpisa();
            else if (spremi())
            {
                PonudaPostavkaMaterijal s = new PonudaPostavkaMaterijal();
                s.PonudaID = ponudaId;
                s.MaterijalID = materijal.MaterijalID;
                porez(materijal.StupanjPDV, materijal.PoreznaGrupaID, materijal.PoreznaGrupaObject, out s.stopaPDV, out s.neoporezivo, out s.oslobodjenjePDV);
                // Quantity is rounded before both storing and calculating, so stored amounts match
                // the stored quantity.
                s.Kolicina = Konstante.zaokruzi(kolicina, Konstante.BROJ_DECIMALA_KOLICINA);
                s.CijenaPojedinacno = cijena;
                s.Popust = popust;
                // The deposit is the per-unit amount for the document date times the rounded
                // quantity; items without packaging deposit get 0.
                s.iznosPovratneNaknade = materijal.NaknadaZaAmbalazu ? Konstante.povratnaNaknadaPojedinacno(ponuda.datum) * s.Kolicina : 0;
                s.PovratnaNaknada = materijal.NaknadaZaAmbalazu;
                izracunajStavku(cijena, s.Kolicina, popust, s.stopaPDV, s.iznosPovratneNaknade, out bezPDV, out sPDV, out ukupno);
                s.CijenaUkupno = bezPDV;
                s.CijenaSPDV = sPDV;
                s.CijenaUkupnoSPDViPopustom = ukupno;
                // The line is stored at once; it does not wait for SPREMI.
                ppmm.unosPonudaPostavkeMaterijala(s, ponuda.datum);
                // Warehouse commands depend on the document type and may be empty. The last
                // argument is false when adding and true when deleting.
                string[] skladiste = PonudaDokumentManager.naredbeSkladista(vrstaDokumenta, s.MaterijalID, s.Kolicina, ponuda.datum, false);
                if (skladiste.Length > 0)
                    DataManager.ExecuteNonQuery(Konstante.connString, skladiste, true);
                materijal = null;
                // Clearing the entry row matches materijal being null, so Enter or the add button
                // cannot repeat the line by accident.
                textBoxMaterijal.Text = textBoxMaterijalNaziv.Text = textBoxKolicinaMaterijala.Text = textBoxCijenaMaterijala.Text = textBoxPopustMaterijal.Text = "";
                osvjezi();
                textBoxMaterijal.Focus();
            }
        }

        internal void buttonDodajRad_Click(object sender, EventArgs e)
        {
            double kolicina, cijena, popust, bezPDV, sPDV, ukupno;
            if (rad == null)
                Konstante.porukaIzaberiteStavkuKojuZeliteDodati();
            else if (!broj(textBoxKolicinaRada, out kolicina) || !broj(textBoxCijenaRada, out cijena) || !broj(textBoxPopustRad, out popust) || kolicina == 0)
                Konstante.porukaKriviFormatUpisa();
            else if (spremi())
            {
                PonudaPostavkaRad s = new PonudaPostavkaRad();
                s.PonudaID = ponudaId;
                s.RadID = rad.RadID;
                porez(rad.StupanjPDV, rad.PoreznaGrupaID, rad.PoreznaGrupaObject, out s.stopaPDV, out s.neoporezivo, out s.oslobodjenjePDV);
                s.Kolicina = Konstante.zaokruzi(kolicina, Konstante.BROJ_DECIMALA_KOLICINA);
                s.CijenaPojedinacno = cijena;
                s.Popust = popust;
                // Service lines carry no deposit and produce no warehouse commands.
                izracunajStavku(cijena, s.Kolicina, popust, s.stopaPDV, 0, out bezPDV, out sPDV, out ukupno);
                s.CijenaUkupno = bezPDV;
                s.CijenaSPDV = sPDV;
                s.CijenaUkupnoSPDViPopustom = ukupno;
                pprm.unosPonudaPostavkeRada(s, ponuda.datum);
                rad = null;
                textBoxRad.Text = textBoxRadNaziv.Text = textBoxKolicinaRada.Text = textBoxCijenaRada.Text = textBoxPopustRad.Text = "";
                osvjezi();
                textBoxRad.Focus();
            }
        }

        void buttonObrisiMaterijal_Click(object sender, EventArgs e)
        {
            DataGridViewRow red = dataGridViewMaterijali.CurrentRow;
            // With no row selected a message is shown; on a locked document the click does
            // nothing, silently.
            if (red == null)
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
            else if (!zakljucan)
            {
                // The quantity is read before the row is deleted, because the warehouse reversal
                // needs it.
                double kolicina = Vrijednost.uDouble(red.Cells["KOLICINA"].Value);
                ppmm.izbrisiPonuduPostavkuMaterijal(ponudaId, Vrijednost.uLong(red.Cells["ID"].Value), ponuda.datum);
                // Same command builder as when adding, with true, so it reverses the earlier stock
                // movement.
                string[] skladiste = PonudaDokumentManager.naredbeSkladista(vrstaDokumenta, Vrijednost.uString(red.Cells["MATERIJALI_ID"].Value), kolicina, ponuda.datum, true);
                if (skladiste.Length > 0)
                    DataManager.ExecuteNonQuery(Konstante.connString, skladiste, true);
                osvjezi();
            }
        }

        void buttonObrisiRad_Click(object sender, EventArgs e)
        {
            DataGridViewRow red = dataGridViewRadovi.CurrentRow;
            if (red == null)
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
            else if (!zakljucan)
            {
                pprm.izbrisiPonudaPostavkuRad(ponudaId, Vrijednost.uLong(red.Cells["ID"].Value), ponuda.datum);
                osvjezi();
            }
        }

        void dataGridViewMaterijali_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after binding, because the grid's columns exist only then; arguments are pairs
            // of column name and heading.
            FormPonude.postaviStupce(dataGridViewMaterijali, "MATERIJALI_ID", "Šifra", "Materijal", "Naziv", "JedinicaMjere", "JM", "KOLICINA", "Količina",
                "CIJENA_POJEDINACNO", "Cijena", "POPUST", "Popust %", "CIJENA_S_PDV", "S PDV-om", "CIJENA_UKUPNO", "Ukupno");
        }

        void dataGridViewRadovi_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            FormPonude.postaviStupce(dataGridViewRadovi, "RADOVI_ID", "Šifra", "Opis", "Opis", "JedinicaMjere", "JM", "KOLICINA", "Količina",
                "CIJENA_POJEDINACNO", "Cijena", "POPUST", "Popust %", "CIJENA_S_PDV", "S PDV-om", "CIJENA_UKUPNO", "Ukupno");
        }

        void buttonStranka_Click(object sender, EventArgs e)
        {
            if (new FormStranka().ShowDialog() == DialogResult.OK && Posrednik.fizicka != null)
                postaviStranku(Posrednik.fizicka);
        }

        void buttonZaposleni_Click(object sender, EventArgs e)
        {
            if (new FormZaposleni().ShowDialog() == DialogResult.OK && Posrednik.zaposleni != null)
            {
                zaposleni = Posrednik.zaposleni;
                prikaziZaposlenog();
            }
        }

        internal void buttonIspis_Click(object sender, EventArgs e)
        {
            // A locked document prints as stored; otherwise it is saved first so the report reads
            // the current header by ID.
            if (zakljucan || spremi())
                new FormIspisPonudeReport(ponudaId).Show();
        }

        void buttonIzradiRacun_Click(object sender, EventArgs e)
        {
            // izradiRacun returns long.MinValue when no invoice was made; otherwise the document
            // is locked, the same rule the stored-document constructor applies.
            if ((zakljucan || spremi()) && FormPonude.izradiRacun(this, new[] { ponudaId }) != long.MinValue)
                zakljucaj();
        }

        /// <summary>
        /// Sends the accompanying document to the tax authority; it is then locked. Bank-transfer
        /// documents are not sent; one that could not be sent is sent later (PonudaManager.fiskalizirajNefiskalizirano).
        /// </summary>
        void buttonFiskaliziraj_Click(object sender, EventArgs e)
        {
            // spremi also refuses on a locked document, so an already fiscalised document cannot
            // be sent again.
            if (!spremi())
                return;
            if (!ponuda.potrebnaFiskalizacija)
            {
                Konstante.porukaUpozorenja("Ovaj dokument se ne fiskalizira (plaćanje transakcijskim računom)!");
                return;
            }
            // The header is read again from storage for its print date, number, marks and total as
            // saved.
            Ponuda p = pm.vratiOpsirnuPonuda(ponudaId);
            string jir, zkp, greska;
            DateTime datumFiskalizacije;
            if (FiskalizacijaHRV.PosaljiPrateciDokument(p.DatumIspisa, p.redniBroj, p.oznakaPoslovnogProstora, p.oznakaNaplatnogUredjaja, (double)p.Ukupno, false,
                out jir, out zkp, out datumFiskalizacije, out greska))
            {
                p.JIR = jir;
                p.ZKI = zkp;
                p.datumDostaveFisk = datumFiskalizacije;
                p.racunFiskaliziran = true;
                // JIR, ZKI and the fiscal date are stored before ponuda is replaced, so zakljucaj
                // sees racunFiskaliziran and relabels the button.
                pdm.fiskalUpdate(p);
                ponuda = p;
                zakljucaj();
            }
            else
                Konstante.porukaUpozorenja(string.IsNullOrEmpty(greska) ? "Dokument nije fiskaliziran, molimo pokušajte kasnije!" : greska);
        }

        /// <summary>Links the credit note to the invoice it refers to, asked for by its number (e.g. 12 or 12/PP1/1).</summary>
        void buttonRacunOdobrenja_Click(object sender, EventArgs e)
        {
            // Saved first so a new credit note has an ID to link.
            if (!spremi())
                return;
            FormUnosPodatka f = new FormUnosPodatka("Broj računa na koji se odnosi odobrenje (npr. 12/PP1/1)", false);
            if (f.ShowDialog() != DialogResult.OK)
                return;
            // long.MinValue means no invoice has that number.
            long racunId = pdm.pronadjiRacun(f.podatak);
            if (racunId == long.MinValue)
                Konstante.porukaUpozorenja("Račun s brojem " + f.podatak + " ne postoji!");
            else if (pdm.poveziOdobrenjeIRacun(ponudaId, racunId))
                prikaziRacunOdobrenja(racunId);
        }

        void FormIzradaPonude_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The header is saved on close only for a document that was stored, is unlocked and
            // still exists in storage. A new document without lines is not created. The result is
            // ignored and closing is never cancelled.
            if (ponudaId != long.MinValue && !zakljucan && pdm.dokumentJeUBazi(ponudaId))
                spremi();
        }
    }
}
