/*
 * Shows one item's stock card for a chosen date range: daily entries, returns, issues, transfers,
 * sales and the running balance. The item comes from the code box on Enter or from the "..."
 * button, falling back to the item list dialog, which hands its choice back through
 * Posrednik.materijal; a successful pick shows the card at once. The shared materijal field gates
 * both showing the card and the supplier-entries window. Showing first rebuilds every calendar
 * year the range touches, then reads and filters the rows and writes a summary line.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Kartica artikla: za izabrani artikl i razdoblje dnevni ulazi (primke), povrati, izdatnice,
    /// prijenosi, prodaja i stanje (KARTICA_ARTIKLA, složena iznova iz dokumenata godina razdoblja),
    /// uz stanje skladišta, prodaju u godini i ulaze po dobavljačima.
    /// </summary>
    public class FormKarticaArt : FormParent
    {
        /// <summary>
        /// One manager serves rebuilding, reading the card and the year's sales.
        /// </summary>
        private readonly KarticaArtiklaManager karticaArtiklaManager = new KarticaArtiklaManager();
        /// <summary>
        /// Null until an item is picked, and reset to null at the start of every pick attempt.
        /// </summary>
        private Materijal materijal;

        public FormKarticaArt()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // The default range runs from 1 January of the current year to today.
            dateTimePickerOd.Value = new DateTime(DateTime.Now.Year, 1, 1);
            dateTimePickerDo.Value = DateTime.Now;
        }

        /// <summary>Postavlja artikl po šifri; bez artikla u bazi otvara popis artikala.</summary>
        private void izaberiMaterijal(string sifra)
        {
            // An empty code skips the lookup and goes straight to the list; a code with no match
            // also yields null and opens the list.
            materijal = string.IsNullOrEmpty(sifra) ? null : new MaterijaliManager().vratiMaterijalKaoObjekt(sifra, false);
            if (materijal == null)
            {
                // With a code given, the typed code is passed to the list.
                FormMaterijali formMaterijali = string.IsNullOrEmpty(sifra) ? new FormMaterijali() : new FormMaterijali(sifra);
                // If the dialog is cancelled or returns no item, materijal stays null and the code
                // box and name label keep their old text.
                if (formMaterijali.ShowDialog() != DialogResult.OK || Posrednik.materijal == null)
                    return;
                materijal = Posrednik.materijal;
            }
            textBoxSifra.Text = materijal.MaterijalID;
            labelNaziv.Text = materijal.MaterijalOpis + " (" + materijal.JedinicaMjere + ")";
            prikazi();
        }

        private void prikazi()
        {
            if (materijal == null)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessagePleaseSelectMaterialFirst"));
                return;
            }
            // Date drops the time of day, so the comparisons and the query work on whole days.
            DateTime od = dateTimePickerOd.Value.Date, doDatuma = dateTimePickerDo.Value.Date;
            // Equal dates are allowed, which gives a one-day card.
            if (od > doDatuma)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ChooseTheDatesRight"));
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // Kartica se vodi po godinama: svaka godina razdoblja slaže se iznova iz dokumenata.
                for (int godina = od.Year; godina <= doDatuma.Year; godina++)
                    karticaArtiklaManager.sloziSveOdPocetkaSamoZaOdredjeniArtikal(materijal.MaterijalID, godina);
                // The rows are read only after every year in the range is rebuilt; for example,
                // 15.11.2023–10.02.2024 rebuilds 2023 and then 2024.
                DataTable dt = karticaArtiklaManager.vratiKarticuArtiklaUPeriodu(materijal.MaterijalID, od, doDatuma);
                GridPomocnik.prikazi(dataGridViewKartica, dt, "DATUM=Datum", "ULAZ_ROBE=Ulaz robe", "POVRAT=Povrat", "IZDATNICA=Izdatnica",
                    "PRIJENOS=Prijenos", "PRODANO=Prodano", "STANJE=Stanje");
                // A row stays visible when any movement column is non-zero; ISNULL counts missing
                // values as zero.
                if (checkBoxSamoPromet.Checked)
                    dt.DefaultView.RowFilter = "ISNULL(ULAZ_ROBE, 0) <> 0 OR ISNULL(POVRAT, 0) <> 0 OR ISNULL(IZDATNICA, 0) <> 0 OR ISNULL(PRIJENOS, 0) <> 0 OR ISNULL(PRODANO, 0) <> 0";
                // The balance is taken from the last row of dt.Rows, which RowFilter does not
                // affect, so a hidden day still supplies it; an empty result gives 0.
                double stanje = dt.Rows.Count > 0 ? Vrijednost.uDouble(dt.Rows[dt.Rows.Count - 1]["STANJE"]) : 0;
                // Sales are for the end date's year, and the warehouse figure is the default
                // warehouse's current stock, not bounded by the range.
                labelStanje.Text = "Stanje po kartici: " + Konstante.vratiStringSDvijeDecimale(stanje, true)
                    + "     Prodano u " + doDatuma.Year + ".: " + Konstante.vratiStringSDvijeDecimale(karticaArtiklaManager.vratiProdajuUgodini(materijal.MaterijalID, doDatuma), true)
                    + "     Stanje skladišta: " + Konstante.vratiStringSDvijeDecimale(new StanjeSkladistaManager().vratiBrojStanjaSkladista(materijal.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE), true);
            }
            finally
            {
                // The cursor is restored even if a rebuild or query throws.
                Cursor = Cursors.Default;
            }
        }

        private void buttonUlaziPoDobavljacima_Click(object sender, EventArgs e)
        {
            // The picker values are passed with their time of day, unlike prikazi, which uses only
            // the date.
            if (materijal == null)
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessagePleaseSelectMaterialFirst"));
            else
                new FormIspisMaterijalaPoDobavljacu(materijal.MaterijalID, dateTimePickerOd.Value, dateTimePickerDo.Value).Show();
        }

        private void buttonSloziSve_Click(object sender, EventArgs e)
        {
            // The user must confirm first, because this rebuilds the cards of all items.
            if (Konstante.porukaZeliteLiNastaviti() != DialogResult.OK)
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Only the end date's year is rebuilt, whatever the start date is.
                karticaArtiklaManager.sloziSveOdPocetka(dateTimePickerDo.Value.Year);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The success message appears only if the rebuild did not throw.
            Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageProcessCompletedSuccessfully"));
        }

        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the code box picks the item, and SuppressKeyPress stops the key going
            // further; every other key, or Enter elsewhere, goes to the base handler.
            if (Konstante.enterKeyDown(e) && ActiveControl == textBoxSifra)
            {
                e.SuppressKeyPress = true;
                izaberiMaterijal(textBoxSifra.Text.Trim());
            }
            else
                base.FormParent_KeyDown(sender, e);
        }

        #region Designer
        private Label labelArtikl, labelNaziv, labelOd, labelDo, labelStanje;
        private TextBox textBoxSifra;
        private Button buttonIzaberi, buttonPrikazi, buttonUlaziPoDobavljacima, buttonSloziSve;
        private DateTimePicker dateTimePickerOd, dateTimePickerDo;
        private DataGridView dataGridViewKartica;
        private CheckBox checkBoxSamoPromet;

        /// <summary>
        /// The "..." button passes null, which skips the lookup and opens the full item list; "days
        /// with movement only" starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelArtikl = new Label { Text = "Šifra artikla:", Location = new Point(12, 45), Size = new Size(80, 20) };
            this.textBoxSifra = new TextBox { Name = "textBoxSifra", Location = new Point(95, 42), Size = new Size(140, 20), TabIndex = 0 };
            this.buttonIzaberi = new Button { Name = "buttonIzaberi", Text = "...", Location = new Point(240, 40), Size = new Size(35, 24), TabIndex = 1 };
            this.buttonIzaberi.Click += new EventHandler((s, e) => izaberiMaterijal(null));
            this.labelNaziv = new Label { Name = "labelNaziv", Location = new Point(285, 45), Size = new Size(500, 20), Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold) };
            this.labelOd = new Label { Text = "Od:", Location = new Point(12, 77), Size = new Size(30, 20) };
            this.dateTimePickerOd = new DateTimePicker { Name = "dateTimePickerOd", Format = DateTimePickerFormat.Short, Location = new Point(45, 74), Size = new Size(110, 20), TabIndex = 2 };
            this.labelDo = new Label { Text = "Do:", Location = new Point(170, 77), Size = new Size(30, 20) };
            this.dateTimePickerDo = new DateTimePicker { Name = "dateTimePickerDo", Format = DateTimePickerFormat.Short, Location = new Point(203, 74), Size = new Size(110, 20), TabIndex = 3 };
            this.buttonPrikazi = new Button { Name = "buttonPrikazi", Text = "PRIKAŽI", Location = new Point(330, 71), Size = new Size(100, 27), TabIndex = 4 };
            this.buttonPrikazi.Click += new EventHandler((s, e) => prikazi());
            this.checkBoxSamoPromet = new CheckBox { Name = "checkBoxSamoPromet", Text = "Samo dani s prometom", Checked = true, Location = new Point(450, 74), Size = new Size(180, 20), TabIndex = 5 };
            this.dataGridViewKartica = GridPomocnik.novi("dataGridViewKartica", 6);
            this.dataGridViewKartica.Location = new Point(12, 106);
            this.dataGridViewKartica.Size = new Size(876, 400);
            this.labelStanje = new Label { Name = "labelStanje", Location = new Point(12, 515), Size = new Size(876, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold) };
            this.buttonUlaziPoDobavljacima = new Button { Name = "buttonUlaziPoDobavljacima", Text = "ULAZI PO DOBAVLJAČIMA", Location = new Point(12, 542), Size = new Size(180, 40), TabIndex = 7, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.buttonUlaziPoDobavljacima.Click += new EventHandler(this.buttonUlaziPoDobavljacima_Click);
            this.buttonSloziSve = new Button { Name = "buttonSloziSve", Text = "SLOŽI KARTICE SVIH ARTIKALA", Location = new Point(688, 542), Size = new Size(200, 40), TabIndex = 8, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonSloziSve.Click += new EventHandler(this.buttonSloziSve_Click);
            this.ClientSize = new Size(900, 595);
            this.Controls.AddRange(new Control[] { this.labelArtikl, this.textBoxSifra, this.buttonIzaberi, this.labelNaziv, this.labelOd, this.dateTimePickerOd,
                this.labelDo, this.dateTimePickerDo, this.buttonPrikazi, this.checkBoxSamoPromet, this.dataGridViewKartica, this.labelStanje, this.buttonUlaziPoDobavljacima, this.buttonSloziSve });
            this.Name = "FormKarticaArt";
            this.Text = "KARTICA ARTIKLA";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
