/*
 * Shows the DOBAVLJACI table of AlmeNixBazaDataSet_Ispisi as a local RDLC report inside a
 * ReportViewer, headed with company details from PodaciOTvrtci. InitializeComponent binds the
 * report data source "DataSetDobavljaci" to a BindingSource over that table and picks the default
 * embedded report. The constructor may then swap in the -SI report. On Load, the handler sets the
 * report parameters, fills the table and renders. Keys reach the form first because KeyPreview is
 * on.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public class FormIspisDobavljacaReport : FormParent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormIspisDobavljacaReport()
        {
            InitializeComponent();
            // labelHeader comes from FormParent and repeats the form's title.
            labelHeader.Text = Text;

            // This must run after InitializeComponent, which sets the default report resource;
            // running it earlier would let the designer value win.
            if (PodaciOTvrtci.jezikSlovenski)
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Dobavljaci.ReportIspisDobavljaca-SI.rdlc";
            }
        }

        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            // Must be set before rendering so the report may load images from outside the report
            // itself.
            reportViewer1.LocalReport.EnableExternalImages = true;

            // Each parameter name must match one declared in the RDLC, or SetParameters throws.
            // Values are joined with spaces or commas, for example address "A 1" + ", " + Posta +
            // " " + Grad gives "A 1, 10000 X". Every trimmed field must be non-null, or Trim
            // throws.
            Microsoft.Reporting.WinForms.ReportParameter paramNaziv = new Microsoft.Reporting.WinForms.ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
            Microsoft.Reporting.WinForms.ReportParameter paramAdresa = new Microsoft.Reporting.WinForms.ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
            Microsoft.Reporting.WinForms.ReportParameter paramZiroRacun = new Microsoft.Reporting.WinForms.ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
            Microsoft.Reporting.WinForms.ReportParameter paramTel = new Microsoft.Reporting.WinForms.ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
            Microsoft.Reporting.WinForms.ReportParameter paramEmailWWW = new Microsoft.Reporting.WinForms.ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
            Microsoft.Reporting.WinForms.ReportParameter pogNaziv = new Microsoft.Reporting.WinForms.ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
            Microsoft.Reporting.WinForms.ReportParameter pogAdresa = new Microsoft.Reporting.WinForms.ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
            Microsoft.Reporting.WinForms.ReportParameter poreparamporediMB = new Microsoft.Reporting.WinForms.ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());

            this.reportViewer1.LocalReport.SetParameters(
                new Microsoft.Reporting.WinForms.ReportParameter[] {
                paramNaziv, paramAdresa, paramZiroRacun, paramTel, paramEmailWWW, pogNaziv, pogAdresa, poreparamporediMB, Konstante.imageFileLogo });

            // ClearBeforeFill is true, so rows are replaced, not appended. The binding source
            // already points at this table, which is how the rows reach the report.
            this.DOBAVLJACITableAdapter.Fill(this.AlmeNixBazaDataSet_Ispisi.DOBAVLJACI);

            this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // Renders only after both parameters and data are in place.
            this.reportViewer1.RefreshReport();
        }
        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e)
        {
            // ESC disposes the form, closing it; F8 opens the viewer's print dialog.
            if (Konstante.ESCKeyDown(e))
                Dispose();
            else if (Konstante.F8pritisnut(e))
                this.reportViewer1.PrintDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the binding source, so disposing it releases that too.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisDobavljacaReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.DOBAVLJACIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet_Ispisi = new AlmeNix.AlmeNixBazaDataSet_Ispisi();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.DOBAVLJACITableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.DOBAVLJACITableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.DOBAVLJACIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // DOBAVLJACIBindingSource
            // 
            this.DOBAVLJACIBindingSource.DataMember = "DOBAVLJACI";
            this.DOBAVLJACIBindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
            // 
            // AlmeNixBazaDataSet_Ispisi
            // 
            this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSetDobavljaci";
            reportDataSource1.Value = this.DOBAVLJACIBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Dobavljaci.ReportIspisDobavljaca.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // DOBAVLJACITableAdapter
            // 
            this.DOBAVLJACITableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisDobavljacaReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "FormIspisDobavljacaReport";
            this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.DOBAVLJACIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
        private System.Windows.Forms.BindingSource DOBAVLJACIBindingSource;
        private AlmeNixBazaDataSet_IspisiTableAdapters.DOBAVLJACITableAdapter DOBAVLJACITableAdapter;
    }
}
