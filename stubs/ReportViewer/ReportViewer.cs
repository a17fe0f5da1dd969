// Stand-in for Microsoft.Reporting.WinForms.ReportViewer, ServerReport, ZoomMode and DisplayMode (Microsoft
// ReportViewer control, not served by any registry). RefreshReport shows the report's name, its parameters
// and each data source's rows in a grid; PrintDialog prints the report's pages through System.Drawing.Printing.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Percent keeps the columns at their content's width; PageWidth and FullPage fit them to the
    /// viewer.
    /// </summary>
    public enum ZoomMode
    {
        FullPage,
        PageWidth,
        Percent
    }

    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public sealed class ServerReport
    {
        /// <summary>
        /// Nothing in this stub reads the token. The real ServerReport renders reports from a
        /// report server.
        /// </summary>
        public string BearerToken { get; set; }
    }

    public class ReportViewer : UserControl
    {
        private readonly Panel sadrzaj = new Panel { Dock = DockStyle.Fill, AutoScroll = true };

        public ReportViewer()
        {
            Controls.Add(sadrzaj);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public ServerReport ServerReport { get; } = new ServerReport();

        // Percent keeps the columns at their content's width; PageWidth and FullPage fit them to the viewer.
        public ZoomMode ZoomMode { get; set; } = ZoomMode.Percent;

        /// <summary>
        /// Only the panel's background changes here. The real control switches to a paginated print
        /// preview.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            sadrzaj.BackColor = mode == DisplayMode.PrintLayout ? Color.White : SystemColors.Control;
        }

        /// <summary>
        /// Builds labels and grids at once on the calling thread and uses no report layout. The
        /// real control renders the report definition asynchronously.
        /// </summary>
        public void RefreshReport()
        {
            while (sadrzaj.Controls.Count > 0)
                sadrzaj.Controls[0].Dispose();

            Dodaj(new Label { Text = LocalReport.DisplayName, Font = new Font(Font.FontFamily, 12, FontStyle.Bold), Height = 28 });
            foreach (KeyValuePair<string, string> p in LocalReport.Parametri())
                Dodaj(new Label { Text = p.Key + ": " + p.Value, AutoEllipsis = true });
            foreach (LocalReport.Tablica t in LocalReport.Tablice())
            {
                Dodaj(new Label { Text = t.Naziv, Font = new Font(Font, FontStyle.Bold) });
                var grid = new DataGridView
                {
                    Name = t.Naziv,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    RowHeadersVisible = false,
                    ScrollBars = ScrollBars.Horizontal,
                    AutoSizeColumnsMode = ZoomMode == ZoomMode.Percent ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.Fill
                };
                foreach (string stupac in t.Stupci)
                    grid.Columns.Add(stupac, stupac);
                if (t.Stupci.Length > 0)
                    foreach (string[] red in t.Redovi)
                        grid.Rows.Add(red);
                grid.Height = grid.ColumnHeadersHeight + t.Redovi.Count * grid.RowTemplate.Height + 4
                    + (ZoomMode == ZoomMode.Percent ? SystemInformation.HorizontalScrollBarHeight : 0);
                Dodaj(grid);
            }
        }

        // Each control goes below the ones before it.
        private void Dodaj(Control c)
        {
            c.Dock = DockStyle.Top;
            sadrzaj.Controls.Add(c);
            c.BringToFront();
        }

        public DialogResult PrintDialog()
        {
            List<List<string>> stranice = LocalReport.Stranice();
            using (var dokument = new PrintDocument { DocumentName = LocalReport.DisplayName })
            using (var dijalog = new System.Windows.Forms.PrintDialog { Document = dokument, UseEXDialog = true })
            {
                DialogResult odgovor = dijalog.ShowDialog(this);
                if (odgovor == DialogResult.OK)
                {
                    int sljedeca = 0;
                    dokument.PrintPage += (s, e) =>
                    {
                        Ispis.Crtaj(e.Graphics, stranice[sljedeca++]);
                        e.HasMorePages = sljedeca < stranice.Count;
                    };
                    try
                    {
                        dokument.Print();
                    }
                    catch (InvalidPrinterException ex)
                    {
                        // As the real viewer, a printing error is shown to the user, not thrown at the caller.
                        MessageBox.Show(this, ex.Message, LocalReport.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return DialogResult.Abort;
                    }
                }
                return odgovor;
            }
        }
    }
}
