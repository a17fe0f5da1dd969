/*
 * Checks the protective code (ZKI) of stored invoices. buttonProvjeri_Click parses the year and
 * the invoice number, then calls provjeri. provjeri reads the matching rows from the invoice or
 * hospitality table, recomputes each code with the Slovenian or Croatian generator, and builds a
 * result table. It binds that table to the grid and sets a coloured verdict in labelRezultat.
 * dataGridView1_DataBindingComplete then renames the columns by position and marks mismatching
 * rows in red.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix.Fiskalizacija
{
    /// <summary>
    /// Check of the protective code: the ZKI (ZOI in Slovenia) of a stored invoice is computed again
    /// from its stored data (OIB, time of issue, number, premises, device, total) and compared with
    /// the code it was issued with. A code that does not match means the invoice was changed after
    /// it was issued. Hospitality bills are looked up in a hospitality program, invoices otherwise.
    /// </summary>
    public partial class FormRekreirajZKI : FormParent
    {
        public FormRekreirajZKI()
        {
            InitializeComponent();
            userControlButtonChoose1.buttonChoose.Click += new EventHandler(buttonProvjeri_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonCloseForm_Click);
            userControlButtonChoose1.buttonChoose.Text = "PROVJERI";
            this.labelHeader.Text = this.Text;
            // The year field defaults to the current year, so usually only the number has to be
            // typed.
            textBoxGodina.Text = DateTime.Now.Year.ToString();
        }

        private void buttonProvjeri_Click(object sender, EventArgs e)
        {
            int godina;
            long redniBroj;
            // Both fields must parse as whole numbers; on the first failure a message is shown and
            // nothing is queried.
            if (!int.TryParse(textBoxGodina.Text.Trim(), out godina))
            {
                Konstante.porukaStavkaMoraBitiBroj(labelGodina.Text);
                return;
            }
            if (!long.TryParse(textBoxBrojRacuna.Text.Trim(), out redniBroj))
            {
                Konstante.porukaStavkaMoraBitiBroj(labelBrojRacuna.Text);
                return;
            }
            provjeri(godina, redniBroj);
        }

        /// <summary>
        /// Shows every invoice of the year with that number (one per premises and device) with its
        /// stored and recomputed code; ISPRAVAN tells whether they match.
        /// </summary>
        public DataTable provjeri(int godina, long redniBroj)
        {
            // The column order matters, because dataGridView1_DataBindingComplete assigns its
            // header texts by position.
            DataTable rezultat = new DataTable("ZKI");
            rezultat.Columns.Add("ID", typeof(long));
            rezultat.Columns.Add("BROJ_RACUNA", typeof(string));
            rezultat.Columns.Add("DATUM_ISPISA", typeof(DateTime));
            rezultat.Columns.Add("IZNOS", typeof(decimal));
            rezultat.Columns.Add("JIR", typeof(string));
            rezultat.Columns.Add("ZKI", typeof(string));
            rezultat.Columns.Add("ZKI_IZRACUNAN", typeof(string));
            rezultat.Columns.Add("ISPRAVAN", typeof(bool));

            string tablica = PodaciOTvrtci.ugostiteljstvo ? RacunUgostiteljstvoManager.tableName : RacunManager.tableName;
            // The date range runs from 1 January 00:00:00 to 31 December 23:59:59 of the chosen
            // year, and BETWEEN includes both ends.
            DataTable racuni = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT * FROM " + tablica + " WHERE REDNI_BROJ = @broj AND DATUM BETWEEN @od AND @do ORDER BY DATUM_ISPISA", tablica,
                new List<SqlParameter> { new SqlParameter("@broj", redniBroj), new SqlParameter("@od", new DateTime(godina, 1, 1)),
                    new SqlParameter("@do", new DateTime(godina, 12, 31, 23, 59, 59)) });

            string greska = "";
            foreach (DataRow red in racuni.Rows)
            {
                FiskalRacun r = new FiskalRacun();
                // Reads the row's header into r, which supplies the time of issue, number,
                // premises, device and stored codes used below.
                RacunManager.procitajZaglavlje(r, red);
                decimal iznos = (decimal)Vrijednost.uDouble(red["UKUPNO"]);
                string iznosTekst = Konstante.vratiStringSDvijeDecimaleSTockama(iznos);
                string errorZKI;
                // The code is recomputed from the company's current FISKAL_OIB, not from an OIB
                // stored on the row, together with the formatted total.
                string zki = PodaciOTvrtci.jezikSlovenski
                    ? FiskalizacijaSLO.generirajZKI(PodaciOTvrtci.FISKAL_OIB, r.DatumIspisa, r.redniBroj.ToString(), r.oznakaPoslovnogProstora, r.oznakaNaplatnogUredjaja, iznosTekst, out errorZKI)
                    : FiskalizacijaHRV.generirajZKI(PodaciOTvrtci.FISKAL_OIB, r.DatumIspisa, r.redniBroj.ToString(), r.oznakaPoslovnogProstora, r.oznakaNaplatnogUredjaja, iznosTekst, out errorZKI);
                // When generation reports an error, the computed code is cleared, so that row's
                // ISPRAVAN is false. The message is kept for the label.
                if (!string.IsNullOrEmpty(errorZKI))
                {
                    greska = Konstante.greskaZKI + ": " + errorZKI;
                    zki = "";
                }
                // ISPRAVAN is true only when the computed code is non-empty and equals the stored
                // one, ignoring case; for example, "ab12" and "AB12" match.
                rezultat.Rows.Add(r.ID, FiskalizacijaHRV.vratiBrojRacuna(r.redniBroj.ToString(), r.oznakaPoslovnogProstora, r.oznakaNaplatnogUredjaja, r.datum.Year),
                    r.DatumIspisa, iznos, r.JIR, r.ZKI, zki, zki != "" && string.Equals(zki, r.ZKI, StringComparison.OrdinalIgnoreCase));
            }

            // Binding raises DataBindingComplete, which sets the headers and row colours.
            dataGridView1.DataSource = rezultat;
            if (rezultat.Rows.Count == 0)
            {
                labelRezultat.ForeColor = SystemColors.ControlText;
                labelRezultat.Text = "Račun " + redniBroj + " u " + godina + ". godini nije pronađen.";
            }
            else if (greska != "" || PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA)
            {
                labelRezultat.ForeColor = Color.DarkRed;
                labelRezultat.Text = greska != "" ? greska : "Bez certifikata se zaštitni kod ne računa.";
            }
            else
            {
                // Every row must match; a single mismatch turns the whole verdict red.
                bool sviIspravni = true;
                foreach (DataRow red in rezultat.Rows)
                    sviIspravni &= (bool)red["ISPRAVAN"];
                labelRezultat.ForeColor = sviIspravni ? Color.DarkGreen : Color.DarkRed;
                labelRezultat.Text = sviIspravni ? "Zaštitni kod odgovara podacima računa."
                    : "Zaštitni kod NE odgovara podacima računa: račun je mijenjan nakon izdavanja!";
            }
            // The table is also returned, so a caller can use the result without reading the grid.
            return rezultat;
        }

        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The headers follow the columns added in provjeri; the bounds check keeps a shorter
            // column set from overrunning either array.
            string[] naslovi = { "ID", "Broj računa", "Izdan", "Iznos", "JIR", "ZKI na računu", "ZKI izračunat", "Ispravan" };
            for (int i = 0; i < naslovi.Length && i < dataGridView1.Columns.Count; i++)
                dataGridView1.Columns[i].HeaderText = naslovi[i];
            if (dataGridView1.Columns.Contains("ID"))
                dataGridView1.Columns["ID"].Visible = false;
            dataGridView1.AutoResizeColumns();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // The is-bool test skips cells that hold no boolean value.
                if (row.Cells["ISPRAVAN"].Value is bool && !(bool)row.Cells["ISPRAVAN"].Value)
                    row.DefaultCellStyle.ForeColor = Color.DarkRed;
            }
        }

        /// <summary>
        /// Forwards clicks on the text boxes to the shared handler in FormParent.
        /// </summary>
        private void textBox_Click_1(object sender, EventArgs e)
        {
            base.textBox_Click(sender, e);
        }
    }
}
