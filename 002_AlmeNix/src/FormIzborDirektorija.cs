/*
 * Lets the user choose a folder, by browsing or by typing into the editable text box, and returns
 * it through the public direktorijPath field. The box starts with the archive location. On OK, by
 * button or Enter, its text is copied to direktorijPath and DialogResult is set. Esc disposes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class FormIzborDirektorija : FormParent
    {
        /// <summary>
        /// Filled only at OK time from the text box, so it reflects typed edits as well as browsed
        /// folders.
        /// </summary>
        public String direktorijPath = String.Empty;

        //******************************************************************************************

        public FormIzborDirektorija()
        {
            InitializeComponent();
            labelHeader.Text = Text;

            // Because the box starts filled, OK can succeed at once with this value unless the
            // user clears it.
            this.textBoxPutanja.Text = PodaciOTvrtci.arhivaDriveLetter;
            userControlButtonOK1.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            disableResizing();
        }

        //******************************************************************************************

        private void button1_Click(object sender, EventArgs e)
        {
           if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the folder dialog leaves the current text untouched.
                this.textBoxPutanja.Text = this.folderBrowserDialog1.SelectedPath;
            }
         }

        //******************************************************************************************

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        //******************************************************************************************

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty box shows a warning and keeps the form open. Any other text is copied
            // unchanged.
            if (textBoxPutanja.Text == String.Empty)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ChooseAFolder"));
                return;
            }
            direktorijPath = textBoxPutanja.Text;
            DialogResult = DialogResult.OK;
        }

        //******************************************************************************************

        private void FormArhivaPodataka_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                buttonOK_Click(sender, e);
            }

            else if (Konstante.ESCKeyDown(e))
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Unlike the file forms, this value does reach direktorijPath when OK is pressed.
        /// </summary>
        public void setPath(String path)
        {

            this.textBoxPutanja.Text = path;
        }

    }
}
