using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    partial class FormIspisKalkulacije
    {
        private AlmeNixBazaDataSet almeNixBazaDataSet;
        private BindingSource pRIMKA_KALKULACIJE_DETALJIBindingSource;
        private AlmeNixBazaDataSetTableAdapters.PRIMKA_KALKULACIJE_DETALJITableAdapter pRIMKA_KALKULACIJE_DETALJITableAdapter;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;

        private void InitializeComponent()
        {
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.almeNixBazaDataSet = new AlmeNixBazaDataSet();
            this.pRIMKA_KALKULACIJE_DETALJIBindingSource = new BindingSource();
            this.pRIMKA_KALKULACIJE_DETALJITableAdapter = new AlmeNixBazaDataSetTableAdapters.PRIMKA_KALKULACIJE_DETALJITableAdapter();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // pRIMKA_KALKULACIJE_DETALJIBindingSource
            // 
            this.pRIMKA_KALKULACIJE_DETALJIBindingSource.DataMember = "PRIMKA_KALKULACIJE_DETALJI";
            this.pRIMKA_KALKULACIJE_DETALJIBindingSource.DataSource = this.almeNixBazaDataSet;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = DockStyle.Fill;
            reportDataSource1.Name = "AlmeNixBazaDataSet_PRIMKA_KALKULACIJE_DETALJI";
            reportDataSource1.Value = this.pRIMKA_KALKULACIJE_DETALJIBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.TabIndex = 0;
            // 
            // FormIspisKalkulacije
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.reportViewer1);
            this.Name = "FormIspisKalkulacije";
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            this.Load += new System.EventHandler(this.FormIspisKalkulacije_Load);
            this.ResumeLayout(false);
        }
    }
}
