/*
 * Asks the user a large yes/no or OK/cancel question and reports the choice through DialogResult.
 * The caller creates the form, calls setPoruka before showing it, then reads OK or No. The Load
 * handler relabels the buttons from the flag that setPoruka stored.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class FormPorukeUpozorenjaUpitVelika : FormParent
    {
        private bool yesNoDialog;

        public FormPorukeUpozorenjaUpitVelika()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(true);
        }
        public void setPoruka(string poruka, bool yesNoDialog)
        {
            this.yesNoDialog = yesNoDialog;
            labelPoruka.Text = poruka;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            // The cancel or NE button reports No in both button modes.
            DialogResult = System.Windows.Forms.DialogResult.No;
        }

        private void FormPorukeUpozorenjaUpit_Load(object sender, EventArgs e)
        {
            if (yesNoDialog)
            {
                userControlButtonOK1.buttonOK.Text = "DA";
                userControlButtonCancel1.buttonCancel.Text = "NE";
            }
            // Gives OK the focus, so Enter confirms by default.
            this.ActiveControl = userControlButtonOK1.buttonOK;
        }
    }
}
