/*
 * Shows cash-book entries for a chosen date range in a grid, with receipt and expense totals and
 * the cash balance at the end date. It also lets the user add, edit and delete entries, or open a
 * print view. Selecting a grid row copies its values into the entry fields, and the edit button
 * then writes those fields back to the selected ID. After every add, edit or delete, the manager
 * renumbers the entries of the affected year and osvjezi reloads the grid and totals. osvjezi also
 * runs on load and on the PRIKAŽI button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Blagajnički dnevnik: primici i izdaci blagajne u razdoblju (tablica BLAGAJNICKI_DNEVNIK),
    /// upis, izmjena i brisanje stavke, redni brojevi poredani po datumu, stanje blagajne od početka
    /// godine i ispis dnevnika za razdoblje.
    /// </summary>
    public class FormBlagajnickiDnevnik : FormParent
    {
        private readonly BlagajnaManager blagajnaManager = new BlagajnaManager();

        public FormBlagajnickiDnevnik()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // The range defaults to the start of the current month through today, and new entries
            // default to register 1.
            dateTimePickerOd.Value = Konstante.vratiDatumPocetakOvogMjeseca(DateTime.Now);
            dateTimePickerDo.Value = DateTime.Now;
            textBoxBlagajna.Text = "1";
            userControlButtonAdd1.buttonAdd.Click += new EventHandler(buttonDodaj_Click);
            userControlButtonEdit1.buttonEdit.Click += new EventHandler(buttonIzmjena_Click);
            userControlButtonDelete1.buttonDelete.Click += new EventHandler(buttonBrisanje_Click);
            userControlButtonPrint1.buttonPrint.Click += new EventHandler(buttonIspis_Click);
        }

        private void osvjezi()
        {
            // Both picker values are widened to whole days by the Konstante helpers, so the end
            // date includes entries made later on that day.
            DateTime od = Konstante.vratiDatumPocetakDana(dateTimePickerOd.Value), doDatuma = Konstante.vratiDatumKrajDana(dateTimePickerDo.Value);
            DataTable dt = blagajnaManager.vratiBlagajnickoIzvjesce(od, doDatuma);
            GridPomocnik.prikazi(dataGridViewStavke, dt, "REDNI_BROJ=Red. br.", "DATUM=Datum", "BLAGAJNA=Blagajna", "OPIS=Opis", "PRIMICI=Primici", "IZDACI=Izdaci");
            GridPomocnik.siroko(dataGridViewStavke, "OPIS", 300);
            // Receipts are summed from the loaded rows, while expenses and the balance come from
            // separate manager queries. The balance is queried with the end date alone, so it is
            // not limited by the start date.
            double izdaci = blagajnaManager.vratiIzdatke(od, doDatuma);
            double primici = 0;
            foreach (DataRow r in dt.Rows)
                primici += Vrijednost.uDouble(r["PRIMICI"]);
            labelUkupno.Text = "Primici: " + Konstante.vratiStringSDvijeDecimale(primici, true) + "     Izdaci: " + Konstante.vratiStringSDvijeDecimale(izdaci, true)
                + "     Stanje blagajne " + doDatuma.ToShortDateString() + ": " + Konstante.vratiStringSDvijeDecimale(blagajnaManager.vratiBilancuDo(doDatuma), true);
        }

        private bool procitajUnos(out double primitak, out double izdatak)
        {
            izdatak = 0;
            // An empty field counts as 0, and dots are replaced by commas before parsing, so
            // "12.50" and "12,50" read the same under a culture with a comma decimal separator. An
            // unparsable amount or an empty description shows a warning and returns false.
            if (!double.TryParse(textBoxPrimitak.Text.Trim() == "" ? "0" : textBoxPrimitak.Text.Replace('.', ','), out primitak)
                || !double.TryParse(textBoxIzdatak.Text.Trim() == "" ? "0" : textBoxIzdatak.Text.Replace('.', ','), out izdatak))
            {
                Konstante.porukaKriviFormatUpisa();
                return false;
            }
            if (textBoxOpis.Text.Trim() == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno(labelOpis.Text);
                return false;
            }
            return true;
        }

        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            double primitak, izdatak;
            if (!procitajUnos(out primitak, out izdatak))
                return;
            // Amounts are rounded with Konstante.zaokruzi before storing. The fields are cleared
            // and the view refreshed only when the insert returns a positive result.
            if (blagajnaManager.unosIzvjesca(dateTimePickerDatum.Value, Konstante.zaokruzi(primitak), Konstante.zaokruzi(izdatak), textBoxBlagajna.Text.Trim(),
                Posrednik.defaultZaposleni.Id, textBoxOpis.Text.Trim()) > 0)
            {
                // Stavka upisana s datumom prije zadnje dobiva broj po datumu.
                blagajnaManager.sortirajRedneBrojeve(dateTimePickerDatum.Value.Year);
                textBoxOpis.Text = textBoxPrimitak.Text = textBoxIzdatak.Text = string.Empty;
                osvjezi();
            }
        }

        private void buttonIzmjena_Click(object sender, EventArgs e)
        {
            object id = GridPomocnik.odabrano(dataGridViewStavke, "ID");
            double primitak, izdatak;
            if (id == null)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteMijenjati();
                return;
            }
            if (!procitajUnos(out primitak, out izdatak))
                return;
            // The selected row's current order number is passed along. The year is then renumbered
            // from the picker's date, which is the entry's new date.
            blagajnaManager.izmjenaIzvjesca(id.ToString(), dateTimePickerDatum.Value, Konstante.zaokruzi(primitak), Konstante.zaokruzi(izdatak), textBoxBlagajna.Text.Trim(),
                Posrednik.defaultZaposleni.Id, textBoxOpis.Text.Trim(), Vrijednost.uLong(GridPomocnik.odabrano(dataGridViewStavke, "REDNI_BROJ")));
            blagajnaManager.sortirajRedneBrojeve(dateTimePickerDatum.Value.Year);
            osvjezi();
        }

        private void buttonBrisanje_Click(object sender, EventArgs e)
        {
            object id = GridPomocnik.odabrano(dataGridViewStavke, "ID");
            if (id == null)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
                return;
            }
            if (Konstante.porukaZeliteLiuistinuIzbrisatiIzabranuStavku() != DialogResult.OK)
                return;
            // The date is read from the selected row before deleting, so the year of the removed
            // entry can be renumbered afterwards.
            DateTime datum = Vrijednost.uDatum(GridPomocnik.odabrano(dataGridViewStavke, "DATUM"));
            blagajnaManager.izbrisi(id.ToString());
            blagajnaManager.sortirajRedneBrojeve(datum.Year);
            osvjezi();
        }

        private void buttonIspis_Click(object sender, EventArgs e)
        {
            // The print form receives the raw picker values, not the whole-day bounds used by
            // osvjezi.
            new FormIspisBlajanickogDnevnika(dateTimePickerOd.Value, dateTimePickerDo.Value).Show();
        }

        private void dataGridViewStavke_SelectionChanged(object sender, EventArgs e)
        {
            // Returns early when no row with an ID is selected, leaving the fields as typed.
            // Otherwise the amounts are formatted by the same helper as the totals line, but with
            // its second argument false.
            if (GridPomocnik.odabrano(dataGridViewStavke, "ID") == null)
                return;
            dateTimePickerDatum.Value = Vrijednost.uDatum(GridPomocnik.odabrano(dataGridViewStavke, "DATUM"));
            textBoxBlagajna.Text = GridPomocnik.odabrano(dataGridViewStavke, "BLAGAJNA").ToString();
            textBoxOpis.Text = GridPomocnik.odabrano(dataGridViewStavke, "OPIS").ToString();
            textBoxPrimitak.Text = Konstante.vratiStringSDvijeDecimale(Vrijednost.uDouble(GridPomocnik.odabrano(dataGridViewStavke, "PRIMICI")), false);
            textBoxIzdatak.Text = Konstante.vratiStringSDvijeDecimale(Vrijednost.uDouble(GridPomocnik.odabrano(dataGridViewStavke, "IZDACI")), false);
        }

        #region Designer
        private Label labelOd, labelDo, labelDatum, labelBlagajna, labelOpis, labelPrimitak, labelIzdatak, labelUkupno;
        private DateTimePicker dateTimePickerOd, dateTimePickerDo, dateTimePickerDatum;
        private Button buttonPrikazi;
        private DataGridView dataGridViewStavke;
        private GroupBox groupBoxUnos;
        private TextBox textBoxBlagajna, textBoxOpis, textBoxPrimitak, textBoxIzdatak;
        private UserControlButtonAdd userControlButtonAdd1;
        private UserControlButtonEdit userControlButtonEdit1;
        private UserControlButtonDelete userControlButtonDelete1;
        private UserControlButtonPrint userControlButtonPrint1;

        /// <summary>
        /// Builds the controls in code. The Load event and the PRIKAŽI button both call osvjezi,
        /// and all four entry text boxes share the textBox_Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelOd = new Label { Text = "Od:", Location = new Point(12, 45), Size = new Size(30, 20) };
            this.dateTimePickerOd = new DateTimePicker { Name = "dateTimePickerOd", Format = DateTimePickerFormat.Short, Location = new Point(45, 42), Size = new Size(110, 20), TabIndex = 0 };
            this.labelDo = new Label { Text = "Do:", Location = new Point(170, 45), Size = new Size(30, 20) };
            this.dateTimePickerDo = new DateTimePicker { Name = "dateTimePickerDo", Format = DateTimePickerFormat.Short, Location = new Point(203, 42), Size = new Size(110, 20), TabIndex = 1 };
            this.buttonPrikazi = new Button { Name = "buttonPrikazi", Text = "PRIKAŽI", Location = new Point(330, 39), Size = new Size(100, 27), TabIndex = 2 };
            this.buttonPrikazi.Click += new EventHandler((s, e) => osvjezi());
            this.dataGridViewStavke = GridPomocnik.novi("dataGridViewStavke", 3);
            this.dataGridViewStavke.Location = new Point(12, 75);
            this.dataGridViewStavke.Size = new Size(866, 330);
            this.dataGridViewStavke.SelectionChanged += new EventHandler(this.dataGridViewStavke_SelectionChanged);
            this.labelUkupno = new Label { Name = "labelUkupno", Location = new Point(12, 410), Size = new Size(866, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold) };
            this.groupBoxUnos = new GroupBox { Text = "Stavka", Location = new Point(12, 435), Size = new Size(480, 120), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.labelDatum = new Label { Text = "Datum:", Location = new Point(10, 25), Size = new Size(70, 20) };
            this.dateTimePickerDatum = new DateTimePicker { Name = "dateTimePickerDatum", Format = DateTimePickerFormat.Short, Location = new Point(85, 22), Size = new Size(110, 20), TabIndex = 4 };
            this.labelBlagajna = new Label { Text = "Blagajna:", Location = new Point(215, 25), Size = new Size(70, 20) };
            this.textBoxBlagajna = new TextBox { Name = "textBoxBlagajna", Location = new Point(290, 22), Size = new Size(60, 20), MaxLength = 10, TabIndex = 5 };
            this.labelOpis = new Label { Text = "Opis:", Location = new Point(10, 53), Size = new Size(70, 20) };
            this.textBoxOpis = new TextBox { Name = "textBoxOpis", Location = new Point(85, 50), Size = new Size(380, 20), MaxLength = 200, TabIndex = 6 };
            this.labelPrimitak = new Label { Text = "Primitak:", Location = new Point(10, 81), Size = new Size(70, 20) };
            this.textBoxPrimitak = new TextBox { Name = "textBoxPrimitak", Location = new Point(85, 78), Size = new Size(110, 20), TabIndex = 7 };
            this.labelIzdatak = new Label { Text = "Izdatak:", Location = new Point(215, 81), Size = new Size(70, 20) };
            this.textBoxIzdatak = new TextBox { Name = "textBoxIzdatak", Location = new Point(290, 78), Size = new Size(110, 20), TabIndex = 8 };
            foreach (TextBox t in new[] { this.textBoxBlagajna, this.textBoxOpis, this.textBoxPrimitak, this.textBoxIzdatak })
                t.Click += new EventHandler(this.textBox_Click);
            this.groupBoxUnos.Controls.AddRange(new Control[] { this.labelDatum, this.dateTimePickerDatum, this.labelBlagajna, this.textBoxBlagajna, this.labelOpis,
                this.textBoxOpis, this.labelPrimitak, this.textBoxPrimitak, this.labelIzdatak, this.textBoxIzdatak });
            this.userControlButtonAdd1 = new UserControlButtonAdd { Name = "userControlButtonAdd1", Location = new Point(500, 475), TabIndex = 9, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.userControlButtonEdit1 = new UserControlButtonEdit { Name = "userControlButtonEdit1", Location = new Point(595, 475), TabIndex = 10, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.userControlButtonDelete1 = new UserControlButtonDelete { Name = "userControlButtonDelete1", Location = new Point(690, 475), TabIndex = 11, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.userControlButtonPrint1 = new UserControlButtonPrint { Name = "userControlButtonPrint1", Location = new Point(785, 475), TabIndex = 12, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.ClientSize = new Size(890, 570);
            this.Controls.AddRange(new Control[] { this.labelOd, this.dateTimePickerOd, this.labelDo, this.dateTimePickerDo, this.buttonPrikazi, this.dataGridViewStavke,
                this.labelUkupno, this.groupBoxUnos, this.userControlButtonAdd1, this.userControlButtonEdit1, this.userControlButtonDelete1, this.userControlButtonPrint1 });
            this.Name = "FormBlagajnickiDnevnik";
            this.Text = "BLAGAJNIČKI DNEVNIK";
            this.Load += new EventHandler((s, e) => osvjezi());
            this.ResumeLayout(false);
        }
        #endregion
    }
}
