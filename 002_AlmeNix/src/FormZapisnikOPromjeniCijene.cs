using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// The record of a price change (zapisnik o promjeni cijene) of an item in stock: a sale at another
    /// price or with a discount on an invoice, or a new price from a goods receipt (kalkulacija). The
    /// prices given are without VAT; the record keeps them with VAT, and the difference on the quantity
    /// in stock is booked into the inventory book (knjiga popisa). unosUspjesan tells the caller
    /// whether the record was stored.
    /// </summary>
    public partial class FormZapisnikOPromjeniCijene : FormParent
    {
        public bool unosUspjesan = false;

        private Materijal materijal;
        private long racunId = -1;
        private long primkaId = -1;
        private double popust = 0;
        private double stopaPDV;
        private double zaduzenje, razlikaPDV, staraSPDV, novaSPDV;

        /// <summary>A new price from the goods receipt primkaId.</summary>
        public FormZapisnikOPromjeniCijene(string materijalId, double kolicina, double staraCijena, double novaCijena, long primkaId)
            : this(materijalId, kolicina, staraCijena, novaCijena, DateTime.Now, primkaId, -1)
        {
        }

        /// <summary>A discount of popust % given on the invoice racunId.</summary>
        public FormZapisnikOPromjeniCijene(string materijalId, double kolicina, double staraCijena, double novaCijena, long racunId, double popust)
            : this(materijalId, kolicina, staraCijena, novaCijena, DateTime.Now, -1, racunId)
        {
            this.popust = popust;
        }

        /// <summary>A price change on the date datum, from the goods receipt primkaId or the invoice racunId (the other is -1).</summary>
        public FormZapisnikOPromjeniCijene(string materijalId, double kolicina, double staraCijena, double novaCijena, DateTime datum, long primkaId, long racunId)
        {
            InitializeComponent();
            labelHeader.Text = Text;
            this.primkaId = primkaId;
            this.racunId = racunId;
            materijal = new MaterijaliManager().vratiMaterijalKaoObjekt(materijalId) ?? new Materijal { MaterijalID = materijalId };
            stopaPDV = materijal.StupanjPDV;
            textBoxMaterijal.Text = materijalId + " - " + materijal.MaterijalOpis;
            if (racunId != -1)
            {
                Racun r = new RacunManager().vratiRacunKaoObjekt(racunId, false);
                textBoxDokument.Text = "Račun br. " + r.redniBroj + "/" + r.Godina;
            }
            else if (primkaId != -1)
            {
                textBoxDokument.Text = new PrimkaManager().vratiVrstuBrojiGodinuPrimke(primkaId);
            }
            try { dateTimePickerDatum.Value = datum; }
            catch (ArgumentOutOfRangeException) { }
            textBoxStopaPDV.Text = Konstante.vratiStringSDvijeDecimale(stopaPDV, false);
            textBoxStaraCijena.Text = Konstante.vratiStringSDvijeDecimale(staraCijena, false);
            textBoxKolicina.Text = kolicina.ToString();
            textBoxNovaCijena.Text = Konstante.vratiStringSDvijeDecimale(novaCijena, false);
            izracunaj(null, null);
            disableResizing();
        }

        /// <summary>
        /// The amount booked is the difference of the prices with VAT on the whole quantity, e.g. 10
        /// pieces from 12.50 to 10.00 with VAT give -25.00, of which VAT is -5.00 at 25 %.
        /// </summary>
        private void izracunaj(object sender, EventArgs e)
        {
            double kolicina = Konstante.zaokruzi(textBoxKolicina.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
            staraSPDV = Konstante.zaokruzi(textBoxStaraCijena.Text) * (1 + stopaPDV / 100);
            novaSPDV = Konstante.zaokruzi(textBoxNovaCijena.Text.Replace('.', ',')) * (1 + stopaPDV / 100);
            zaduzenje = Konstante.zaokruzi(kolicina * (novaSPDV - staraSPDV));
            razlikaPDV = Konstante.zaokruzi(zaduzenje / (1 + stopaPDV / 100) * stopaPDV / 100);
            textBoxStaraCijenaSPDV.Text = Konstante.vratiStringSDvijeDecimale(staraSPDV, false);
            textBoxNovaCijenaSPDV.Text = Konstante.vratiStringSDvijeDecimale(novaSPDV, false);
            textBoxZaduzenje.Text = Konstante.vratiStringSDvijeDecimale(zaduzenje, false);
            textBoxRazlikaPDV.Text = Konstante.vratiStringSDvijeDecimale(razlikaPDV, false);
        }

        /// <summary>Stores the record and books its amount in the inventory book under the record's number.</summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            izracunaj(null, null);
            DateTime datum = dateTimePickerDatum.Value;
            PromjenaCijeneObjekt pco = new PromjenaCijeneObjekt();
            pco.materijalId = materijal.MaterijalID;
            pco.materijalOpis = materijal.MaterijalOpis;
            pco.staraCijena = staraSPDV;
            pco.novaCijena = novaSPDV;
            pco.trenutnaKolicina = Konstante.zaokruzi(textBoxKolicina.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
            pco.razlikaZaZaduzenje = zaduzenje;
            pco.razlikaPDVa = razlikaPDV;
            pco.popust = popust;
            pco.racunId = racunId;
            pco.primkaId = primkaId;
            pco.datumIzmjeneIliCjenika = datum;
            try
            {
                ZapisnikOPromjeniCijeneManager zapisnici = new ZapisnikOPromjeniCijeneManager();
                string naredba;
                long zapisnikId = zapisnici.unosZapisnika(pco, out naredba);
                KnjigaPopisaManager knjiga = new KnjigaPopisaManager();
                long id, redniBroj;
                knjiga.upisiIliIzmjeniStorno(datum, knjiga.vratiOpisStornoPromijenaCijene((int)zapisnici.vratiRedniBroj(zapisnikId), datum.Year), zaduzenje, out id, out redniBroj);
                unosUspjesan = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("FormZapisnikOPromjeniCijene.buttonOK_Click", ex);
                Konstante.porukaUpozorenja("Zapisnik nije spremljen: " + ex.Message);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
