/*
 * Shows a turnover report by supplier and article category for a date range that is fixed when the
 * form is built, filtered by two combo boxes. The constructor normalizes the dates through
 * Konstante helpers and switches to the Slovenian layout when that language flag is set. Load
 * fills both combos from the database, each with a leading "all" entry of value -1, and then
 * builds the report. reloadReport reads the combos, refills the dataset table through the table
 * adapter, sets the header, date and filter parameters, and refreshes the viewer. A change in
 * either combo runs reloadReport again.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix {
    public class FormPregledPrometaPoDobavljacuKategorijiReport : FormParent {
        /// <summary>
        /// These hold the start and end of the range. They are set once in the constructor and
        /// reused by every reload, both for the query and for the printed datumOd/datumDo
        /// parameters.
        /// </summary>
        private DateTime datOd;
        private DateTime datDo;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.ComboBox comboBoxDobavljaci;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxFilterPoKategorijiArtikla;
        private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
        private System.Windows.Forms.BindingSource PROMET_PO_DOBAVLJACIMA_KATEGORIJAMABindingSource;
        private AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA_TableAdapter PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA_TableAdapter;
        private System.ComponentModel.IContainer components = null;

        public FormPregledPrometaPoDobavljacuKategorijiReport(DateTime datumOd, DateTime datumDo) {
            datOd = Konstante.vratiDatumPocetakDana(datumOd);
            datDo = Konstante.vratiDatumKrajDana(datumDo);
            InitializeComponent();
            labelHeader.Text = this.Text;
            // Only the Slovenian flag replaces the embedded report. Otherwise the layout assigned
            // in InitializeComponent stays.
            if (PodaciOTvrtci.jezikSlovenski) {
                reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.ReportPrometPoDobavljacimaKategorijama-SI.rdlc";
            }
        }

        private void FormKnjigaPrometaReport_Load(object sender, EventArgs e) {
            Utils.ComboObject comboObject1 = new Utils.ComboObject();
            // The "all" text depends on the Croatian flag: "Svi" when it is set, "Vsi" otherwise.
            // reloadReport treats exactly these texts, or "All", as meaning no supplier filter.
            comboObject1.Name = PodaciOTvrtci.jezikHrvatski ? "Svi" : "Vsi";
            // -1 is the same no-filter value that reloadReport sends to the query.
            comboObject1.Value = -1;
            Utils.setComboBox(this.comboBoxDobavljaci, "SELECT ID AS ID, NAZIV AS NAZIV FROM DOBAVLJACI ORDER BY NAZIV", comboObject1);
            Utils.ComboObject comboObject2 = new Utils.ComboObject();
            comboObject2.Name = PodaciOTvrtci.jezikHrvatski ? "Sve" : "Vse";
            comboObject2.Value = -1;
            Utils.setComboBox(this.comboBoxFilterPoKategorijiArtikla, "SELECT KategorijaID AS ID, Kategorija AS NAZIV FROM KATEGORIJA_MATERIJALA ORDER BY Kategorija", comboObject2);
            // Renders the report once with the initial selections of both combos.
            this.reloadReport();
        }

        /// <summary>
        /// The "all" choice is recognised by the combo's displayed text, not by its value. Svi, Vsi
        /// or All for suppliers, and Sve, Vse or All for categories, leave the id at -1. Any other
        /// text takes the id from SelectedValue. Example: picking a supplier with ID 12 while the
        /// category shows "Sve" gives num1 = 12 and num2 = -1.
        /// </summary>
        private void reloadReport() {
            this.Cursor = Cursors.WaitCursor;
            int num1 = -1;
            if (!(comboBoxDobavljaci.Text == "Svi") && !(comboBoxDobavljaci.Text == "Vsi") && !(comboBoxDobavljaci.Text == "All"))
                num1 = int.Parse(comboBoxDobavljaci.SelectedValue.ToString());
            int num2 = -1;
            if (!(comboBoxFilterPoKategorijiArtikla.Text == "Sve") && !(comboBoxFilterPoKategorijiArtikla.Text == "Vse") && !(comboBoxFilterPoKategorijiArtikla.Text == "All"))
                num2 = Convert.ToInt32(comboBoxFilterPoKategorijiArtikla.SelectedValue.ToString());
            // The query gets the dates first, then the category id (num2), then the supplier id
            // (num1). -1 is wrapped as a value, not as null. ClearBeforeFill, set in
            // InitializeComponent, makes each reload replace the previous rows.
            this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA_TableAdapter.Fill((this.AlmeNixBazaDataSet_Ispisi).PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA, new DateTime?(this.datOd), new DateTime?(this.datDo), new int?(num2), new int?(num1));
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            // SetParameters receives every name built here, so each one must be declared in
            // whichever RDLC is active, the default or the -SI layout.
            Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter5 = new Microsoft.Reporting.WinForms.ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter6 = new Microsoft.Reporting.WinForms.ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter7 = new Microsoft.Reporting.WinForms.ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter8 = new Microsoft.Reporting.WinForms.ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter9 = new Microsoft.Reporting.WinForms.ReportParameter("datumOd", this.datOd.ToShortDateString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter10 = new Microsoft.Reporting.WinForms.ReportParameter("datumDo", this.datDo.ToShortDateString());
            // The filter texts are printed as the combos show them, so "Svi" or "Sve" appears when
            // no filter is chosen.
            Microsoft.Reporting.WinForms.ReportParameter reportParameter11 = new Microsoft.Reporting.WinForms.ReportParameter("dobavljac", this.comboBoxDobavljaci.Text);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter12 = new Microsoft.Reporting.WinForms.ReportParameter("kategorija", this.comboBoxFilterPoKategorijiArtikla.Text);
            // Thirteen entries: twelve built above plus the shared logo parameter from Konstante,
            // which goes with the EnableExternalImages setting above.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[13]
            {
        reportParameter1,
        reportParameter2,
        reportParameter3,
        reportParameter4,
        reportParameter5,
        reportParameter6,
        reportParameter7,
        reportParameter8,
        reportParameter9,
        reportParameter10,
        reportParameter11,
        reportParameter12,
        Konstante.imageFileLogo
            });
            // The print layout and zoom mode are applied again on every reload, before
            // RefreshReport renders the new rows.
            this.reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
            this.reportViewer1.RefreshReport();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// KeyPreview, set in InitializeComponent, lets the form receive these keys before the
        /// focused control does. ESC disposes the form directly and F8 opens the viewer's print
        /// dialog.
        /// </summary>
        private void FormKnjigaPrometaReport_KeyDown(object sender, KeyEventArgs e) {
            if (Konstante.ESCKeyDown(e))
                Dispose();
            else if (Konstante.F8pritisnut(e))
                this.reportViewer1.PrintDialog();
        }

        /// <summary>
        /// Every supplier change queries the database again and re-renders the whole report.
        /// </summary>
        private void comboBoxDobavljaci_SelectedIndexChanged(object sender, EventArgs e) {
            this.reloadReport();
        }

        /// <summary>
        /// Despite its name, this handler is wired to the category combo and does the same full
        /// reload.
        /// </summary>
        private void comboBoxFilterPoVrstiDokumenta_SelectedIndexChanged(object sender, EventArgs e) {
            this.reloadReport();
        }

        /// <summary>
        /// Disposes the designer container, which owns the binding source, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the dataset table through the binding source to the report data source named
        /// DataSet_PrometPoDobavljacimaKategorijama, which must match the dataset name inside the
        /// RDLC. It also sets the default layout, wires the combo, Load and KeyDown handlers, and
        /// turns on KeyPreview.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPregledPrometaPoDobavljacuKategorijiReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMABindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet_Ispisi = new AlmeNixBazaDataSet_Ispisi();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxDobavljaci = new System.Windows.Forms.ComboBox();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxFilterPoKategorijiArtikla = new System.Windows.Forms.ComboBox();
            this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA_TableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA_TableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMABindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMABindingSource.DataMember = "PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA";
            this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMABindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
            this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.comboBoxDobavljaci, "comboBoxDobavljaci");
            this.comboBoxDobavljaci.FormattingEnabled = true;
            this.comboBoxDobavljaci.Name = "comboBoxDobavljaci";
            this.comboBoxDobavljaci.SelectedIndexChanged += new System.EventHandler(this.comboBoxDobavljaci_SelectedIndexChanged);
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSet_PrometPoDobavljacimaKategorijama";
            reportDataSource1.Value = this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMABindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.ReportPrometPoDobavljacimaKategorijama.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.comboBoxFilterPoKategorijiArtikla, "comboBoxFilterPoKategorijiArtikla");
            this.comboBoxFilterPoKategorijiArtikla.FormattingEnabled = true;
            this.comboBoxFilterPoKategorijiArtikla.Name = "comboBoxFilterPoKategorijiArtikla";
            this.comboBoxFilterPoKategorijiArtikla.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilterPoVrstiDokumenta_SelectedIndexChanged);
            this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA_TableAdapter.ClearBeforeFill = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxFilterPoKategorijiArtikla);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxDobavljaci);
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "FormPregledPrometaPoDobavljacuKategorijiReport";
            this.Load += new System.EventHandler(this.FormKnjigaPrometaReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKnjigaPrometaReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            this.Controls.SetChildIndex(this.comboBoxDobavljaci, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.comboBoxFilterPoKategorijiArtikla, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_DOBAVLJACIMA_KATEGORIJAMABindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
