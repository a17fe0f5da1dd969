using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    /// <summary>
    /// Ispis stanja skladišta samo s artiklima čija količina nije nula: isti ispis kao
    /// FormIspisStanjaSkladista, s retcima izvora filtriranima na KOLICINA &lt;&gt; 0.
    /// </summary>
    public class FormIspisStanjaSkladistaKocinaNijeNula : FormIspisStanjaSkladista
    {
        public FormIspisStanjaSkladistaKocinaNijeNula(int skladisteId)
            : base(skladisteId)
        {
            Text = labelHeader.Text = Text + " - količina različita od nule";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReportViewer reportViewer = Controls.OfType<ReportViewer>().First();
            foreach (ReportDataSource izvor in reportViewer.LocalReport.DataSources)
            {
                BindingSource bs = izvor.Value as BindingSource;
                if (bs != null)
                    bs.Filter = "KOLICINA <> 0";
            }
            reportViewer.RefreshReport();
        }
    }
}
