/*
 * Collects articles with a label count each into a table shown in the grid, then prints price
 * labels for them. Enter in the code box or the "..." button adds a row through dodaj, which opens
 * the article picker when the code is empty or not found. Preview and print both go through ispis.
 * It checks the start position and that the list has rows, expands every row into one Materijal
 * per label, and draws them with a new PrintanjeEtiketaCijena on a new PrintDocument.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Etikete s cijenama za maloprodaju na arku naljepnica: popis artikala s brojem etiketa svakoga,
    /// položaj prve slobodne naljepnice na arku i ispis barkoda; pregled ispisa i ispis.
    /// </summary>
    public class FormPrintanjeEtiketa : FormParent
    {
        /// <summary>
        /// Columns are added in the constructor and the table is bound to the grid on Load. BROJ is
        /// typed int, so materijaliZaIspis can cast it directly.
        /// </summary>
        private readonly DataTable artikli = new DataTable("ETIKETE");
        /// <summary>
        /// Replaced on every ispis call, so each preview or print lays the labels out again from
        /// the chosen position.
        /// </summary>
        private PrintanjeEtiketaCijena etikete;

        public FormPrintanjeEtiketa()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            artikli.Columns.Add("MATERIJAL_ID");
            artikli.Columns.Add("NAZIV");
            artikli.Columns.Add("CIJENA_S_PDV", typeof(double));
            artikli.Columns.Add("BROJ", typeof(int));
            textBoxBroj.Text = "1";
            textBoxPozicija.Text = "1";
            userControlButtonPrint1.buttonPrint.Click += new EventHandler((s, e) => ispis(false));
            disableResizing();
        }

        private void dodaj(string sifra)
        {
            // An empty code skips the lookup. The picker then opens unfiltered, or filtered by the
            // code when the lookup returned null.
            Materijal m = string.IsNullOrEmpty(sifra) ? null : new MaterijaliManager().vratiMaterijalKaoObjekt(sifra, true);
            if (m == null)
            {
                FormMaterijali formMaterijali = string.IsNullOrEmpty(sifra) ? new FormMaterijali() : new FormMaterijali(sifra);
                if (formMaterijali.ShowDialog() != DialogResult.OK || Posrednik.materijal == null)
                    return;
                // The picker passes its choice through Posrednik.materijal, which is reloaded here
                // by its ID.
                m = new MaterijaliManager().vratiMaterijalKaoObjekt(Posrednik.materijal.MaterijalID, true);
            }
            int broj;
            // A count that is not a number, or is below 1, is replaced by 1 after a warning.
            if (!int.TryParse(textBoxBroj.Text, out broj) || broj < 1)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageYouDidntInsertAmountOfStickersOneStickerWillBePrinted"));
                broj = 1;
            }
            // Only the ID is used for printing; the name and rounded price are for display in the
            // grid.
            artikli.Rows.Add(m.MaterijalID, m.MaterijalOpis, Konstante.zaokruzi(m.CijenaSPDV), broj);
            textBoxSifra.Text = string.Empty;
            ActiveControl = textBoxSifra;
        }

        /// <summary>Artikli za ispis, svaki onoliko puta koliko ima etiketa.</summary>
        private ArrayList materijaliZaIspis()
        {
            ArrayList lista = new ArrayList();
            MaterijaliManager materijaliManager = new MaterijaliManager();
            foreach (DataRow r in artikli.Rows)
            {
                // Articles are reloaded at print time, so labels show current data; IDs that no
                // longer load are skipped. A row with BROJ 3 adds the same object three times.
                Materijal m = materijaliManager.vratiMaterijalKaoObjekt(r["MATERIJAL_ID"].ToString(), true);
                if (m != null)
                    for (int i = 0; i < (int)r["BROJ"]; i++)
                        lista.Add(m);
            }
            return lista;
        }

        private void ispis(bool pregled)
        {
            // The allowed start position is 1 to 24 with barcodes and 1 to 65 without, so position
            // 30 is rejected only when barcodes are on.
            int maxBroj = checkBoxBarkod.Checked ? 24 : 65, pozicija;
            if (!int.TryParse(textBoxPozicija.Text, out pozicija) || pozicija < 1 || pozicija > maxBroj)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThePositionOfTheFirstLabelMustBeBetween") + " 1 - " + maxBroj);
                return;
            }
            if (artikli.Rows.Count == 0)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessagePleaseSelectMaterialFirst"));
                return;
            }
            etikete = new PrintanjeEtiketaCijena(pozicija, materijaliZaIspis(), "", checkBoxBarkod.Checked, DateTime.Now);
            using (PrintDocument dokument = new PrintDocument { DocumentName = Text })
            {
                // Each page asks the layout whether more labels remain, which sets HasMorePages.
                dokument.PrintPage += new PrintPageEventHandler((s, e) => e.HasMorePages = etikete.print(e));
                if (pregled)
                {
                    using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = dokument, Width = 900, Height = 700 })
                        dialog.ShowDialog(this);
                }
                else
                {
                    using (PrintDialog dialog = new PrintDialog { Document = dokument, UseEXDialog = true })
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                            dokument.Print();
                }
            }
        }

        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is consumed only in the code box; elsewhere the base handler gets the key.
            if (Konstante.enterKeyDown(e) && ActiveControl == textBoxSifra)
            {
                e.SuppressKeyPress = true;
                dodaj(textBoxSifra.Text.Trim());
            }
            else
                base.FormParent_KeyDown(sender, e);
        }

        #region Designer
        private Label labelSifra, labelBroj, labelPozicija;
        private TextBox textBoxSifra, textBoxBroj, textBoxPozicija;
        private Button buttonIzaberi, buttonUkloni, buttonPregled;
        private CheckBox checkBoxBarkod;
        private DataGridView dataGridViewArtikli;
        private UserControlButtonPrint userControlButtonPrint1;

        /// <summary>
        /// Controls are built in code. The grid's columns and headers are mapped on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelSifra = new Label { Text = "Šifra artikla:", Location = new Point(12, 45), Size = new Size(80, 20) };
            this.textBoxSifra = new TextBox { Name = "textBoxSifra", Location = new Point(95, 42), Size = new Size(140, 20), TabIndex = 0 };
            this.buttonIzaberi = new Button { Name = "buttonIzaberi", Text = "...", Location = new Point(240, 40), Size = new Size(35, 24), TabIndex = 1 };
            this.buttonIzaberi.Click += new EventHandler((s, e) => dodaj(null));
            this.labelBroj = new Label { Text = Konstante.GetTranslation("NumberOfEachSticker") + ":", Location = new Point(290, 45), Size = new Size(140, 20) };
            this.textBoxBroj = new TextBox { Name = "textBoxBroj", Location = new Point(432, 42), Size = new Size(50, 20), TabIndex = 2 };
            this.dataGridViewArtikli = GridPomocnik.novi("dataGridViewArtikli", 3);
            this.dataGridViewArtikli.Location = new Point(12, 72);
            this.dataGridViewArtikli.Size = new Size(576, 300);
            this.buttonUkloni = new Button { Name = "buttonUkloni", Text = "UKLONI ARTIKL", Location = new Point(12, 380), Size = new Size(130, 30), TabIndex = 4 };
            this.buttonUkloni.Click += new EventHandler((s, e) => { if (dataGridViewArtikli.CurrentRow != null) ((DataRowView)dataGridViewArtikli.CurrentRow.DataBoundItem).Row.Delete(); });
            this.labelPozicija = new Label { Text = "Položaj prve naljepnice na arku:", Location = new Point(12, 423), Size = new Size(190, 20) };
            this.textBoxPozicija = new TextBox { Name = "textBoxPozicija", Location = new Point(205, 420), Size = new Size(50, 20), TabIndex = 5 };
            this.checkBoxBarkod = new CheckBox { Name = "checkBoxBarkod", Text = "Ispis barkoda", Location = new Point(275, 420), Size = new Size(130, 20), TabIndex = 6 };
            foreach (TextBox t in new[] { this.textBoxSifra, this.textBoxBroj, this.textBoxPozicija })
                t.Click += new EventHandler(this.textBox_Click);
            this.buttonPregled = new Button { Name = "buttonPregled", Text = "PREGLED ISPISA", Location = new Point(400, 455), Size = new Size(90, 45), TabIndex = 7 };
            this.buttonPregled.Click += new EventHandler((s, e) => ispis(true));
            this.userControlButtonPrint1 = new UserControlButtonPrint { Name = "userControlButtonPrint1", Location = new Point(498, 455), TabIndex = 8 };
            this.ClientSize = new Size(600, 510);
            this.Controls.AddRange(new Control[] { this.labelSifra, this.textBoxSifra, this.buttonIzaberi, this.labelBroj, this.textBoxBroj, this.dataGridViewArtikli,
                this.buttonUkloni, this.labelPozicija, this.textBoxPozicija, this.checkBoxBarkod, this.buttonPregled, this.userControlButtonPrint1 });
            this.Name = "FormPrintanjeEtiketa";
            this.Text = "ETIKETE - MALOPRODAJA";
            this.Load += new EventHandler((s, e) => GridPomocnik.prikazi(dataGridViewArtikli, artikli, "MATERIJAL_ID=Šifra", "NAZIV=Naziv", "CIJENA_S_PDV=Cijena s PDV-om", "BROJ=Broj etiketa"));
            this.ResumeLayout(false);
        }
        #endregion
    }
}
