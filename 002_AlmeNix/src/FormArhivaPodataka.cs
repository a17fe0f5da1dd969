using System;
using System.IO;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Arhiviranje baze (DataManager.BackupBaze) u izabranu mapu, zadano mapu zadnje arhive ili mapu programa.
    /// Uspjela arhiva pamti mapu i datum (ARHIVA_DRIVE_LETTER, DATUM_ZADNJE_ARHIVE), po kojem GlavniForm podsjeća na arhiviranje.
    /// </summary>
    public partial class FormArhivaPodataka : FormParent
    {
        public FormArhivaPodataka()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            setPath(PodaciOTvrtci.arhivaDriveLetter);
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += (s, e) => Close();
            disableResizing();
        }

        /// <summary>Mapa arhive; prazna znači mapu programa (AppFolder).</summary>
        public void setPath(String path)
        {
            textBoxPutanja.Text = string.IsNullOrEmpty(path) ? Konstante.appFolder : path;
        }

        private void buttonIzaberi_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = Konstante.GetTranslation("ChooseBackupLocation");
            folderBrowserDialog1.SelectedPath = textBoxPutanja.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                textBoxPutanja.Text = folderBrowserDialog1.SelectedPath;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxPutanja.Text.Trim() == "")
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ChooseAFolder"));
                return;
            }
            Cursor = Cursors.WaitCursor;
            string greska;
            string datoteka = arhiviraj(textBoxPutanja.Text.Trim(), out greska);
            Cursor = Cursors.Default;
            if (datoteka == null)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("BackupError") + " " + greska);
                return;
            }
            Konstante.porukaUpozorenja(Konstante.GetTranslation("BackupSuccess") + Environment.NewLine + datoteka);
            Close();
        }

        /// <summary>
        /// Arhiva baze u datoteku AlmeNix_yyyyMMdd_HHmmss.bak u mapi (mapa se stvara); pamti mapu i datum arhive.
        /// Vraća put do datoteke ili null s greškom.
        /// </summary>
        public string arhiviraj(string mapa, out string greska)
        {
            try
            {
                Directory.CreateDirectory(mapa);
            }
            catch (Exception ex)
            {
                greska = ex.Message;
                return null;
            }
            string datoteka = Path.Combine(mapa, "AlmeNix_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".bak");
            if (!DataManager.BackupBaze(datoteka, out greska))
                return null;

            PostavkeIPodaciMan pip = new PostavkeIPodaciMan();
            pip.unosPodatka("DATUM_ZADNJE_ARHIVE", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            pip.unosPodatka("ARHIVA_DRIVE_LETTER", mapa);
            PodaciOTvrtci.datumZadnjeArhive = DateTime.Now;
            PodaciOTvrtci.arhivaDriveLetter = mapa;
            return datoteka;
        }
    }
}
