/*
 * Collects a spreadsheet path and one-based column numbers for each item field, and hands them to
 * the caller through public fields once OK succeeds. The constructor disables the quantity,
 * discount and discounted-cost spinners when only articles are imported. The OK handler reads
 * those Enabled flags, so a disabled spinner yields -1 whatever value it shows. Until validation
 * passes, every field keeps its initial -1 and filePath stays empty, so the caller should read
 * them only after DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Izbor Excel datoteke za uvoz stavki i stupaca u kojima su podaci: svako polje je redni broj stupca (1 = A),
    /// -1 kad podatka nema; prviRedak je prvi redak s podacima (iznad su naslovi).
    /// </summary>
    public partial class FormExcelPoljaZaUvoz : FormParent
    {
        public string filePath = string.Empty;
        public int prviRedak = -1;
        public int barcode = -1, sifra = -1, naziv = -1, kategorijaId = -1, jedMjere = -1, stopaPDV = -1;
        public int nabavnaCijena = -1, rabat = -1, nabavnaCijenaSRabatom = -1, MPC = -1, kolicina = -1;

        /// <param name="samoArtikli">uvoze se samo artikli: bez količine, rabata i nabavne cijene s rabatom</param>
        public FormExcelPoljaZaUvoz(bool samoArtikli)
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // Disabled spinners still show their suggested columns (5, 7, 8), but buttonOK_Click
            // maps them to -1 through the Enabled check.
            foreach (NumericUpDown n in new[] { numericUpDownKolicina, numericUpDownRabat, numericUpDownNabavnaSRabatom })
                n.Enabled = !samoArtikli;
            // The OK and Cancel buttons live inside user controls, so their handlers are attached
            // here rather than in InitializeComponent.
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(false);
        }

        /// <summary>
        /// Fills the text box only when the dialog is confirmed, so cancelling keeps whatever path
        /// was typed before.
        /// </summary>
        private void buttonDatoteka_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Title = "Izaberite Excel datoteku";
                d.Filter = "Excel (*.xlsx;*.xls)|*.xlsx;*.xls";
                d.CheckFileExists = true;
                if (d.ShowDialog() == DialogResult.OK)
                    textBoxDatoteka.Text = d.FileName;
            }
        }

        /// <summary>
        /// NumericUpDown.Value is decimal and its Minimum defaults to 0, so the value 0 ("not
        /// present") becomes -1. A value of 3 becomes 3, meaning column C.
        /// </summary>
        private static int stupac(NumericUpDown n)
        {
            return n.Value < 1 ? -1 : (int)n.Value;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The path is trimmed before checking that the file exists and that its extension
            // matches case-insensitively, so "Stavke.XLSX" is accepted.
            string put = textBoxDatoteka.Text.Trim();
            if (put == string.Empty || !System.IO.File.Exists(put) || !(put.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) || put.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase)))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveNotSelectedAFile"));
                return;
            }
            // At least one identifying column is required. Because this check uses the raw spinner
            // values before any field is written, a rejected OK leaves the public fields
            // untouched.
            if (numericUpDownBarkod.Value < 1 && numericUpDownSifra.Value < 1)
            {
                Konstante.porukaUpozorenja("Barkod (ID) ili šifra artikla mora biti u nekom stupcu.");
                return;
            }
            filePath = put;
            prviRedak = stupac(numericUpDownPrviRedak);
            barcode = stupac(numericUpDownBarkod);
            sifra = stupac(numericUpDownSifra);
            naziv = stupac(numericUpDownNaziv);
            kategorijaId = stupac(numericUpDownKategorija);
            jedMjere = stupac(numericUpDownJedMjere);
            stopaPDV = stupac(numericUpDownStopaPDV);
            nabavnaCijena = stupac(numericUpDownNabavna);
            // Enabled reflects the samoArtikli flag passed to the constructor.
            rabat = numericUpDownRabat.Enabled ? stupac(numericUpDownRabat) : -1;
            nabavnaCijenaSRabatom = numericUpDownNabavnaSRabatom.Enabled ? stupac(numericUpDownNabavnaSRabatom) : -1;
            MPC = stupac(numericUpDownMPC);
            kolicina = numericUpDownKolicina.Enabled ? stupac(numericUpDownKolicina) : -1;
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
