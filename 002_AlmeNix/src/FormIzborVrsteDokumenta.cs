/*
 * Shows the document types from Konstante.ponudaVrstaDokumenta as buttons and returns the one the
 * user picks. On load, each list entry is written in order into the button named skinButtonVrsta
 * plus its position, and any button still without text is disabled. A click stores that button's
 * text in vrstaDokumenta and closes with DialogResult.OK. Esc closes with DialogResult.No, and
 * Enter acts as a click on the first button.
 */
using System;
using System.Windows.Forms;
using AlmeNix.Properties;

namespace AlmeNix
{
    public partial class FormIzborVrsteDokumenta : FormParent
    {

        /// <summary>
        /// Holds the chosen document type and is set only by the click handlers. The caller reads
        /// it after an OK result; it stays null when the dialog is left with Esc.
        /// </summary>
        public string vrstaDokumenta;
        public FormIzborVrsteDokumenta()
        {
            InitializeComponent();
            labelHeader.Text = Text;


        }

        /// <summary>
        /// Runs for keys pressed anywhere on the form because the designer sets KeyPreview. Enter
        /// takes the first button's type through that button's click handler.
        /// </summary>
        private void FormIzborNacinaPlacanja_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                DialogResult = DialogResult.No;
            }
            else if (Konstante.enterKeyDown(e))
            {
                skinButtonVrsta1_Click(sender, e);
            }
        }

        private void FormIzborViseKonobaraUSmjeni_Load(object sender, EventArgs e)
        {
            int n = 1;
            foreach (string b in Konstante.ponudaVrstaDokumenta)
            {
                // Entry n goes to the button named skinButtonVrstaN, so the list must not hold
                // more entries than there are such buttons: an empty Find result makes [0] throw.
                Button skinButtonVrsta = (Button)Controls.Find("skinButtonVrsta" + n, true)[0];
                skinButtonVrsta.Text = b;
                n++;
            }

            //DIZANJE IZ FORM DESIGNERA OVJE BUTONA
            for (int i = 1; i < 20; i++)
            {
                // Scans from skinButtonVrsta1 upward and stops at the first name with no control.
                // Any button whose text is still empty after the fill is disabled, so it cannot
                // return an empty type.
                if (Controls.Find("skinButtonVrsta" + i, true) != null && (Controls.Find("skinButtonVrsta" + i, true).GetLength(0) != 0))
                {
                    if (Controls.Find("skinButtonVrsta" + i, true)[0] != null)
                    {
                        Button skinButtonVrsta = (Button)Controls.Find("skinButtonVrsta" + i, true)[0];
                        if (string.IsNullOrEmpty(skinButtonVrsta.Text))
                        {
                            skinButtonVrsta.Enabled = false;
                        }
                        n++;
                    }
                    else
                        break;
                }
                else
                    break;
            }

            ActiveControl = skinButtonVrsta1;
        }

        /// <summary>
        /// Each handler returns its own button's text, so the value handed back is the caption
        /// itself, not a position or code.
        /// </summary>
        private void skinButtonVrsta1_Click(object sender, EventArgs e)
        {
            vrstaDokumenta = this.skinButtonVrsta1.Text;
            DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta2_Click(object sender, EventArgs e)
        {
            vrstaDokumenta = this.skinButtonVrsta2.Text;
            DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta3_Click(object sender, EventArgs e)
        {
            vrstaDokumenta = this.skinButtonVrsta3.Text;
            DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta4_Click(object sender, EventArgs e)
        {
            vrstaDokumenta = this.skinButtonVrsta4.Text;
            DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta5_Click(object sender, EventArgs e)
        {
            vrstaDokumenta = this.skinButtonVrsta5.Text;
            DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta6_Click(object sender, EventArgs e)
        {
            vrstaDokumenta = this.skinButtonVrsta6.Text;
            DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta7_Click(object sender, EventArgs e)
        {
            vrstaDokumenta = this.skinButtonVrsta7.Text;
            DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta8_Click(object sender, EventArgs e)
        {
            vrstaDokumenta = this.skinButtonVrsta8.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
