using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Asks for the currency and exchange rate a document is printed with (FormIzradaRacuna's
    /// "Tečaj"). The euro rate of the day can be taken from the HNB rate list (Tecaj). On OK the
    /// caller reads valuta and tecaj.
    /// </summary>
    public partial class FormUnosTecaja : FormParent
    {
        public string valuta;
        public double tecaj;

        public FormUnosTecaja(string valuta, string tecaj)
        {
            InitializeComponent();
            labelHeader.Text = Text;
            textBoxValuta.Text = valuta;
            textBoxTecaj.Text = tecaj;
            disableResizing();
        }

        private void buttonTecajHNB_Click(object sender, EventArgs e)
        {
            string hnb = new Tecaj().SkiniTecajEuraPremaKuni(DateTime.Today);
            if (string.IsNullOrEmpty(hnb))
            {
                Konstante.porukaUpozorenja("Tečaj HNB-a nije dostupan!");
                return;
            }
            textBoxValuta.Text = "EUR";
            textBoxTecaj.Text = hnb;
        }

        /// <summary>The rate must be a number above 0 and the currency must be given.</summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            double t;
            if (!double.TryParse(textBoxTecaj.Text.Trim().Replace('.', ','), out t) || t <= 0)
            {
                Konstante.porukaKriviFormatUpisa("Tečaj");
                return;
            }
            if (textBoxValuta.Text.Trim() == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno("Valuta");
                return;
            }
            valuta = textBoxValuta.Text.Trim();
            tecaj = t;
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
