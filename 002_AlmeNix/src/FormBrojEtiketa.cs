/*
 * Modal dialog that asks for the position of the first label on a sheet, from 1 to
 * najvecaPozicija. After the dialog closes with OK, the caller reads pozicija(). The OK button and
 * the Enter key both go through buttonOK_Click, which sets DialogResult only when the value is in
 * range. Cancel sets DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Pita položaj prve slobodne naljepnice na listu (1 do 65), da se djelomično potrošen list može dopuniti.
    /// </summary>
    public partial class FormBrojEtiketa : FormParent
    {
        /// <summary>
        /// Used both as the spinner's Maximum in InitializeComponent and in the range check in
        /// buttonOK_Click, so changing it moves both limits.
        /// </summary>
        public const int najvecaPozicija = 65;

        public FormBrojEtiketa()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(false);
        }

        /// <summary>Izabrani položaj prve naljepnice.</summary>
        public int pozicija()
        {
            // The cast drops any fraction of the decimal Value.
            return (int)numericUpDownPozicija.Value;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult is what closes the modal dialog, so returning early keeps it
            // open and shows the warning instead.
            if (numericUpDownPozicija.Value < 1 || numericUpDownPozicija.Value > najvecaPozicija)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThePositionOfTheFirstLabelMustBeBetween") + " 1 - " + najvecaPozicija);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                // Suppressing the key press stops the Enter from also reaching the focused control
                // once the dialog has handled it.
                e.SuppressKeyPress = true;
                buttonOK_Click(sender, e);
            }
            else
            {
                base.FormParent_KeyDown(sender, e);
            }
        }
    }
}
