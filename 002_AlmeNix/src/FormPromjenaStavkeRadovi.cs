/*
 * Holds one service line open for editing and recomputes its amounts whenever an input changes.
 * The constructor looks the service up by its ID, keeps it in rad and in Posrednik.rad, fills the
 * boxes from the caller's values and runs izracunajVrijednostRadaPostavke once, so the derived
 * boxes are filled from the start. Edits flow through textBoxVrijednost_TextChanged into that same
 * recalculation. Leaving the price box may rewrite the price at the exchange rate, guarded by the
 * shared flag preracunValuteUToku. Confirmation recomputes once more and builds the result from
 * the box texts, not from the figures the caller passed in.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Edits a services line of an invoice, the twin of FormPromjenaStavke for goods: service,
    /// quantity, price and discount, worked out as FormIzradaRacuna works a new services line (VAT on
    /// the net value, none on an EU invoice without VAT unless export VAT is ticked, then the discount
    /// off the value with VAT). On OK the caller stores postavkaPromijenjena under the line's own ID.
    /// </summary>
    public partial class FormPromjenaStavkeRadovi : FormParent
    {
        /// <summary>
        /// Assigned only in buttonPotvrdiPromjene_Click, just before DialogResult becomes OK, so it
        /// stays null after any other way of closing.
        /// </summary>
        public RacunPostavkaRad postavkaPromijenjena;

        private RadoviManager radoviManager = new RadoviManager();
        /// <summary>
        /// The chosen service. While it is null, every recalculation returns false at once and
        /// confirmation asks the user to pick one.
        /// </summary>
        private Rad rad;
        private long racunID;
        /// <summary>
        /// The line's own ID, copied unchanged into the result so that the caller replaces the
        /// right line.
        /// </summary>
        private int ID;
        /// <summary>
        /// preracunValuteUToku is true only while textBoxCijenaRada_Leave writes the converted
        /// price. This makes the TextChanged raised by that write skip the recalculation, because
        /// the handler recalculates by itself afterwards.
        /// </summary>
        private bool obracunPDVIzvoz, EUracun, unosCijeneUValuti, preracunValuteUToku;
        private int EUvrsta;
        /// <summary>
        /// Rate by which a price typed in the foreign currency is multiplied when the price box is
        /// left.
        /// </summary>
        private double tecaj;
        private DateTime datum;

        public FormPromjenaStavkeRadovi(long racunID, int idStavke, int radId, string opis, string jedMj, double cijenaJed, double kol, double cijena, double cijenaSpdv, double popust, double ukupno,
            bool checkBoxObracunPDVIzvozRad, bool EUracun, int EUvrsta, bool checkBoxUnosCijeneUValuti, double tecaj, DateTime datum)
        {
            this.racunID = racunID;
            this.ID = idStavke;
            this.obracunPDVIzvoz = checkBoxObracunPDVIzvozRad;
            this.EUracun = EUracun;
            this.EUvrsta = EUvrsta;
            this.unosCijeneUValuti = checkBoxUnosCijeneUValuti;
            this.tecaj = tecaj;
            this.datum = datum;
            // Kept in Posrednik.rad as well as in rad; buttonIzaberiRad_Click later reads a newly
            // picked service back from Posrednik.rad.
            Posrednik.rad = rad = radoviManager.vratiRadKaoObjekt(radId);

            InitializeComponent();
            labelHeader.Text = Text;
            // Falls back to the description passed in when the lookup gives no service.
            textBoxIzaberiRad.Text = rad != null ? rad.Opis : opis;
            textBoxJedinicaMjereRada.Text = jedMj;
            textBoxKolicinaRada.Text = kol.ToString();
            textBoxCijenaRada.Text = cijenaJed.ToString();
            textBoxPopustRad.Text = popust.ToString();
            // Fills the net, with-VAT and total boxes once all four input boxes hold their values.
            izracunajVrijednostRadaPostavke();
            hideAllButtons(true);
            ActiveControl = textBoxKolicinaRada;
        }

        private void buttonIzaberiRad_Click(object sender, EventArgs e)
        {
            // Both conditions must hold: the picker closed with OK, and a service is present in
            // Posrednik.rad.
            if (new FormRadovi().ShowDialog() == DialogResult.OK && Posrednik.rad != null)
            {
                rad = Posrednik.rad;
                textBoxIzaberiRad.Text = rad.Opis;
                textBoxJedinicaMjereRada.Text = rad.JedinicaMjere;
                textBoxCijenaRada.Text = rad.Cijena.ToString();
                // A newly picked service replaces the unit and price with its own, and the
                // discount is reset to 0.
                textBoxPopustRad.Text = "0";
                izracunajVrijednostRadaPostavke();
                textBoxKolicinaRada.Focus();
            }
        }

        private void textBox_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).Select(0, (sender as TextBox).Text.Length);
        }

        protected override void textBox_Click(object sender, EventArgs e)
        {
            textBox_Enter(sender, e);
        }

        /// <summary>A value still being typed (a lone minus, a trailing separator or a trailing decimal zero) is not worked out yet.</summary>
        private void textBoxVrijednost_TextChanged(object sender, EventArgs e)
        {
            string s = ((TextBox)sender).Text;
            // The recalculation rewrites these boxes, so running it now would reformat text while
            // it is still being typed. For example, "12," could be turned back into "12" and the
            // separator would be lost.
            if (s == "-" || s.EndsWith(".") || s.EndsWith(","))
                return;
            // For example, "2,50" waits here, because rewriting it could give "2,5". Such a value
            // is worked out on the next change or at confirmation.
            if (s.EndsWith("0") && (s.Contains(".") || s.Contains(",")))
                return;
            // The price box is skipped only while its converted value is being written; quantity
            // and discount always recalculate.
            if (!(sender == textBoxCijenaRada && preracunValuteUToku))
                izracunajVrijednostRadaPostavke();
        }

        /// <summary>A price typed in the foreign currency is turned into the invoice currency at the rate on leaving the box.</summary>
        private void textBoxCijenaRada_Leave(object sender, EventArgs e)
        {
            // Only a price edited since the last write is converted. Modified is cleared after
            // conversion, so leaving the box again does not multiply the price a second time.
            if (!unosCijeneUValuti || !textBoxCijenaRada.Modified)
                return;
            preracunValuteUToku = true;
            try
            {
                // For example, 10 at a rate of 7.5 is written back as 75, formatted with two
                // decimals.
                textBoxCijenaRada.Text = Konstante.vratiStringSDvijeDecimale(tecaj * Convert.ToDouble(textBoxCijenaRada.Text), false);
                textBoxCijenaRada.Modified = false;
                izracunajVrijednostRadaPostavke();
            }
            catch (Exception ex)
            {
                // A price that cannot be parsed is logged and left as it was typed; the flag is
                // still reset below.
                Konstante.loggerAlmeNix.Error("FormPromjenaStavkeRadovi.textBoxCijenaRada_Leave", ex);
            }
            preracunValuteUToku = false;
        }

        private bool bezPDVa
        {
            // True for an EU invoice whose kind EUracunBezPDVa accepts, unless export VAT is
            // ticked. When true, the value with VAT equals the net value and the stored rate is 0.
            get { return !obracunPDVIzvoz && EUracun && FormIzborVrsteRacunaEU.EUracunBezPDVa(EUvrsta); }
        }

        /// <summary>
        /// Returns false when no service is chosen, or when the price or discount does not parse,
        /// in which case that value counts as 0. Example: price 100, quantity 2, VAT 25, discount
        /// 10 gives net 200, with VAT 250 and total 225.
        /// </summary>
        private bool izracunajVrijednostRadaPostavke()
        {
            if (rad == null)
                return false;
            int dec = PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU;
            // A dec equal to the no-rounding marker keeps full precision; any other value is the
            // number of decimals that prices, discount and all three results are rounded to.
            bool zaokruzuj = dec != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA;
            bool ret = true;
            double cijena = 0, popust = 0;
            try
            {
                cijena = zaokruzuj ? Konstante.zaokruzi(textBoxCijenaRada.Text, dec) : Convert.ToDouble(textBoxCijenaRada.Text);
            }
            catch (Exception) { ret = false; }
            // Dots become commas before the quantity is parsed. Without rounding, the quantity
            // keeps BROJ_DECIMALA_KOLICINA decimals.
            double kolicina = Konstante.zaokruzi(textBoxKolicinaRada.Text.Replace('.', ','), zaokruzuj ? dec : Konstante.BROJ_DECIMALA_KOLICINA);
            try
            {
                popust = zaokruzuj ? Konstante.zaokruzi(textBoxPopustRad.Text, dec) : Convert.ToDouble(textBoxPopustRad.Text);
            }
            catch (Exception) { ret = false; }
            double vrijednost = cijena * kolicina;
            double vrijednostSPDV = bezPDVa ? vrijednost : vrijednost + vrijednost * rad.StupanjPDV / 100;
            double ukupno = vrijednostSPDV - vrijednostSPDV * popust / 100;
            if (zaokruzuj)
            {
                vrijednost = Konstante.zaokruzi(vrijednost, dec);
                // With rounding, VAT is recomputed from the already rounded net, so the with-VAT
                // value and the total follow the shown net instead of the unrounded one.
                vrijednostSPDV = (double)Konstante.zaokruzi((decimal)(bezPDVa ? vrijednost : vrijednost + vrijednost * rad.StupanjPDV / 100), dec);
                ukupno = Konstante.zaokruzi(vrijednostSPDV - vrijednostSPDV * popust / 100, dec);
            }
            textBoxKolicinaRada.Text = Konstante.zaokruzi(kolicina, zaokruzuj ? dec : Konstante.BROJ_DECIMALA_KOLICINA).ToString();
            textBoxCijenaRada.Text = cijena.ToString();
            textBoxPopustRad.Text = (zaokruzuj ? Konstante.zaokruzi(popust, dec) : Konstante.zaokruzi(popust)).ToString();
            textBoxCijenaUkupnoBezPDVRad.Text = vrijednost.ToString();
            textBoxCijenaSPDVRad.Text = vrijednostSPDV.ToString();
            textBoxCijenaUkupnoRad.Text = ukupno.ToString();
            return ret;
        }

        private void textBoxKolicinaRada_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the quantity box moves on to the discount box.
            if (Konstante.enterKeyDown(e))
                textBoxPopustRad.Focus();
        }

        private void textBoxPopustRad_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the discount box confirms at once, just as the button does.
            if (Konstante.enterKeyDown(e))
                buttonPotvrdiPromjene_Click(null, null);
        }

        private void buttonPotvrdiPromjene_Click(object sender, EventArgs e)
        {
            if (rad == null)
            {
                Konstante.porukaIzaberiteStavkuKojuZeliteDodati();
                return;
            }
            // Recomputes first, so the boxes read below hold current, normalised values. A price
            // or discount that does not parse stops the confirmation here.
            if (!izracunajVrijednostRadaPostavke())
            {
                Konstante.porukaKriviFormatUpisa();
                return;
            }
            RacunPostavkaRad nova = new RacunPostavkaRad();
            nova.ID = ID;
            nova.RacunID = racunID;
            nova.RadID = rad.RadID;
            // Without VAT the rate is 0. Otherwise the service's own rate applies, unless a tax
            // group is set (ID other than -1); the group's rate then replaces it, and the group
            // also supplies the non-taxable and exemption flags.
            nova.stopaPDV = bezPDVa ? 0 : rad.StupanjPDV;
            if (!bezPDVa && rad.PoreznaGrupaID != -1)
            {
                nova.neoporezivo = rad.PoreznaGrupaObject.Neoporezivo;
                nova.oslobodjenjePDV = rad.PoreznaGrupaObject.OslobodjenoPDV;
                nova.stopaPDV = rad.PoreznaGrupaObject.Pdv;
            }
            // The unit price and the value with VAT are stored with six decimals, whatever the
            // invoice rounding setting.
            nova.CijenaPojedinacno = Konstante.zaokruzi(textBoxCijenaRada.Text, 6);
            nova.Kolicina = Konstante.zaokruzi(textBoxKolicinaRada.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
            // The net is rebuilt from the stored quantity and unit price rather than read from its
            // box, so it is not rounded. For example, 3 × 12.333333 gives 36.999999.
            nova.CijenaUkupno = nova.Kolicina * nova.CijenaPojedinacno;
            nova.CijenaSPDV = Konstante.zaokruzi(textBoxCijenaSPDVRad.Text, 6);
            nova.Popust = Konstante.zaokruzi(textBoxPopustRad.Text.Replace('.', ','));
            nova.CijenaUkupnoSPDViPopustom = Konstante.zaokruzi(textBoxCijenaUkupnoRad.Text.Replace('.', ','));
            postavkaPromijenjena = nova;
            DialogResult = DialogResult.OK;
        }
    }
}
