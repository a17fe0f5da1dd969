using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// The state of the invoice window, its constructors and the goods-line entry (choosing an item,
    /// working out the line, adding it), the twin of the services-line entry in FormIzradaRacuna.2.cs.
    /// </summary>
    public partial class FormIzradaRacuna
    {
        /// <summary>The quantity a newly chosen item or service starts with.</summary>
        public const int DEFAULT_KOLICINA = 1;

        private RacunManager racunManager = new RacunManager();
        private RacunPostavkaMaterijaliManager racunPostavkaMaterijalManager = new RacunPostavkaMaterijaliManager();
        private RacunPostavkaRadoviManager racunPostavkaRadoviManager = new RacunPostavkaRadoviManager();
        private PonudaManager pm = new PonudaManager();
        private MaterijaliManager materijaliManager = new MaterijaliManager();
        private RadoviManager radoviManager = new RadoviManager();
        private StanjeSkladistaManager ssm = new StanjeSkladistaManager();
        private PrintanjeRacuna printanjeRacuna;

        private long racunID = -1;
        private bool izradaNovog;
        private bool racunFiskaliziran = false;
        private bool eRacunPoslan = false;
        private bool naknadniUnosRacuna = false;
        /// <summary>The first choice of payment method after opening only records its index (no renumbering).</summary>
        private bool prvoPrikazivanje = true;
        private bool formLoading = false;
        private bool preracunValuteMaterijalaUToku = false;
        private bool preracunValuteRadaUToku = false;
        private int oldIndex = -1;
        private int originalDataGridHeight;
        private DateTime datumZanjegIzdanogRacuna;
        /// <summary>The stored dates of an opened invoice, put into the pickers when the window is shown.</summary>
        private DateTime dt1, dt2, dt3, dt4;

        /// <summary>EU invoice (also the construction-services confirmation, vrsta 101): its kind and the note it must carry.</summary>
        private bool EUracun = false;
        private int EUvrsta = 0;
        private string EUnapomena = "";
        private double tecaj = 0;
        private string valuta = "";

        private Stranka fizicka;
        private Zaposleni zaposleni;
        private Materijal materijal;
        private Rad rad;
        private List<Vozilo> vozila = new List<Vozilo>();
        private FormStranka formFizicka;
        private FormRadovi formRadovi;
        private Color defaultStanjeSkladistaTextBoxColor;
        private string ugovorText = "Oznaka ugovora";

        /// <summary>The employee picker, new each time it is asked for.</summary>
        private FormZaposleni formZaposleni
        {
            get { return new FormZaposleni(); }
        }

        /// <summary>A new invoice for the customer chosen just before (Posrednik.fizicka).</summary>
        public FormIzradaRacuna()
        {
            izradaNovog = true;
            InitializeComponent();
            postaviFormu();
        }

        /// <summary>A new EU invoice of the kind chosen in FormIzborVrsteRacunaEU, with the note that kind must carry.</summary>
        public FormIzradaRacuna(bool izradaNovog, int EUvrsta, string EUnapomena)
        {
            this.izradaNovog = izradaNovog;
            this.EUracun = true;
            this.EUvrsta = EUvrsta;
            this.EUnapomena = EUnapomena ?? "";
            InitializeComponent();
            postaviFormu();
        }

        /// <summary>
        /// Opens a stored invoice. A fiscalised one (a real JIR) or one accepted as an e-invoice is
        /// shown locked, as it is after the fiscalise and send buttons succeed.
        /// </summary>
        public FormIzradaRacuna(long racunID)
        {
            this.racunID = racunID;
            izradaNovog = false;
            InitializeComponent();
            postaviFormu();
            Racun racun = racunManager.vratiRacunKaoObjekt(racunID, false);
            string servis;
            racunFiskaliziran = (racun.racunFiskaliziran && !string.IsNullOrEmpty(racun.JIR) && racun.JIR != RacunManager.jirNijeDobiven)
                || AlmeNix.eRacunB2G.eRacunB2G.DokumentJeUspjesnoZaprimljen(racunID, out servis, 1);
            if (racunFiskaliziran)
            {
                buttonFISKALIZIRAJ.Text = "RAČUN FISKALIZIRAN";
                buttonFISKALIZIRAJ.ForeColor = Color.Green;
                disableAllControl(panel1);
                textBoxRacunRedniBroj.Enabled = false;
                textBoxRacunGodina.Enabled = false;
                comboBoxNacinPlacanja.Enabled = false;
            }
        }

        private void postaviFormu()
        {
            labelHeader.Text = EUracun ? "Izrada računa (EU)" : "Izrada računa";
            Text = labelHeader.Text;
            defaultStanjeSkladistaTextBoxColor = textBoxStanjeNaSkladistu.BackColor;
        }

        private void buttonIzaberiMaterijal_Click(object sender, EventArgs e)
        {
            if (new FormMaterijali().ShowDialog() == DialogResult.OK)
            {
                izborMaterijala();
            }
        }

        /// <summary>
        /// Takes the item left in Posrednik.materijal by the lookup or the picker: catalogue price,
        /// default quantity, no discount, and the stock of the default warehouse.
        /// </summary>
        private void izborMaterijala()
        {
            materijal = Posrednik.materijal;
            if (materijal == null)
                return;
            textBoxIzaberiMaterijal.Text = materijal.MaterijalOpis;
            textBoxJedinicaMjereMaterijala.Text = materijal.JedinicaMjere;
            textBoxStanjeNaSkladistu.Text = Konstante.vratiStringSDvijeDecimale(ssm.vratiBrojStanjaSkladista(materijal.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE, false), false);
            textBoxKolicinaMaterijala.Text = DEFAULT_KOLICINA.ToString();
            textBoxCijenaMaterijala.Text = materijal.Cijena.ToString();
            textBoxPopustMaterijal.Text = "0";
            izracunajVrijednostMaterijalaPostavke();
            textBoxKolicinaMaterijala.Focus();
        }

        /// <summary>
        /// Works the goods line out from price, quantity and discount and writes the rounded values
        /// back (net, with VAT, total), as FormPromjenaStavke does for an edited line: the discount
        /// comes off the unit price, VAT follows (none on an EU invoice without VAT unless export VAT
        /// is ticked), then the packaging deposit. False when no item is chosen or a box does not parse.
        /// </summary>
        private bool izracunajVrijednostMaterijalaPostavke()
        {
            if (materijal == null || string.IsNullOrEmpty(textBoxIzaberiMaterijal.Text))
                return false;
            int dec = PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU;
            bool zaokruzuj = dec != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA;
            bool formatOK = true;
            double c = 0, q = 0, p = 0, neto, ukupno;
            try
            {
                c = zaokruzuj ? Konstante.zaokruzi(textBoxCijenaMaterijala.Text, dec) : Convert.ToDouble(textBoxCijenaMaterijala.Text);
            }
            catch (Exception) { formatOK = false; }
            try
            {
                q = Konstante.zaokruzi(textBoxKolicinaMaterijala.Text.Replace('.', ','), zaokruzuj ? dec : Konstante.BROJ_DECIMALA_KOLICINA);
            }
            catch (Exception) { formatOK = false; }
            try
            {
                p = zaokruzuj ? Konstante.zaokruzi(textBoxPopustMaterijal.Text.Replace('.', ','), dec) : Konstante.zaokruzi(textBoxPopustMaterijal.Text.Replace('.', ','));
            }
            catch (Exception) { formatOK = false; }

            if (zaokruzuj)
                neto = Konstante.zaokruzi(Konstante.zaokruzi(c - c * p / 100, dec) * q, dec);
            else
                neto = c * q - c * q * p / 100;

            double stopa = (!checkBoxObracunaPDVIzvozMaterijal.Checked && EUracun && FormIzborVrsteRacunaEU.EUracunBezPDVa(EUvrsta)) ? 0 : materijal.StupanjPDV;
            double naknada = materijal.NaknadaZaAmbalazu ? q * Konstante.povratnaNaknadaPojedinacno(dateTimePickerRacunDatum.Value) : 0;
            ukupno = neto + neto * stopa / 100 + naknada;
            if (zaokruzuj)
                ukupno = Konstante.zaokruzi(ukupno, dec);

            textBoxKolicinaMaterijala.Text = Konstante.zaokruzi(q, zaokruzuj ? dec : Konstante.BROJ_DECIMALA_KOLICINA).ToString();
            textBoxCijenaMaterijala.Text = c.ToString();
            textBoxPopustMaterijal.Text = (zaokruzuj ? Konstante.zaokruzi(p, dec) : Konstante.zaokruzi(p)).ToString();
            textBoxCijenaUkupnoBezPDVMaterijal.Text = neto.ToString();
            textBoxCijenaSPDVMaterijal.Text = ukupno.ToString();
            textBoxCijenaUkupnoMaterijal.Text = ukupno.ToString();
            return formatOK;
        }

        /// <summary>
        /// Adds the goods line, with the same refusals as a services line (fiscalised invoice, no
        /// issuer, no customer) and those of a goods line (an invoice made from a dispatch note). The
        /// first line stores the invoice header. Stock below the quantity and a price below the
        /// purchase price are asked about before the line is stored.
        /// </summary>
        private void buttonDodajMaterijal_Click(object sender, EventArgs e)
        {
            if (racunFiskaliziran)
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati fiskalizirani račun!");
                return;
            }
            if (pm.provjeriVezuDokumentaIRacuna(racunID, Konstante.ponudaVrstaDokumentaOtpremnica))
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati artikle na računu koji je izrađen prema otpremnici!");
                return;
            }
            if (textBoxRacunFaktura.Text == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno("Faktura");
                return;
            }
            if (textBoxRacunStranka.Text == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno("Stranka");
                return;
            }
            if (!racunManager.racunJeVecUBazi(racunID))
            {
                if (comboBoxNacinPlacanja.Text == Konstante.nacinaPlacanjaGotovina)
                    dateTimePickerDatumDospijeca.Value = dateTimePickerRacunDatum.Value;
                Racun novi = napraviRacun(true, true);
                if (novi != null)
                    racunManager.unosRacuna(novi, new RacunPostavkaMaterijal[0], new RacunPostavkaMaterijaliManager(), new RacunPostavkaRad[0], new RacunPostavkaRadoviManager());
            }
            if (materijal == null || textBoxIzaberiMaterijal.Text == string.Empty)
            {
                Konstante.porukaIzaberiteStavkuKojuZeliteDodati();
                return;
            }
            if (!izracunajVrijednostMaterijalaPostavke())
            {
                Konstante.porukaKriviFormatUpisa();
                return;
            }
            double kolicina = Konstante.zaokruzi(textBoxKolicinaMaterijala.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
            if (PodaciOTvrtci.provjeravajStanjeSkladista)
            {
                double naStanju = ssm.vratiBrojStanjaSkladista(materijal.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE, false);
                string pitanje = naStanju <= 0 ? "Artikla trenutno nema na skladištu! Želite li svejedno nastaviti s radom?"
                    : naStanju < kolicina ? "Broj artikala na skladištu je manji od traženog! Želite li svejedno nastaviti s radom?" : null;
                if (pitanje != null && Konstante.porukaUpozorenjaYes_No(pitanje, true, "DA", "NE") != DialogResult.OK)
                    return;
            }
            double neto = Konstante.zaokruzi(textBoxCijenaUkupnoBezPDVMaterijal.Text);
            if (kolicina != 0 && neto / kolicina < materijal.NabavnaCijena
                && Konstante.porukaUpozorenjaYes_No("Roba koju želite dodati na (pred)račun ima veću nabavnu cijenu od prodajne! Želite li prekinuti dodavanje i popraviti cijenu?", true, "DA", "NE") == DialogResult.OK)
                return;

            RacunPostavkaMaterijal nova = napraviRacunPostavkuMaterijal();
            if (nova == null)
                return;
            racunPostavkaMaterijalManager.unosRacunPostavkeMaterijala(nova, dateTimePickerRacunDatum.Value);
            textBoxIzaberiMaterijal.Text = string.Empty;
            textBoxJedinicaMjereMaterijala.Text = string.Empty;
            textBoxStanjeNaSkladistu.Text = string.Empty;
            textBoxKolicinaMaterijala.Text = string.Empty;
            textBoxCijenaMaterijala.Text = string.Empty;
            textBoxPopustMaterijal.Text = string.Empty;
            textBoxCijenaUkupnoBezPDVMaterijal.Text = string.Empty;
            textBoxCijenaSPDVMaterijal.Text = string.Empty;
            textBoxCijenaUkupnoMaterijal.Text = string.Empty;
            osvjeziGridRacunMaterijali();
            textBoxIzaberiMaterijal.Focus();
        }
    }
}
