/*
 * Lets the user pick a file of any type, starting in the archive location, and returns its path
 * through the public datotekaPath field. The browse dialog writes the choice to the read-only text
 * box and to the field. OK, by button or Enter, refuses to close until a file has been picked,
 * then sets DialogResult for the caller. Cancel or Esc dispose the form.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class FormIzborDatotekeUniverzalni : FormParent
    {
        /// <summary>
        /// Empty means nothing has been picked; buttonOK_Click relies on this to refuse closing.
        /// </summary>
        public String datotekaPath = "";

        //******************************************************************************************

        public FormIzborDatotekeUniverzalni()
        {
            InitializeComponent();
            labelHeader.Text = Text;

            userControlButtonOK1.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(this.buttonPrekid_Click);

            disableResizing();
        }

        //******************************************************************************************

        private void button1_Click(object sender, EventArgs e)
        {
           OpenFileDialog fDialog = new OpenFileDialog();
           fDialog.Title = "Izaberite datoteku";
           // No Filter is set, so any existing file can be chosen.
           fDialog.InitialDirectory = PodaciOTvrtci.arhivaDriveLetter;
           fDialog.RestoreDirectory = true;
           fDialog.CheckFileExists = true;
           fDialog.CheckPathExists = true;

            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxPutanja.Text = fDialog.FileName;
                datotekaPath = fDialog.FileName;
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
            // Only the dialog sets datotekaPath, so a path shown via setPath alone still triggers
            // this warning.
            if (datotekaPath == String.Empty)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveNotSelectedAFile"));
                return;
            }

            DialogResult = DialogResult.OK;
        }

        //******************************************************************************************

        private void FormArhivaPodataka_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reuses the OK handler, so the empty-path check also applies to the keyboard.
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
        /// Display only: datotekaPath stays as it was.
        /// </summary>
        public void setPath(String path)
        {

            this.textBoxPutanja.Text = path;
        }

    }
}
