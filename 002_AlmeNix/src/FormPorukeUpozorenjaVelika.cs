/*
 * Shows a large warning message with an OK button and, optionally, a POS print button and an
 * exit-application button. setPoruka, called before showing, sets their visibility, the text and
 * the title, and appends a language-specific hint about the POS button. Printing strips that hint
 * out again before passing the text to IspisUgostiteljstvo. If defaultIspis is set, the Shown
 * handler prints once automatically.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class FormPorukeUpozorenjaVelika : FormParent
    {
        /// <summary>
        /// These are the hint suffixes appended by setPoruka. buttonPOS_Click removes exactly this
        /// text, so both must stay identical.
        /// </summary>
        private string porukaHR = Environment.NewLine + Environment.NewLine + "Ovu poruku možete i ispisati klikom na gumb 'POS' koji se nalazi desno ispod ovog teksta!";
        private string porukaSI = Environment.NewLine + Environment.NewLine + "Prikazano sporočilo lahko natisnete na POS tiskalnik tako da kliknete na gumb 'POS' spodaj desno!";

        private bool defaultIspis = false;
        private string naslov = "";

        public FormPorukeUpozorenjaVelika()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonPrint3POS.buttonPrint.Click += new EventHandler(buttonPOS_Click);
            userControlButtonPrint3POS.buttonPrint.Text = "POS";
            userControlButtonDelete1.buttonDelete.Click += new EventHandler(buttonExit);
            userControlButtonDelete1.buttonDelete.Text = Konstante.GetTranslation("Exit");
            disableResizing();
            hideAllButtons(true);
        }
        /// <summary>
        /// Ends the whole process with exit code 0, not just this dialog, and swallows any
        /// exception.
        /// </summary>
        private void buttonExit(object sender, EventArgs e)
        {
            try
            {
                Environment.Exit(0);
            }
            catch (Exception)
            {
            }
        }
        private void buttonPOS_Click(object sender, EventArgs e)
        {
            // Prints the displayed text without the hint, using naslov as the title. Text that
            // lacks the hint passes through unchanged.
            new IspisUgostiteljstvo().ispisPoruke(labelPoruka.Text.Replace(porukaHR, "").Replace(porukaSI, ""), naslov, null, false);
        }
        public void setPoruka(string poruka, bool showIspisNaPOS = false, bool showExitApplicationButton = false, string naslov = "", bool defaultIspis = false)
        {
            userControlButtonPrint3POS.Visible = showIspisNaPOS;
            userControlButtonDelete1.Visible = showExitApplicationButton;
            labelPoruka.Text = poruka;
            this.defaultIspis = defaultIspis;
            this.naslov = naslov;
            // The hint is added only when the POS button is shown, and only for Croatian or
            // Slovene. For any other language the text stays as given.
            if (showIspisNaPOS)
            {
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    labelPoruka.Text = labelPoruka.Text + porukaHR;
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    labelPoruka.Text = labelPoruka.Text + porukaSI;
                }
            }
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FormPorukeUpozorenja_Load(object sender, EventArgs e)
        {
            this.ActiveControl = userControlButtonOK1.buttonOK;
        }

        private void FormPorukeUpozorenjaVelika_Shown(object sender, EventArgs e)
        {
            // Runs after the form first appears, so the automatic print happens with the message
            // already visible.
            if(defaultIspis == true)
            {
                buttonPOS_Click(sender, e);
            }
        }
    }
}
