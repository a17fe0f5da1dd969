/*
 * Shows a printable report for one price-change record. The header fields come from
 * CjenikIzmjeneManager as report parameters. The detail rows for the same ID are loaded into a
 * typed dataset bound to the report. A Slovenian layout replaces the default report when
 * PodaciOTvrtci.jezikSlovenski is set. Esc closes the form and F8 opens the print dialog.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public class FormIspisCjenikIzmjene : FormParent
    {
        private string id;
        private CjenikIzmjeneManager inventuraM;
        private ReportViewer reportViewer1;
        private Label label1;
        private BindingSource CJENIK_IZMJENE_POSTAVKEBindingSource;
        private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
        private AlmeNixBazaDataSet_IspisiTableAdapters.CJENIK_IZMJENE_POSTAVKETableAdapter CJENIK_IZMJENE_POSTAVKETableAdapter;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The language switch has to come after InitializeComponent, which sets the default report
        /// resource.
        /// </summary>
        public FormIspisCjenikIzmjene(string ciId, CjenikIzmjeneManager ciMan)
        {
            this.id = ciId;
            this.inventuraM = ciMan;
            InitializeComponent();
            this.labelHeader.Text = this.Text;
            if (PodaciOTvrtci.jezikSlovenski)
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Cijene.ReportIspisCjenikIzmjena-SI.rdlc";
            }
        }

        private void FormIspisZapisnikaOPromijeniCijene_Load(object sender, EventArgs e)
        {
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            // vratiCjenikIzmjenu returns null for an unknown ID, so the ID given to the
            // constructor must exist.
            CjenikIzmjene ci = inventuraM.vratiCjenikIzmjenu(id);
            Zaposleni z = new ZaposleniManager().vratiZaposlenog(ci.zaposleniId);
            ReportParameter rbr = new ReportParameter("redniBroj", ci.RedniBroj.ToString());
            ReportParameter od = new ReportParameter("datumOd", ci.datumOd.ToShortDateString());
            ReportParameter izradio = new ReportParameter("izradio", z.Ime+" "+z.Prezime);
            ReportParameter naziv = new ReportParameter("naziv", ci.Naziv);
            // Parameter names must match those declared in the report. The placeholder sentence is
            // removed from the note before printing, so a note made only of that sentence prints
            // empty.
            ReportParameter permember = new ReportParameter("napomena", ci.Napomena.Replace("Iz {StaraCijena} na {NovaCijena}", ""));


            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rbr,
                    od, izradio, naziv, permember, Konstante.imageFileLogo, Konstante.imageFilePodaciIspis });

            // Loads only the detail rows for this ID; the adapter clears the table before filling
            // it.
            this.CJENIK_IZMJENE_POSTAVKETableAdapter.Fill(this.AlmeNixBazaDataSet_Ispisi.CJENIK_IZMJENE_POSTAVKE, id);

            //reportViewer
            this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            this.reportViewer1.RefreshReport();
        }

        private void FormIspisInventure_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form receives these keys before the report viewer does.
            if (Konstante.ESCKeyDown(e))
                this.Dispose();
            else if (Konstante.F8pritisnut(e))
                this.reportViewer1.PrintDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisCjenikIzmjene));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.CJENIK_IZMJENE_POSTAVKEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet_Ispisi = new AlmeNix.AlmeNixBazaDataSet_Ispisi();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.label1 = new System.Windows.Forms.Label();
            this.CJENIK_IZMJENE_POSTAVKETableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.CJENIK_IZMJENE_POSTAVKETableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.CJENIK_IZMJENE_POSTAVKEBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // CJENIK_IZMJENE_POSTAVKEBindingSource
            // 
            this.CJENIK_IZMJENE_POSTAVKEBindingSource.DataMember = "CJENIK_IZMJENE_POSTAVKE";
            this.CJENIK_IZMJENE_POSTAVKEBindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
            // 
            // AlmeNixBazaDataSet_Ispisi
            // 
            this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSet_CjenikIzmjenePostavke";
            reportDataSource1.Value = this.CJENIK_IZMJENE_POSTAVKEBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Cijene.ReportIspisCjenikIzmjena.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CJENIK_IZMJENE_POSTAVKETableAdapter
            // 
            this.CJENIK_IZMJENE_POSTAVKETableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisCjenikIzmjene
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "FormIspisCjenikIzmjene";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormIspisZapisnikaOPromijeniCijene_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIspisInventure_KeyDown);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.CJENIK_IZMJENE_POSTAVKEBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
