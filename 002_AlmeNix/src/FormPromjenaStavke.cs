/*
 * Lets the user edit one material line of an invoice in a dialog form. The constructor loads the
 * material by its ID and fills the quantity, unit price, discount and stock boxes. After that,
 * each edit runs izracunajVrijednostMaterijalaPostavke, which recomputes the net and gross totals
 * and writes them back into the disabled result boxes. The material can be swapped by typing and
 * pressing Enter, or through FormMaterijali, with the chosen material handed over through the
 * static Posrednik.materijal. Confirming sets dodajMaterijalClicked, recomputes with a
 * purchase-price check, builds a RacunPostavkaMaterijal from the box texts and checks stock. On
 * success it stores the item in postavkaPromijenjena and sets DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZXing;


namespace AlmeNix
{
    public class FormPromjenaStavke : FormParent
    {
        private MaterijaliManager materijaliManager = new MaterijaliManager();
        private Materijal materijal;
        /// <summary>
        /// Reused by the "..." button on every click; the Enter path in the material box opens a
        /// fresh FormMaterijali seeded with the typed text instead.
        /// </summary>
        private FormMaterijali formMaterijali = new FormMaterijali();
        private StanjeSkladistaManager ssm = new StanjeSkladistaManager();
        /// <summary>
        /// Multiplier applied to a price typed in foreign currency when the price box is left, e.g.
        /// 2 with tecaj 7.5 becomes 15.
        /// </summary>
        private double tecaj;
        bool checkBoxUnosCijeneUValuti = false;
        /// <summary>
        /// When true, the stock check, the below-purchase-price warning and both price-change
        /// record prompts are skipped.
        /// </summary>
        private bool izmjenaPonude = false;
        /// <summary>
        /// Raised only while the Leave handler rewrites the price box, so that its TextChanged
        /// handler does not recompute on the intermediate text; the Leave handler recomputes once
        /// itself.
        /// </summary>
        private bool preracunValuteMaterijalaUToku = false;
        /// <summary>
        /// Together with EUracun and EUvrsta this decides whether VAT is charged: VAT is dropped
        /// only when this is false, EUracun is true and
        /// FormIzborVrsteRacunaEU.EUracunBezPDVa(EUvrsta) holds.
        /// </summary>
        private bool checkBoxObracunaPDVIzvozMaterijal;
        private bool EUracun = false;
        private int EUvrsta = 0;
        /// <summary>
        /// Set by confirmation and cleared by the next recomputation, so the purchase-price warning
        /// appears once per confirm and not on every keystroke.
        /// </summary>
        private bool dodajMaterijalClicked = false;
        /// <summary>
        /// Passed to Konstante.povratnaNaknadaPojedinacno, so the per-unit deposit amount depends
        /// on this date.
        /// </summary>
        private DateTime datum;
        /// <summary>
        /// Line item ID and invoice ID are copied unchanged onto the rebuilt item so that it
        /// replaces the original line.
        /// </summary>
        private int ID;
        private long racunID;

        /// <summary>
        /// Assigned only after a confirmation passes all checks; it stays null if the dialog is
        /// closed any other way.
        /// </summary>
        public RacunPostavkaMaterijal postavkaPromijenjena;

        private TextBox textBoxJedinicaMjereMaterijala;
        private TextBox textBoxCijenaUkupnoMaterijal;
        private TextBox textBoxIzaberiMaterijal;
        private TextBox textBoxPopustMaterijal;
        private TextBox textBoxCijenaUkupnoBezPDVMaterijal;
        private Label label16;
        private Label label12;
        private Label label17;
        private Label label15;
        private Label label18;
        private Label label20;
        private Label label19;
        private Label label8;
        private Label label6;
        private TextBox textBoxCijenaMaterijala;
        private Button buttonIzaberiMaterijal;
        private TextBox textBoxCijenaSPDVMaterijal;
        private Label label7;
        private TextBox textBoxKolicinaMaterijala;
        private TextBox textBoxStanjeNaSkladistu;
        private Label label35;
        private UserControlButtonOK userControlButtonOK1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The cijena, cijenaSpdv and ukupno arguments are not read here; the totals are recomputed
        /// from the quantity, unit price and discount.
        /// </summary>
        public FormPromjenaStavke(long racunID, int idStavke, string matId, string mat, string jedMj, double cijenaJed, double kol, double cijena, double cijenaSpdv, double popust, double ukupno, bool checkBoxObracunaPDVIzvozMaterijal, bool EUracun, int EUvrsta, bool checkBoxUnosCijeneUValuti, double tecaj, DateTime datum, bool izmjenaPonude = false)
        {
            this.ID = idStavke;
            this.racunID = racunID;
            this.checkBoxUnosCijeneUValuti = checkBoxUnosCijeneUValuti;
            this.tecaj = tecaj;
            this.checkBoxObracunaPDVIzvozMaterijal = checkBoxObracunaPDVIzvozMaterijal;
            this.EUracun = EUracun;
            this.EUvrsta = EUvrsta;
            this.datum = datum;
            this.izmjenaPonude = izmjenaPonude;

            // Both the shared Posrednik.materijal and the local field get the loaded material,
            // which the recomputation and the item builder read later.
            Posrednik.materijal = materijal = materijaliManager.vratiMaterijalKaoObjekt(matId,false);

            InitializeComponent();

            // These assignments happen after InitializeComponent has wired the TextChanged
            // handlers, so each one can trigger a recomputation on partly filled boxes; the
            // explicit call below recomputes once all values are in place.
            textBoxIzaberiMaterijal.Text = materijal.MaterijalOpis;
            textBoxKolicinaMaterijala.Text = kol.ToString();
            textBoxCijenaMaterijala.Text = cijenaJed.ToString();
            textBoxPopustMaterijal.Text = popust.ToString();
            textBoxJedinicaMjereMaterijala.Text = jedMj;
            // Stock shown is for the default warehouse only, formatted with two decimals.
            textBoxStanjeNaSkladistu.Text = Konstante.vratiStringSDvijeDecimale(ssm.vratiBrojStanjaSkladista(materijal.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE, false),false);

            izracunajVrijednostMaterijalaPostavke();
            textBoxKolicinaMaterijala.Focus();

            hideAllButtons(true);

            // The user control's OK button routes to the same confirmation as Enter in the
            // discount box.
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            buttonPotvrdiPromjene_Click(null, null);
        }

        /// <summary>
        /// Clearing the text makes the recomputation return early, and makes confirmation ask for
        /// an item until a material is chosen again.
        /// </summary>
        private void textBoxIzaberiMaterijal_Click(object sender, EventArgs e)
        {
            textBoxIzaberiMaterijal.Text = String.Empty;

            this.ActiveControl = textBoxIzaberiMaterijal;
        }

        private void textBoxIzaberiMaterijal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // On Enter the typed text is looked up as a material key. If nothing is found, a
            // selection dialog seeded with the text opens, and cancelling it clears the box again.
            if (e.KeyChar == '\r')
            {
                Posrednik.materijal = materijaliManager.vratiMaterijalKaoObjekt(textBoxIzaberiMaterijal.Text,false);
                if (Posrednik.materijal == null)
                {
                    FormMaterijali formMaterijali = new FormMaterijali(textBoxIzaberiMaterijal.Text);
                    if (formMaterijali.ShowDialog() != DialogResult.OK)
                    {
                        textBoxIzaberiMaterijal_Click(sender, e);
                        return;
                    }
                }
                // Reached either after a direct lookup hit or after the dialog returned OK; in
                // both cases the material is read from Posrednik.materijal.
                izborMaterijala();
            }
        }

        private void buttonIzaberiMaterijal_Click(object sender, EventArgs e)
        {
            if (formMaterijali.ShowDialog() == DialogResult.OK)
            {
                izborMaterijala();
            }
        }

        /// <summary>
        /// Replaces the edited line's values with the new material's defaults: the default
        /// quantity, the list price and a zero discount. It then recomputes and moves focus to the
        /// quantity box.
        /// </summary>
        private void izborMaterijala()
        {
            materijal = Posrednik.materijal;
            textBoxIzaberiMaterijal.Text = materijal.MaterijalOpis;
            textBoxKolicinaMaterijala.Text = FormIzradaRacuna.DEFAULT_KOLICINA.ToString();
            textBoxCijenaMaterijala.Text = materijal.Cijena.ToString();
            textBoxPopustMaterijal.Text = "0";
            textBoxJedinicaMjereMaterijala.Text = materijal.JedinicaMjere;
            textBoxStanjeNaSkladistu.Text = Konstante.vratiStringSDvijeDecimale(ssm.vratiBrojStanjaSkladista(materijal.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE, false),false);

            izracunajVrijednostMaterijalaPostavke();
            textBoxKolicinaMaterijala.Focus();
        }

        /// <summary>
        /// Selecting the whole text on entry or click lets a typed number replace the old value
        /// instead of being appended to it.
        /// </summary>
        private void textBox_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).Select(0, (sender as TextBox).Text.Length);
        }

        private void textBox_Click(object sender, EventArgs e)
        {
            this.textBox_Enter(sender, e);
        }

        /// <summary>
        /// Converts only when currency entry is on and the user changed the box. Clearing Modified
        /// afterwards stops a second Leave from multiplying the already converted price again.
        /// </summary>
        private void textBoxCijenaMaterijala_Leave(object sender, EventArgs e)
        {
            if (checkBoxUnosCijeneUValuti && textBoxCijenaMaterijala.Modified)
            {
                this.preracunValuteMaterijalaUToku = true;

                try
                {
                    textBoxCijenaMaterijala.Text = Konstante.vratiStringSDvijeDecimale(tecaj * Convert.ToDouble(textBoxCijenaMaterijala.Text),false);
                    textBoxCijenaMaterijala.Modified = false;
                    izracunajVrijednostMaterijalaPostavke();
                }
                catch (Exception ex)
                {
                    // A text that cannot be parsed is only logged; the price box keeps what the
                    // user typed.
                    Konstante.loggerAlmeNix.Error("textBoxCijenaMaterijala_Leave", ex);
                }

                this.preracunValuteMaterijalaUToku = false;

            }
        }

        /// <summary>
        /// Skips recomputation while a number is half typed, such as "-", "12." or "1,50". The
        /// recomputation writes the parsed value back into this box, which would strip the trailing
        /// separator or zero and block further typing.
        /// </summary>
        private void textBoxCijenaMaterijala_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text == "-" || textBoxCijenaMaterijala.Text.EndsWith(".") || textBoxCijenaMaterijala.Text.EndsWith(","))
            {
                return;
            }
            if (textBoxCijenaMaterijala.Text.EndsWith("0") && (textBoxCijenaMaterijala.Text.Contains(".") || textBoxCijenaMaterijala.Text.Contains(",")))
                return;

            if (!this.preracunValuteMaterijalaUToku)
            {
                this.izracunajVrijednostMaterijalaPostavke();
            }


        }

        /// <summary>
        /// Returns false when any of price, quantity or discount fails to parse, or when the user
        /// answers the purchase-price warning with OK. Unparsed values stay 0, and the result boxes
        /// are still overwritten with them.
        /// </summary>
        private bool izracunajVrijednostMaterijalaPostavke()
        {
            // With no material chosen there is nothing to price, and the result boxes keep their
            // old text.
            if (textBoxIzaberiMaterijal.Text == null || textBoxIzaberiMaterijal.Text == String.Empty)
                return false;

            bool formatOK = true;
            double c = 0;
            double q = 0;
            double u = 0;
            double neto = 0;
            double ukupno = 0;
            double p = 0;

            try
            {
                // The price is handed over without the '.' to ',' replacement that quantity and
                // discount get below.
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                    c = Konstante.zaokruzi(textBoxCijenaMaterijala.Text, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                else
                    c = Convert.ToDouble(textBoxCijenaMaterijala.Text);
            }
            catch (Exception)
            {
                formatOK = false;
            }

            try
            {
                // Without invoice rounding the quantity still goes through the quantity decimal
                // setting.
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                    q = Konstante.zaokruzi(textBoxKolicinaMaterijala.Text.Replace('.', ','), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                else
                    q = Konstante.zaokruzi(textBoxKolicinaMaterijala.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
            }
            catch (Exception)
            {
                formatOK = false;
            }

            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                neto = Konstante.zaokruzi(c * q, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
            else
                neto = c * q;

            //popust se prvo oduzme od cijene po komadu i onda se množi sa količinom
            try
            {
                // Rounded path: discount off the unit price, then times quantity, e.g. c=10, p=10,
                // q=3 gives 9 and then neto 27. The unrounded path takes the discount off the
                // already multiplied total instead.
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                {
                    p = Konstante.zaokruzi(textBoxPopustMaterijal.Text.Replace('.', ','), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    neto = Konstante.zaokruzi(c - c * p / 100, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                        neto = Konstante.zaokruzi(neto * q, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                }
                else
                {
                    p = Konstante.zaokruzi(textBoxPopustMaterijal.Text.Replace('.', ','));
                    neto = neto - (neto * p) / 100;
                }
                    
                
            }
            catch (Exception)
            {
                formatOK = false;
            }

                // The deposit, quantity times the per-unit amount for datum, is added after VAT
                // and is never taxed; with no VAT it is simply added to neto.
                if (materijal.NaknadaZaAmbalazu)
                {
                    if (!this.checkBoxObracunaPDVIzvozMaterijal && this.EUracun &&  FormIzborVrsteRacunaEU.EUracunBezPDVa(this.EUvrsta))
                    {
                        if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                            ukupno = Konstante.zaokruzi(neto + q * Konstante.povratnaNaknadaPojedinacno(datum), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                        else
                            ukupno = neto + q * Konstante.povratnaNaknadaPojedinacno(datum);
                    }
                    else
                    {
                        // Example with no deposit: neto 27 and StupanjPDV 25 give ukupno 27 + 6.75
                        // = 33.75.
                        if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                            ukupno = Konstante.zaokruzi(neto + (neto * materijal.StupanjPDV /100) + q * Konstante.povratnaNaknadaPojedinacno(datum), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                        else
                            ukupno = neto + (neto * materijal.StupanjPDV / 100) + q * Konstante.povratnaNaknadaPojedinacno(datum);
                    }
                }
                else
                {
                    if (!checkBoxObracunaPDVIzvozMaterijal && this.EUracun &&  FormIzborVrsteRacunaEU.EUracunBezPDVa(this.EUvrsta))
                    {
                        if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                            ukupno = Konstante.zaokruzi(neto, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                        else
                            ukupno = neto;
                    }
                    else
                    {
                        if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                            ukupno = Konstante.zaokruzi(neto + neto * materijal.StupanjPDV / 100, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                        else
                            ukupno = neto + neto * materijal.StupanjPDV / 100;
                    }
                }

            // The gross total fills both the "with VAT" box and the red total box. Quantity and
            // discount are written back in their rounded form, which fires their TextChanged
            // handlers again whenever the text changes.
            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
            {
                u = Konstante.zaokruzi(ukupno, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);

                textBoxKolicinaMaterijala.Text = Konstante.zaokruzi(q, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU).ToString();
                textBoxCijenaMaterijala.Text = c.ToString();
                textBoxCijenaUkupnoBezPDVMaterijal.Text = neto.ToString();
                textBoxCijenaSPDVMaterijal.Text = ukupno.ToString();
                textBoxPopustMaterijal.Text = Konstante.zaokruzi(p, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU).ToString();
                textBoxCijenaUkupnoMaterijal.Text = u.ToString();
            }
            else
            {
                u = ukupno;

                textBoxKolicinaMaterijala.Text = Konstante.zaokruzi(q, Konstante.BROJ_DECIMALA_KOLICINA).ToString();
                textBoxCijenaMaterijala.Text = c.ToString();
                textBoxCijenaUkupnoBezPDVMaterijal.Text = neto.ToString();
                textBoxCijenaSPDVMaterijal.Text = ukupno.ToString();
                textBoxPopustMaterijal.Text = Konstante.zaokruzi(p).ToString();
                textBoxCijenaUkupnoMaterijal.Text = u.ToString();
            }



            // Only during confirmation: the discounted net unit price neto/q is compared with the
            // purchase price. Offer edits skip the comparison.
            if (dodajMaterijalClicked)
            {
                dodajMaterijalClicked = false;
                if (!this.izmjenaPonude)
                {
                    if (neto / q < materijal.NabavnaCijena)
                    {
                        // An OK answer means "stop and fix the price", so false is returned and
                        // the item is not built.
                        if (Konstante.porukaUpozorenjaYes_No("Roba koju želite dodati na (pred)račun ima veću nabavnu cijenu od prodajne! Želite li prekinuti dodavanje i popraviti cijenu?", true, "DA", "NE") == DialogResult.OK)
                        {
                            return false;
                        }
                    }
                }
            }

            return formatOK;
        }

        /// <summary>
        /// Enter in the quantity box moves focus to the discount box; Enter there confirms the
        /// change.
        /// </summary>
        private void textBoxKolicinaMaterijala_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                textBoxPopustMaterijal.Focus();
            }
        }

        private void textBoxKolicinaMaterijala_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text == "-" || textBoxKolicinaMaterijala.Text.EndsWith(".") || textBoxKolicinaMaterijala.Text.EndsWith(","))
            {
                return;
            }
            if (textBoxKolicinaMaterijala.Text.EndsWith("0") && (textBoxKolicinaMaterijala.Text.Contains(".") || textBoxKolicinaMaterijala.Text.Contains(",")))
                return;
            this.izracunajVrijednostMaterijalaPostavke();
        }

        private void textBoxPopustMaterijal_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                buttonPotvrdiPromjene_Click(null, null);

            }
        }

        /// <summary>
        /// The flag is set first so that the recomputation below runs the purchase-price check.
        /// </summary>
        private void buttonPotvrdiPromjene_Click(object sender, EventArgs e)
        {
            this.dodajMaterijalClicked = true;
            if (textBoxIzaberiMaterijal.Text == String.Empty)
            {
                Konstante.porukaIzaberiteStavkuKojuZeliteDodati();
                return;
            }

            // A false result, from bad input or from choosing to fix the price, shows the format
            // message and keeps the dialog open.
            if (!izracunajVrijednostMaterijalaPostavke())
            {
                Konstante.porukaKriviFormatUpisa();
                return;
            }
            RacunPostavkaMaterijal nova = napraviRacunPostavkuMaterijal();
            
            // Stock is checked against the default warehouse only, and not at all for offer edits
            // or when stock checking is off. Non-positive stock and stock below the quantity each
            // ask for confirmation, and any answer other than OK keeps the dialog open.
            if (PodaciOTvrtci.provjeravajStanjeSkladista && !this.izmjenaPonude)
            {
                double kolicinaNaStanju = ssm.vratiBrojStanjaSkladista(nova.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE, false);

                if (kolicinaNaStanju <= 0)
                {
                    if (Konstante.porukaUpozorenjaYes_No("Artikla trenutno nema na skladištu! Želite li svejedno nastaviti s radom?", true, "DA", "NE") == DialogResult.OK)
                    { }
                    else return;
                }
                else if (kolicinaNaStanju < nova.Kolicina)
                {
                    if (Konstante.porukaUpozorenjaYes_No("Broj artikala na skladištu je manji od traženog! Želite li svejedno nastaviti s radom?", true, "DA", "NE") == DialogResult.OK)
                    { }
                    else return;
                }
            }

            // Setting DialogResult closes a form that was opened with ShowDialog and hands the
            // item to the caller.
            postavkaPromijenjena = nova;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the item from the box texts, which the recomputation has already normalised. Each
        /// parse failure shows a message naming the field and returns null. Along the way it may
        /// open the price-change record dialogs.
        /// </summary>
        private RacunPostavkaMaterijal napraviRacunPostavkuMaterijal()
        {
            RacunPostavkaMaterijal nova = new RacunPostavkaMaterijal();

            nova.ID = this.ID;
            nova.RacunID = racunID;
            nova.MaterijalID = materijal.MaterijalID;
            nova.stopa2 = 0;
            nova.neoporezivo = false;
            nova.oslobodjenjePDV = false;

            // VAT rate: zero for an EU invoice without VAT unless the VAT flag is set. Otherwise
            // the material's rate is used, replaced by its tax group's rate and flags when
            // PoreznaGrupaID is not -1.
            if (!this.checkBoxObracunaPDVIzvozMaterijal && this.EUracun && FormIzborVrsteRacunaEU.EUracunBezPDVa(this.EUvrsta))
            {
                nova.stopaPDV = 0;
            }
            else
            {
                nova.stopaPDV = materijal.StupanjPDV;

                if (materijal.PoreznaGrupaID != -1)
                {
                    nova.neoporezivo = materijal.PoreznaGrupaObject.Neoporezivo;
                    nova.oslobodjenjePDV = materijal.PoreznaGrupaObject.OslobodjenoPDV;
                    nova.stopaPDV = materijal.PoreznaGrupaObject.Pdv;
                }
            }

            try
            {
                nova.CijenaPojedinacno = Convert.ToDouble(textBoxCijenaMaterijala.Text);
            }
            catch (Exception)
            {
                Konstante.porukaKriviFormatUpisa("Cijena");
                return null;
            }
            try
            {
                nova.Kolicina = Konstante.zaokruzi(textBoxKolicinaMaterijala.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
            }
            catch (Exception)
            {
                Konstante.porukaKriviFormatUpisa("Količina");
                return null;
            }


            nova.PovratnaNaknada = materijal.NaknadaZaAmbalazu;
            if (nova.PovratnaNaknada)
                nova.iznosPovratneNaknade = Konstante.povratnaNaknadaPojedinacno(datum) * nova.Kolicina;
            else
                nova.iznosPovratneNaknade = 0;



            // prviK is 1 for deposit-bearing materials and 0 otherwise, so the deposit term below
            // drops out when there is no deposit.
            double prviK = 0;
            if (nova.PovratnaNaknada)
            {
                prviK = 1;
            }
            //uzeti u obzir stanje skladista

            double ukSt = ssm.vratiBrojStanjaSkladista(nova.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE, false);

            // The price-list comparison runs only outside offer edits, with price-change records
            // enabled and positive stock. Both prices pass through the one-argument zaokruzi
            // before they are compared.
            if (!izmjenaPonude && PodaciOTvrtci.vodiZapisnikeOPromjeniCijena && ukSt > 0)
            if (Konstante.zaokruzi(materijal.Cijena) != Konstante.zaokruzi(nova.CijenaPojedinacno))
            {
                if (Konstante.porukaUpozorenjaYes_No("Upisali ste cijenu koja nije u cjeniku. Zbog stanja knjige popisa je preporučeno napraviti zapisnik. Želite li promijeniti cijenu sa zapisnikom?", true, "DA", "NE") == DialogResult.OK)
                {
                    // Opens the record dialog modally with the material, quantity, list price,
                    // typed price, date, -1 and the invoice ID.
                    FormZapisnikOPromjeniCijene dialogZapisnikCijena = new FormZapisnikOPromjeniCijene(materijal.MaterijalID, nova.Kolicina, materijal.Cijena, nova.CijenaPojedinacno, datum, -1, this.racunID);
                    dialogZapisnikCijena.ShowDialog();
                    // If the record was not saved, the user is warned and the case is logged, but
                    // building the item continues.
                    if (!dialogZapisnikCijena.unosUspjesan)
                    {
                        Konstante.porukaUpozorenja("Niste spremili zapisnik. Prekinite dodavanje artikla na račun kako bi knjiga popisa ostala ispravna!");
                        Konstante.loggerAlmeNix.Debug("FormPromjenaStavke: zapisnik nije spremljen! Kolicina = " + nova.Kolicina + ", datum = " + datum.ToShortDateString() + ", cijenaPojedinacno = " + nova.CijenaPojedinacno + ", materijal = " + Utils.SerializeObject<Materijal>(materijal) );
                    }
                }
            }

            try
            {
                nova.Popust = Konstante.zaokruzi(textBoxPopustMaterijal.Text.Replace('.', ','));
            }
            catch (Exception)
            {
                Konstante.porukaKriviFormatUpisa("Popust");
                return null;
            }

            // With no discount the gross amount is taken from the "with VAT" box filled by the
            // recomputation. With a discount it is rebuilt from unit price times quantity, without
            // the discount, plus VAT and deposit, e.g. 10*3=30, times 1.25 gives 37.5, plus 3
            // times the deposit.
            if (nova.Popust == 0)
            {
                try
                {
                    if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                        nova.CijenaSPDV = Konstante.zaokruzi(textBoxCijenaSPDVMaterijal.Text, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    else
                        nova.CijenaSPDV = Convert.ToDouble(textBoxCijenaSPDVMaterijal.Text);
                }
                catch (Exception)
                {
                    Konstante.porukaKriviFormatUpisa("Cijena s PDV-om");
                    return null;
                }
            }
            else
            {
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                {
                //u cijenu se uzima stopa pdv obzirom na 1. upis količine i cijene za prodaju, 2. da li se obračunava pdv, 3. je li EU račun, 4. je li EU račun bez pdv-a
                    nova.CijenaSPDV = Konstante.zaokruzi(nova.CijenaPojedinacno * nova.Kolicina, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    nova.CijenaSPDV = Konstante.zaokruzi(nova.CijenaSPDV * (nova.stopaPDV / 100 + 1), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    nova.CijenaSPDV = Konstante.zaokruzi(nova.CijenaSPDV + nova.Kolicina * prviK * Konstante.povratnaNaknadaPojedinacno(datum), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                }
                else
                {
                    nova.CijenaSPDV = nova.CijenaPojedinacno * nova.Kolicina;
                    nova.CijenaSPDV = nova.CijenaSPDV * (nova.stopaPDV / 100 + 1);
                    nova.CijenaSPDV = nova.CijenaSPDV + nova.Kolicina * prviK * Konstante.povratnaNaknadaPojedinacno(datum);
                }
            }

            nova.iznosPovratneNaknade = nova.Kolicina * prviK * Konstante.povratnaNaknadaPojedinacno(datum);

            // CijenaUkupno is unit price times quantity, with neither discount nor VAT.
            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                nova.CijenaUkupno = Konstante.zaokruzi(nova.CijenaPojedinacno * nova.Kolicina, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
            else
                nova.CijenaUkupno = nova.CijenaPojedinacno * nova.Kolicina;

            try
            {
                //popust se recimo 2.1 se od cijene koja je uzeta iz SA_MATERIJAL tj. od cijena pojedinacno oduzme prvo i tek onda se množi sa količinom (i tako dobije cijena ukupno), a nakon toga se dodaje porez
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
                {
                    // Rounded path: the discounted unit price is multiplied by the quantity, VAT
                    // is added, and then the rounded deposit is added. The unrounded path takes
                    // the discount off CijenaSPDV without the deposit and then adds the deposit.
                    nova.CijenaUkupnoSPDViPopustom = Konstante.zaokruzi(nova.CijenaPojedinacno - nova.CijenaPojedinacno * nova.Popust / 100, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    nova.CijenaUkupnoSPDViPopustom = Konstante.zaokruzi(nova.CijenaUkupnoSPDViPopustom * nova.Kolicina, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    nova.CijenaUkupnoSPDViPopustom = Konstante.zaokruzi(nova.CijenaUkupnoSPDViPopustom * (nova.stopaPDV / 100 + 1), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU)+ Konstante.zaokruzi(nova.iznosPovratneNaknade); 
                }
                else
                {
                    // Example: CijenaSPDV 40.5 with a deposit of 3 gives 37.5; a 10 % discount
                    // leaves 33.75, and adding the deposit back gives 36.75.
                    nova.CijenaUkupnoSPDViPopustom = (nova.CijenaSPDV - nova.iznosPovratneNaknade) - ((nova.CijenaSPDV - nova.iznosPovratneNaknade) * nova.Popust / 100) + nova.iznosPovratneNaknade;
                }
            }
            catch (Exception)
            {
                Konstante.porukaKriviFormatUpisa("Ukupno");
                return null;
            }

            // Under the same conditions as the price-list check, any non-zero discount requires a
            // record. The list net price is derived from CijenaSPDV, e.g. 12.5 at 25 % gives 10
            // and a 10 % discount gives 9. The dialog is shown non-modally on top, and the item is
            // returned at once.
            if (!izmjenaPonude && PodaciOTvrtci.vodiZapisnikeOPromjeniCijena && ukSt>0)
            if (nova.Popust!=0) 
            {
                Konstante.porukaUpozorenja("Promijenili ste cijenu artikla. Morate napraviti zapisnik!");
                FormZapisnikOPromjeniCijene dialogZapisnikCijena = new FormZapisnikOPromjeniCijene(nova.MaterijalID, nova.Kolicina, materijal.CijenaSPDV / (materijal.StupanjPDV / 100 + 1), (materijal.CijenaSPDV / (materijal.StupanjPDV / 100 + 1) - materijal.CijenaSPDV / (materijal.StupanjPDV / 100 + 1) * nova.Popust/100), nova.RacunID,nova.Popust);
                dialogZapisnikCijena.Show();
                dialogZapisnikCijena.TopMost = true;
            }
            return nova;
           
        }

        /// <summary>
        /// Same partial-input guard as for price and quantity before recomputing.
        /// </summary>
        private void textBoxPopustMaterijal_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text == "-" || textBoxPopustMaterijal.Text.EndsWith(".") || textBoxPopustMaterijal.Text.EndsWith(","))
            {
                return;
            }
            if (textBoxPopustMaterijal.Text.EndsWith("0") && (textBoxPopustMaterijal.Text.Contains(".") || textBoxPopustMaterijal.Text.Contains(",")))
                return;
            this.izracunajVrijednostMaterijalaPostavke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The quantity, price and discount boxes share the select-all
        /// Enter/Click handlers and each has its own TextChanged recomputation. The result boxes
        /// are disabled so that only the recomputation fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxJedinicaMjereMaterijala = new TextBox();
            this.textBoxCijenaUkupnoMaterijal = new TextBox();
            this.textBoxIzaberiMaterijal = new TextBox();
            this.textBoxPopustMaterijal = new TextBox();
            this.textBoxCijenaUkupnoBezPDVMaterijal = new TextBox();
            this.label16 = new Label();
            this.label12 = new Label();
            this.label17 = new Label();
            this.label15 = new Label();
            this.label18 = new Label();
            this.label20 = new Label();
            this.label19 = new Label();
            this.label8 = new Label();
            this.label6 = new Label();
            this.textBoxCijenaMaterijala = new TextBox();
            this.buttonIzaberiMaterijal = new Button();
            this.textBoxCijenaSPDVMaterijal = new TextBox();
            this.label7 = new Label();
            this.textBoxKolicinaMaterijala = new TextBox();
            this.textBoxStanjeNaSkladistu = new TextBox();
            this.label35 = new Label();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Size = new Size(288, 24);
            this.labelHeader.Text = "Promjena stavke na računu";
            // 
            // textBoxJedinicaMjereMaterijala
            // 
            this.textBoxJedinicaMjereMaterijala.BackColor = Color.Lavender;
            this.textBoxJedinicaMjereMaterijala.Enabled = false;
            this.textBoxJedinicaMjereMaterijala.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxJedinicaMjereMaterijala.Location = new Point(437, 66);
            this.textBoxJedinicaMjereMaterijala.Name = "textBoxJedinicaMjereMaterijala";
            this.textBoxJedinicaMjereMaterijala.Size = new Size(40, 22);
            this.textBoxJedinicaMjereMaterijala.TabIndex = 84;
            // 
            // textBoxCijenaUkupnoMaterijal
            // 
            this.textBoxCijenaUkupnoMaterijal.BackColor = Color.Lavender;
            this.textBoxCijenaUkupnoMaterijal.Enabled = false;
            this.textBoxCijenaUkupnoMaterijal.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCijenaUkupnoMaterijal.ForeColor = Color.Red;
            this.textBoxCijenaUkupnoMaterijal.Location = new Point(631, 93);
            this.textBoxCijenaUkupnoMaterijal.Name = "textBoxCijenaUkupnoMaterijal";
            this.textBoxCijenaUkupnoMaterijal.Size = new Size(104, 26);
            this.textBoxCijenaUkupnoMaterijal.TabIndex = 90;
            // 
            // textBoxIzaberiMaterijal
            // 
            this.textBoxIzaberiMaterijal.BackColor = SystemColors.Window;
            this.textBoxIzaberiMaterijal.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxIzaberiMaterijal.ForeColor = SystemColors.WindowText;
            this.textBoxIzaberiMaterijal.Location = new Point(72, 70);
            this.textBoxIzaberiMaterijal.Name = "textBoxIzaberiMaterijal";
            this.textBoxIzaberiMaterijal.Size = new Size(272, 22);
            this.textBoxIzaberiMaterijal.TabIndex = 77;
            this.textBoxIzaberiMaterijal.Click += new EventHandler(this.textBoxIzaberiMaterijal_Click);
            this.textBoxIzaberiMaterijal.KeyPress += new KeyPressEventHandler(this.textBoxIzaberiMaterijal_KeyPress);
            // 
            // textBoxPopustMaterijal
            // 
            this.textBoxPopustMaterijal.Location = new Point(202, 98);
            this.textBoxPopustMaterijal.Name = "textBoxPopustMaterijal";
            this.textBoxPopustMaterijal.Size = new Size(29, 20);
            this.textBoxPopustMaterijal.TabIndex = 85;
            this.textBoxPopustMaterijal.Click += new EventHandler(this.textBox_Click);
            this.textBoxPopustMaterijal.TextChanged += new EventHandler(this.textBoxPopustMaterijal_TextChanged);
            this.textBoxPopustMaterijal.Enter += new EventHandler(this.textBox_Enter);
            this.textBoxPopustMaterijal.KeyDown += new KeyEventHandler(this.textBoxPopustMaterijal_KeyDown);
            // 
            // textBoxCijenaUkupnoBezPDVMaterijal
            // 
            this.textBoxCijenaUkupnoBezPDVMaterijal.BackColor = Color.Lavender;
            this.textBoxCijenaUkupnoBezPDVMaterijal.Enabled = false;
            this.textBoxCijenaUkupnoBezPDVMaterijal.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCijenaUkupnoBezPDVMaterijal.Location = new Point(306, 97);
            this.textBoxCijenaUkupnoBezPDVMaterijal.Name = "textBoxCijenaUkupnoBezPDVMaterijal";
            this.textBoxCijenaUkupnoBezPDVMaterijal.Size = new Size(94, 22);
            this.textBoxCijenaUkupnoBezPDVMaterijal.TabIndex = 94;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = Color.Transparent;
            this.label16.Location = new Point(397, 102);
            this.label16.Name = "label16";
            this.label16.Size = new Size(89, 13);
            this.label16.TabIndex = 87;
            this.label16.Text = "Cijena s PDV-om:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = Color.Transparent;
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(384, 70);
            this.label12.Name = "label12";
            this.label12.Size = new Size(58, 13);
            this.label12.TabIndex = 83;
            this.label12.Text = "Jed. mjere:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.Transparent;
            this.label17.Location = new Point(587, 102);
            this.label17.Name = "label17";
            this.label17.Size = new Size(48, 13);
            this.label17.TabIndex = 89;
            this.label17.Text = "Ukupno:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.Transparent;
            this.label15.Location = new Point(161, 100);
            this.label15.Name = "label15";
            this.label15.Size = new Size(43, 13);
            this.label15.TabIndex = 86;
            this.label15.Text = "Popust:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = Color.Transparent;
            this.label18.Location = new Point(237, 101);
            this.label18.Name = "label18";
            this.label18.Size = new Size(15, 13);
            this.label18.TabIndex = 91;
            this.label18.Text = "%";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = Color.Transparent;
            this.label20.Location = new Point(262, 101);
            this.label20.Name = "label20";
            this.label20.Size = new Size(39, 13);
            this.label20.TabIndex = 93;
            this.label20.Text = "Cijena:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.Transparent;
            this.label19.Location = new Point(481, 77);
            this.label19.Name = "label19";
            this.label19.Size = new Size(68, 13);
            this.label19.TabIndex = 92;
            this.label19.Text = "pojedinačno:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Location = new Point(495, 66);
            this.label8.Name = "label8";
            this.label8.Size = new Size(36, 13);
            this.label8.TabIndex = 81;
            this.label8.Text = "Cijena";
            // 
            // label6
            // 
            this.label6.BackColor = Color.Transparent;
            this.label6.Location = new Point(23, 66);
            this.label6.Name = "label6";
            this.label6.Size = new Size(49, 34);
            this.label6.TabIndex = 76;
            this.label6.Text = "Materijal /artikal:";
            // 
            // textBoxCijenaMaterijala
            // 
            this.textBoxCijenaMaterijala.BackColor = SystemColors.Window;
            this.textBoxCijenaMaterijala.Location = new Point(552, 67);
            this.textBoxCijenaMaterijala.Name = "textBoxCijenaMaterijala";
            this.textBoxCijenaMaterijala.Size = new Size(100, 20);
            this.textBoxCijenaMaterijala.TabIndex = 82;
            this.textBoxCijenaMaterijala.Click += new EventHandler(this.textBox_Click);
            this.textBoxCijenaMaterijala.TextChanged += new EventHandler(this.textBoxCijenaMaterijala_TextChanged);
            this.textBoxCijenaMaterijala.Enter += new EventHandler(this.textBox_Enter);
            this.textBoxCijenaMaterijala.Leave += new EventHandler(this.textBoxCijenaMaterijala_Leave);
            // 
            // buttonIzaberiMaterijal
            // 
            this.buttonIzaberiMaterijal.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonIzaberiMaterijal.Location = new Point(349, 69);
            this.buttonIzaberiMaterijal.Name = "buttonIzaberiMaterijal";
            this.buttonIzaberiMaterijal.Size = new Size(24, 21);
            this.buttonIzaberiMaterijal.TabIndex = 80;
            this.buttonIzaberiMaterijal.Text = "...";
            this.buttonIzaberiMaterijal.UseVisualStyleBackColor = true;
            this.buttonIzaberiMaterijal.Click += new EventHandler(this.buttonIzaberiMaterijal_Click);
            // 
            // textBoxCijenaSPDVMaterijal
            // 
            this.textBoxCijenaSPDVMaterijal.BackColor = Color.Lavender;
            this.textBoxCijenaSPDVMaterijal.Enabled = false;
            this.textBoxCijenaSPDVMaterijal.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.textBoxCijenaSPDVMaterijal.Location = new Point(486, 97);
            this.textBoxCijenaSPDVMaterijal.Name = "textBoxCijenaSPDVMaterijal";
            this.textBoxCijenaSPDVMaterijal.Size = new Size(100, 22);
            this.textBoxCijenaSPDVMaterijal.TabIndex = 88;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Location = new Point(64, 100);
            this.label7.Name = "label7";
            this.label7.Size = new Size(47, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "Količina:";
            // 
            // textBoxKolicinaMaterijala
            // 
            this.textBoxKolicinaMaterijala.Location = new Point(117, 97);
            this.textBoxKolicinaMaterijala.Name = "textBoxKolicinaMaterijala";
            this.textBoxKolicinaMaterijala.Size = new Size(38, 20);
            this.textBoxKolicinaMaterijala.TabIndex = 79;
            this.textBoxKolicinaMaterijala.Click += new EventHandler(this.textBox_Click);
            this.textBoxKolicinaMaterijala.TextChanged += new EventHandler(this.textBoxKolicinaMaterijala_TextChanged);
            this.textBoxKolicinaMaterijala.Enter += new EventHandler(this.textBox_Enter);
            this.textBoxKolicinaMaterijala.KeyDown += new KeyEventHandler(this.textBoxKolicinaMaterijala_KeyDown);
            // 
            // textBoxStanjeNaSkladistu
            // 
            this.textBoxStanjeNaSkladistu.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxStanjeNaSkladistu.Location = new Point(713, 42);
            this.textBoxStanjeNaSkladistu.Name = "textBoxStanjeNaSkladistu";
            this.textBoxStanjeNaSkladistu.ReadOnly = true;
            this.textBoxStanjeNaSkladistu.Size = new Size(59, 20);
            this.textBoxStanjeNaSkladistu.TabIndex = 95;
            // 
            // label35
            // 
            this.label35.Location = new Point(655, 41);
            this.label35.Name = "label35";
            this.label35.Size = new Size(71, 43);
            this.label35.TabIndex = 96;
            this.label35.Text = "Stanje na skladištu:";
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new Point(306, 131);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new Size(90, 45);
            this.userControlButtonOK1.TabIndex = 97;
            // 
            // FormPromjenaStavke
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(780, 199);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.textBoxStanjeNaSkladistu);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.textBoxJedinicaMjereMaterijala);
            this.Controls.Add(this.textBoxCijenaUkupnoMaterijal);
            this.Controls.Add(this.textBoxIzaberiMaterijal);
            this.Controls.Add(this.textBoxPopustMaterijal);
            this.Controls.Add(this.textBoxCijenaUkupnoBezPDVMaterijal);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxCijenaMaterijala);
            this.Controls.Add(this.buttonIzaberiMaterijal);
            this.Controls.Add(this.textBoxCijenaSPDVMaterijal);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxKolicinaMaterijala);
            this.Name = "FormPromjenaStavke";
            this.Text = "Promjena stavke na računu";
            this.Controls.SetChildIndex(this.textBoxKolicinaMaterijala, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.textBoxCijenaSPDVMaterijal, 0);
            this.Controls.SetChildIndex(this.buttonIzaberiMaterijal, 0);
            this.Controls.SetChildIndex(this.textBoxCijenaMaterijala, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.label19, 0);
            this.Controls.SetChildIndex(this.label20, 0);
            this.Controls.SetChildIndex(this.label18, 0);
            this.Controls.SetChildIndex(this.label15, 0);
            this.Controls.SetChildIndex(this.label17, 0);
            this.Controls.SetChildIndex(this.label12, 0);
            this.Controls.SetChildIndex(this.label16, 0);
            this.Controls.SetChildIndex(this.textBoxCijenaUkupnoBezPDVMaterijal, 0);
            this.Controls.SetChildIndex(this.textBoxPopustMaterijal, 0);
            this.Controls.SetChildIndex(this.textBoxIzaberiMaterijal, 0);
            this.Controls.SetChildIndex(this.textBoxCijenaUkupnoMaterijal, 0);
            this.Controls.SetChildIndex(this.textBoxJedinicaMjereMaterijala, 0);
            this.Controls.SetChildIndex(this.label35, 0);
            this.Controls.SetChildIndex(this.textBoxStanjeNaSkladistu, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
