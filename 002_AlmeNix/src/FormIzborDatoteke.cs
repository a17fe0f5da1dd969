/*
 * Lets the user pick an Access .mdb file and hands its full path back through the public
 * datotekaPath field. The browse button fills both the read-only text box and datotekaPath. OK, by
 * button or Enter, sets DialogResult so the caller can read the field. Cancel or Esc dispose the
 * form instead.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class FormIzborDatoteke : FormParent
    {
        /// <summary>
        /// Stays empty until a .mdb file is accepted from the dialog, whatever the text box shows.
        /// </summary>
        public String datotekaPath = "";

        //******************************************************************************************

        public FormIzborDatoteke()
        {
            InitializeComponent();
            // Only a displayed starting value; datotekaPath is not filled from it.
            textBoxPutanja.Text = PodaciOTvrtci.arhivaDriveLetter;
            labelHeader.Text = Text;
            userControlButtonOK1.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(this.buttonPrekid_Click);

            disableResizing();
        }

        //******************************************************************************************

        private void button1_Click(object sender, EventArgs e)
        {
           OpenFileDialog fDialog = new OpenFileDialog();
           fDialog.Title = "Izaberi datoteku";
           fDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
           fDialog.Filter = "Access DB |*.mdb";
           fDialog.FilterIndex = 0;
           fDialog.RestoreDirectory = true;
           fDialog.CheckFileExists = true;
           fDialog.CheckPathExists = true;

            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                // Case is ignored, so C:\Data\Firma.MDB passes. Any other ending leaves the text
                // box and datotekaPath unchanged and shows a warning.
                if (fDialog.FileName.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase))
                {
                    this.textBoxPutanja.Text = fDialog.FileName;
                    datotekaPath = fDialog.FileName;
                }
                else
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveNotSelectedTheAllowedFileFormat"));
                }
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
            // No path check here; a form shown with ShowDialog closes and returns OK, even while
            // datotekaPath is still empty.
            DialogResult = DialogResult.OK;
        }

        //******************************************************************************************

        private void FormArhivaPodataka_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so these keys reach the form even when a
            // child control has focus.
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
        /// Changes only the displayed text; datotekaPath keeps its value.
        /// </summary>
        public void setPath(String path)
        {

            this.textBoxPutanja.Text = path;
        }
    }
}
