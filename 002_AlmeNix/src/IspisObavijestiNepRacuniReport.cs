/*
 * Shows a report of unpaid invoices for a date range. The constructor stretches the range to whole
 * days. In Croatian mode, it warns and disposes the form when the range runs from 2022 or earlier
 * into 2023 or later. On Load, it sets the currency parameter from the start date, fills the
 * unpaid-invoice table for the range and renders it. Escape closes the form and F8 opens the print
 * dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    /// <summary>
    /// Forma za ispis obavijesti o neplaćenim računima
    /// </summary>
    public class IspisObavijestiNepRacuniReport : FormParent
    {
        //Class lokalne varijable
        private DateTime datumOd;
        private DateTime datumDo;
        private ReportViewer reportViewer1;
        private BindingSource PROMET_PO_ZAPOSLENIMABindingSource;
        private AlmeNixBazaDataSet12 AlmeNixBazaDataSet12;
        private AlmeNix.AlmeNixBazaDataSet12TableAdapters.PROMET_PO_ZAPOSLENIMATableAdapter PROMET_PO_ZAPOSLENIMATableAdapter;
        private BindingSource NEPLACENI_RACUNIBindingSource;
        private AlmeNixBazaDataSetNeplaceniRacuniObavijest AlmeNixBazaDataSetNeplaceniRacuniObavijest;
        private AlmeNix.AlmeNixBazaDataSetNeplaceniRacuniObavijestTableAdapters.NEPLACENI_RACUNI_TABLE_ADAPTER NEPLACENI_RACUNI_TABLE_ADAPTER;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="datumOd">Datum od</param>
        /// <param name="datumDo">Datum do</param>
        public IspisObavijestiNepRacuniReport(DateTime datumOd, DateTime datumDo)
        {
            // Widens the range to the start of the first day and the end of the last one, so times
            // on the given dates do not cut off invoices.
            this.datumOd = Konstante.vratiDatumPocetakDana(datumOd);
            this.datumDo = Konstante.vratiDatumKrajDana(datumDo);
            InitializeComponent();
            labelHeader.Text = Text;

            if (PodaciOTvrtci.jezikHrvatski)
            {
                // Uses the raw arguments; for example, 20 Dec 2022 to 5 Jan 2023 triggers the
                // warning.
                if (datumOd.Year <= 2022 && datumDo.Year >= 2023)
                {
                    //POSEBNA PORUKA U CASU PRED.EUR
                    Konstante.porukaUpozorenjaVelika(Common.Constants.EURporukaRazdobljePregleda);

                    // Disposes the form and returns before the constructor finishes, after the
                    // warning has been shown.
                    base.Dispose();
                    return;
                }
            }
        }

        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            // The currency comes from the start date alone; in Croatian mode the constructor check
            // already rejects ranges that cross the year boundary.
            ReportParameter valutaParam = new ReportParameter("valuta", Common.Constants.vratiValutuPoDatumu(this.datumOd,false));
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { valutaParam,  Konstante.imageFileLogo, Konstante.imageFilePodaciIspis});
            // Fills with the widened dates; ClearBeforeFill is true, so a reload replaces the
            // rows.
            this.NEPLACENI_RACUNI_TABLE_ADAPTER.Fill(this.AlmeNixBazaDataSetNeplaceniRacuniObavijest.NEPLACENI_RACUNI, datumOd, datumDo);
         
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// KeyPreview is true, so these keys reach the form while the viewer has focus.
        /// </summary>
        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                base.Dispose();
            }
            else if (Konstante.F8pritisnut(e))
            {
              
                reportViewer1.PrintDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only one ReportDataSource is registered, and its name must match the dataset in the
        /// report definition.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IspisObavijestiNepRacuniReport));
            ReportDataSource reportDataSource1 = new ReportDataSource();
            this.NEPLACENI_RACUNIBindingSource = new BindingSource(this.components);
            this.AlmeNixBazaDataSetNeplaceniRacuniObavijest = new AlmeNixBazaDataSetNeplaceniRacuniObavijest();
            this.PROMET_PO_ZAPOSLENIMABindingSource = new BindingSource(this.components);
            this.AlmeNixBazaDataSet12 = new AlmeNixBazaDataSet12();
            this.reportViewer1 = new ReportViewer();
            this.PROMET_PO_ZAPOSLENIMATableAdapter = new AlmeNix.AlmeNixBazaDataSet12TableAdapters.PROMET_PO_ZAPOSLENIMATableAdapter();
            this.NEPLACENI_RACUNI_TABLE_ADAPTER = new AlmeNix.AlmeNixBazaDataSetNeplaceniRacuniObavijestTableAdapters.NEPLACENI_RACUNI_TABLE_ADAPTER();
            ((System.ComponentModel.ISupportInitialize)(this.NEPLACENI_RACUNIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSetNeplaceniRacuniObavijest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_ZAPOSLENIMABindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet12)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // NEPLACENI_RACUNIBindingSource
            // 
            this.NEPLACENI_RACUNIBindingSource.DataMember = "NEPLACENI_RACUNI";
            this.NEPLACENI_RACUNIBindingSource.DataSource = this.AlmeNixBazaDataSetNeplaceniRacuniObavijest;
            // 
            // AlmeNixBazaDataSetNeplaceniRacuniObavijest
            // 
            this.AlmeNixBazaDataSetNeplaceniRacuniObavijest.DataSetName = "AlmeNixBazaDataSetNeplaceniRacuniObavijest";
            this.AlmeNixBazaDataSetNeplaceniRacuniObavijest.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // PROMET_PO_ZAPOSLENIMABindingSource
            // 
            this.PROMET_PO_ZAPOSLENIMABindingSource.DataMember = "PROMET_PO_ZAPOSLENIMA";
            this.PROMET_PO_ZAPOSLENIMABindingSource.DataSource = this.AlmeNixBazaDataSet12;
            // 
            // AlmeNixBazaDataSet12
            // 
            this.AlmeNixBazaDataSet12.DataSetName = "AlmeNixBazaDataSet12";
            this.AlmeNixBazaDataSet12.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "AlmeNixBazaDataSetNeplaceniRacuniObavijest";
            reportDataSource1.Value = this.NEPLACENI_RACUNIBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.ReportObavijestNeplaceniRacuni.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            // 
            // PROMET_PO_ZAPOSLENIMATableAdapter
            // 
            this.PROMET_PO_ZAPOSLENIMATableAdapter.ClearBeforeFill = true;
            // 
            // NEPLACENI_RACUNI_TABLE_ADAPTER
            // 
            this.NEPLACENI_RACUNI_TABLE_ADAPTER.ClearBeforeFill = true;
            // 
            // IspisObavijestiNepRacuniReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "IspisObavijestiNepRacuniReport";
            this.Load += new EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.NEPLACENI_RACUNIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSetNeplaceniRacuniObavijest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PROMET_PO_ZAPOSLENIMABindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet12)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
