using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    partial class FormIspisURAPretporez
    {
        private Panel panelGore;
        private Button buttonSastavio;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;

        private void InitializeComponent()
        {
            this.panelGore = new Panel();
            this.buttonSastavio = new Button();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.panelGore.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGore
            // 
            this.panelGore.Controls.Add(this.buttonSastavio);
            this.panelGore.Dock = DockStyle.Top;
            this.panelGore.Height = 40;
            this.panelGore.Name = "panelGore";
            // 
            // buttonSastavio
            // 
            this.buttonSastavio.Location = new Point(8, 6);
            this.buttonSastavio.Name = "buttonSastavio";
            this.buttonSastavio.Size = new Size(200, 28);
            this.buttonSastavio.TabIndex = 0;
            this.buttonSastavio.Text = "Podaci o sastavljaču...";
            this.buttonSastavio.Click += new System.EventHandler(this.buttonSastavio_Click);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = DockStyle.Fill;
            this.reportViewer1.LocalReport.DisplayName = "Knjiga ulaznih računa";
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Pretporez.ReportURA.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.TabIndex = 1;
            // 
            // FormIspisURAPretporez
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.panelGore);
            this.Name = "FormIspisURAPretporez";
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            this.Controls.SetChildIndex(this.panelGore, 1);
            this.Load += new System.EventHandler(this.FormIspisURAPretporez_Load);
            this.panelGore.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
