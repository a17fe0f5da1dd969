namespace AlmeNix
{
    partial class FormIspisPonudeReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisPonudeReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.VozilaNaDokumentuBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSetIspisRacuna = new AlmeNix.AlmeNixBazaDataSetIspisRacuna();
            this.ISPIS_PONUDE_RADOVI_NEWBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ISPIS_PONUDE_MATERIJALIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ODS_ObracunatiPopustiBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.VozilaNaDokumentuTableAdapter = new AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters.VozilaNaDokumentuTableAdapter();
            this.ISPIS_PONUDE_RADOVI_NEWTableAdapter = new AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_PONUDE_RADOVI_NEWTableAdapter();
            this.ISPIS_PONUDE_MATERIJALITableAdapter = new AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_PONUDE_MATERIJALITableAdapter();
            this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENITableAdapter = new AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENITableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.VozilaNaDokumentuBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetIspisRacuna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_PONUDE_RADOVI_NEWBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_PONUDE_MATERIJALIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_ObracunatiPopustiBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // VozilaNaDokumentuBindingSource
            // 
            this.VozilaNaDokumentuBindingSource.DataMember = "VozilaNaDokumentu";
            this.VozilaNaDokumentuBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // almeNixBazaDataSetIspisRacuna
            // 
            this.almeNixBazaDataSetIspisRacuna.DataSetName = "AlmeNixBazaDataSetIspisRacuna";
            this.almeNixBazaDataSetIspisRacuna.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ISPIS_PONUDE_RADOVI_NEWBindingSource
            // 
            this.ISPIS_PONUDE_RADOVI_NEWBindingSource.DataMember = "ISPIS_PONUDE_RADOVI_NEW";
            this.ISPIS_PONUDE_RADOVI_NEWBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // ISPIS_PONUDE_MATERIJALIBindingSource
            // 
            this.ISPIS_PONUDE_MATERIJALIBindingSource.DataMember = "ISPIS_PONUDE_MATERIJALI";
            this.ISPIS_PONUDE_MATERIJALIBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENIBindingSource
            // 
            this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENIBindingSource.DataMember = "ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENI";
            this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENIBindingSource.DataSource = this.almeNixBazaDataSetIspisRacuna;
            // 
            // ODS_ObracunatiPopustiBindingSource
            // 
            this.ODS_ObracunatiPopustiBindingSource.DataSource = typeof(AlmeNix.ODS.ODS_ObracunatiPopusti);
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSet_Vozila";
            reportDataSource1.Value = this.VozilaNaDokumentuBindingSource;
            reportDataSource2.Name = "PONUDE_RADOVI";
            reportDataSource2.Value = this.ISPIS_PONUDE_RADOVI_NEWBindingSource;
            reportDataSource3.Name = "PONUDE_MATERIJALI";
            reportDataSource3.Value = this.ISPIS_PONUDE_MATERIJALIBindingSource;
            reportDataSource4.Name = "PONUDA";
            reportDataSource4.Value = this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENIBindingSource;
            reportDataSource5.Name = "POPUSTI";
            reportDataSource5.Value = this.ODS_ObracunatiPopustiBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ponuda.ReportIspisPonude.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // VozilaNaDokumentuTableAdapter
            // 
            this.VozilaNaDokumentuTableAdapter.ClearBeforeFill = true;
            // 
            // ISPIS_PONUDE_RADOVI_NEWTableAdapter
            // 
            this.ISPIS_PONUDE_RADOVI_NEWTableAdapter.ClearBeforeFill = true;
            // 
            // ISPIS_PONUDE_MATERIJALITableAdapter
            // 
            this.ISPIS_PONUDE_MATERIJALITableAdapter.ClearBeforeFill = true;
            // 
            // ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENITableAdapter
            // 
            this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENITableAdapter.ClearBeforeFill = true;
            // 
            // FormIspisPonudeReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "FormIspisPonudeReport";
            this.Load += new System.EventHandler(this.FormIspisRacunaReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIspisRacunaReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.VozilaNaDokumentuBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetIspisRacuna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_PONUDE_RADOVI_NEWBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_PONUDE_MATERIJALIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_ObracunatiPopustiBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private AlmeNixBazaDataSetIspisRacuna almeNixBazaDataSetIspisRacuna;
        private System.Windows.Forms.BindingSource VozilaNaDokumentuBindingSource;
        private AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters.VozilaNaDokumentuTableAdapter VozilaNaDokumentuTableAdapter;
        private System.Windows.Forms.BindingSource ISPIS_PONUDE_RADOVI_NEWBindingSource;
        private System.Windows.Forms.BindingSource ISPIS_PONUDE_MATERIJALIBindingSource;
        private System.Windows.Forms.BindingSource ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENIBindingSource;
        private AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_PONUDE_RADOVI_NEWTableAdapter ISPIS_PONUDE_RADOVI_NEWTableAdapter;
        private AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_PONUDE_MATERIJALITableAdapter ISPIS_PONUDE_MATERIJALITableAdapter;
        private AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters.ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENITableAdapter ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENITableAdapter;
        private System.Windows.Forms.BindingSource ODS_ObracunatiPopustiBindingSource;
    }
}
