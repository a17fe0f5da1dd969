/*
 * Shows a local report loaded from the embedded rdlc resource named after the izvjestaj argument.
 * A derived window supplies the data by overriding napuni(). Each fill in prikazi() clears the
 * data sources, sets the company and period parameters and the logo, and then calls napuni(). The
 * period lives in datumOd and datumDo, which postaviRazdoblje() takes from the pickers in the
 * constructor and on PRIKAŽI. Load turns on external images and does the first fill.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    /// <summary>
    /// Osnova prozora izvještaja: preglednik izvještaja s podacima tvrtke i razdobljem kao parametrima;
    /// izvedeni prozor u napuni() dodaje svoje izvore podataka i parametre. S odabirom datuma prozor
    /// ima traku s datumima od-do i gumb PRIKAŽI koji izvještaj puni iznova. F8 ispis, ESC izlaz.
    /// </summary>
    public abstract class FormIzvjestaj : FormParent
    {
        /// <summary>
        /// The period bounds come from the Konstante start-of-day and end-of-day helpers, and
        /// napuni() reads them in derived windows.
        /// </summary>
        protected DateTime datumOd;
        protected DateTime datumDo;

        /// <summary>
        /// The date parts of the given dates fill the pickers. Without odabirDatuma the date bar
        /// stays hidden, so the period stays fixed. Example: izvjestaj "X" loads the resource
        /// "AlmeNix.Ispisi.X.rdlc".
        /// </summary>
        protected FormIzvjestaj(string naslov, string izvjestaj, DateTime datumOd, DateTime datumDo, bool odabirDatuma = false)
        {
            InitializeComponent();
            Text = labelHeader.Text = naslov;
            reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi." + izvjestaj + ".rdlc";
            reportViewer1.LocalReport.DisplayName = naslov;
            panelDatumi.Visible = odabirDatuma;
            dateTimePickerOd.Value = datumOd.Date;
            dateTimePickerDo.Value = datumDo.Date;
            postaviRazdoblje();
        }

        /// <summary>Dodaje izvore podataka (i parametre) izvještaja za razdoblje datumOd - datumDo.</summary>
        protected abstract void napuni();

        /// <summary>
        /// The name must match a dataset name in the rdlc for the report to bind the data.
        /// </summary>
        protected void dodajIzvor(string ime, object podaci)
        {
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = ime, Value = podaci });
        }

        protected void dodajParametar(string ime, string vrijednost)
        {
            // A null value becomes an empty string, so the parameter is always sent with a value.
            reportViewer1.LocalReport.SetParameters(new ReportParameter(ime, vrijednost ?? ""));
        }

        protected static string iznos(double d)
        {
            return Konstante.vratiStringSDvijeDecimale(d, true);
        }

        protected static double zbroj(DataTable dt, string stupac)
        {
            // Each cell is turned into a double by Vrijednost.uDouble before the rows are summed.
            return dt.Rows.Cast<DataRow>().Sum(r => Vrijednost.uDouble(r[stupac]));
        }

        private void postaviRazdoblje()
        {
            datumOd = Konstante.vratiDatumPocetakDana(dateTimePickerOd.Value);
            datumDo = Konstante.vratiDatumKrajDana(dateTimePickerDo.Value);
        }

        /// <summary>Puni izvještaj iznova; greška se zapiše i pokaže, a izvještaj ostaje s onim što je napunjeno.</summary>
        protected void prikazi()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Clearing first stops a repeated PRIKAŽI from adding the derived window's sources
                // a second time.
                reportViewer1.LocalReport.DataSources.Clear();
                dodajParametar("naziv", (PodaciOTvrtci.Naziv + " " + PodaciOTvrtci.NazivDodatno).Trim());
                dodajParametar("adresa", (PodaciOTvrtci.AdresaIKucniBrojIDodatak + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad).Trim());
                dodajParametar("OIB", PodaciOTvrtci.OIB);
                dodajParametar("datumOd", datumOd.ToShortDateString());
                dodajParametar("datumDo", datumDo.ToShortDateString());
                reportViewer1.LocalReport.SetParameters(Konstante.imageFileLogo);
                napuni();
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error(GetType().Name + ".prikazi", ex);
                Konstante.porukaUpozorenja(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The refresh also runs after a caught error, so the report shows whatever was added
            // before the exception.
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.RefreshReport();
        }

        private void FormIzvjestaj_Load(object sender, EventArgs e)
        {
            // This is set before the first fill, which passes the logo through
            // Konstante.imageFileLogo.
            reportViewer1.LocalReport.EnableExternalImages = true;
            prikazi();
        }

        private void buttonPrikazi_Click(object sender, EventArgs e)
        {
            // Only the date parts are compared. A reversed range keeps the previous period and the
            // report as they are.
            if (dateTimePickerOd.Value.Date > dateTimePickerDo.Value.Date)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ChooseTheDatesRight"));
                return;
            }
            postaviRazdoblje();
            prikazi();
        }

        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            // F8 opens the viewer's print dialog. Every other key goes to FormParent.
            if (Konstante.F8pritisnut(e))
                reportViewer1.PrintDialog();
            else
                base.FormParent_KeyDown(sender, e);
        }

        #region Designer
        protected ReportViewer reportViewer1;
        protected Panel panelDatumi;
        private Label labelOd;
        private Label labelDo;
        private DateTimePicker dateTimePickerOd;
        private DateTimePicker dateTimePickerDo;
        private Button buttonPrikazi;
        private Label labelTipke;

        private void InitializeComponent()
        {
            this.reportViewer1 = new ReportViewer();
            this.panelDatumi = new Panel();
            this.labelOd = new Label();
            this.labelDo = new Label();
            this.dateTimePickerOd = new DateTimePicker();
            this.dateTimePickerDo = new DateTimePicker();
            this.buttonPrikazi = new Button();
            this.labelTipke = new Label();
            this.panelDatumi.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDatumi
            // 
            this.panelDatumi.Controls.AddRange(new Control[] { this.labelOd, this.dateTimePickerOd, this.labelDo, this.dateTimePickerDo, this.buttonPrikazi });
            this.panelDatumi.Dock = DockStyle.Top;
            this.panelDatumi.Height = 40;
            this.panelDatumi.Name = "panelDatumi";
            this.labelOd.Location = new Point(12, 12);
            this.labelOd.Size = new Size(60, 20);
            this.labelOd.Text = "Datum od:";
            this.dateTimePickerOd.Format = DateTimePickerFormat.Short;
            this.dateTimePickerOd.Location = new Point(75, 9);
            this.dateTimePickerOd.Name = "dateTimePickerOd";
            this.dateTimePickerOd.Size = new Size(110, 20);
            this.dateTimePickerOd.TabIndex = 0;
            this.labelDo.Location = new Point(200, 12);
            this.labelDo.Size = new Size(30, 20);
            this.labelDo.Text = "do:";
            this.dateTimePickerDo.Format = DateTimePickerFormat.Short;
            this.dateTimePickerDo.Location = new Point(232, 9);
            this.dateTimePickerDo.Name = "dateTimePickerDo";
            this.dateTimePickerDo.Size = new Size(110, 20);
            this.dateTimePickerDo.TabIndex = 1;
            this.buttonPrikazi.Location = new Point(360, 6);
            this.buttonPrikazi.Name = "buttonPrikazi";
            this.buttonPrikazi.Size = new Size(100, 27);
            this.buttonPrikazi.TabIndex = 2;
            this.buttonPrikazi.Text = "PRIKAŽI";
            this.buttonPrikazi.Click += new EventHandler(this.buttonPrikazi_Click);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = DockStyle.Fill;
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.TabIndex = 3;
            // 
            // labelTipke
            // 
            this.labelTipke.Dock = DockStyle.Bottom;
            this.labelTipke.Height = 20;
            this.labelTipke.Text = "F8 - ispis     ESC - izlaz";
            this.labelTipke.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FormIzvjestaj
            // 
            this.ClientSize = new Size(1000, 680);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.panelDatumi);
            this.Controls.Add(this.labelTipke);
            // Header above the date bar, the report fills the rest.
            this.Controls.SetChildIndex(this.panelDatumi, 0);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            this.Name = "FormIzvjestaj";
            this.Load += new EventHandler(this.FormIzvjestaj_Load);
            this.panelDatumi.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
