/*
 * Shows a local RDLC report of price-change records for a date range. The constructor stores the
 * two dates. InitializeComponent binds the dataset table through a BindingSource to the report
 * data source "ZPC_CJENICI_BEZ_POPUSTA". The Load handler fills that table, passes the dates and
 * shared image parameters to the report, then renders it. KeyPreview lets the form's KeyDown
 * handler see Esc and F8 before child controls do.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    public class ReportRekapitulacijaZPCsamoIzmjeneUCijeniku : FormParent
    {
        private DateTime datumOd;
        private DateTime datumDo;

        public ReportRekapitulacijaZPCsamoIzmjeneUCijeniku(DateTime datumOd, DateTime datumDo)
        {
            this.datumOd = datumOd;
            this.datumDo = datumDo;
            InitializeComponent();
            // This must follow InitializeComponent, because the form's Text is only applied from
            // resources there.
            labelHeader.Text = Text;
        }

        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            reportViewer1.LocalReport.EnableExternalImages = true;
            // Because ClearBeforeFill is true, a repeated fill replaces the rows rather than
            // appending to them. Both bounds go through Konstante helpers before querying.
            this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMATableAdapter.Fill(this.AlmeNixBazaDataSet_Ispisi.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMA, Konstante.vratiDatumPocetakDana(datumOd), Konstante.vratiDatumKrajDana(datumDo));

            ReportParameter parametarDatumOd = new ReportParameter("datumOd", datumOd.ToShortDateString());
            ReportParameter parametarDatumDo = new ReportParameter("datumDo", datumDo.ToShortDateString());
            // The parameter names must match those declared in the embedded RDLC file. They are
            // set before RefreshReport so that the render uses them.
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { parametarDatumOd, parametarDatumDo, Konstante.imageFileLogo, Konstante.imageFilePodaciIspis });

            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            this.reportViewer1.RefreshReport();
        }

        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                base.Dispose();
            }
            else if (Konstante.F8pritisnut(e))
            {
                // F8 opens the print dialog for the report that is already rendered.
                reportViewer1.PrintDialog();
            }
        }

        #region Designer generated code

        private ReportViewer reportViewer1;
        private IContainer components = null;
        private BindingSource ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMABindingSource;
        private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
        private AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMATableAdapter ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMATableAdapter;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportRekapitulacijaZPCsamoIzmjeneUCijeniku));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.AlmeNixBazaDataSet_Ispisi = new AlmeNix.AlmeNixBazaDataSet_Ispisi();
            this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMABindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMATableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMATableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMABindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "ZPC_CJENICI_BEZ_POPUSTA";
            reportDataSource1.Value = this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMABindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.Report_rekapitulacija_ZPCsamoIzmjeneUCjeniku.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // AlmeNixBazaDataSet_Ispisi
            // 
            this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMABindingSource
            // 
            this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMABindingSource.DataMember = "ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMA";
            this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMABindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
            // 
            // ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMATableAdapter
            // 
            this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMATableAdapter.ClearBeforeFill = true;
            // 
            // ReportRekapitulacijaZPCsamoIzmjeneUCijeniku
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "ReportRekapitulacijaZPCsamoIzmjeneUCijeniku";
            this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMABindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
