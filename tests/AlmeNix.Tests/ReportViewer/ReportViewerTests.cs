/*
 * The tests set up a ReportViewer the way the report forms do, with an embedded report, parameters
 * and four data source kinds, and check two outputs. One is what RefreshReport shows: labels for
 * the report name and parameters, and one grid per source named after that source. The other is
 * what Render produces: PDF text, and PNG pages written into callback streams. The sources are a
 * DataTable, a filtered BindingSource over a DataSet, a BindingSource whose DataSource is a type
 * and then a list, and a lazy query. One test renders a table 12 columns wide and 120 rows long
 * and checks that its first and last values survive into a PDF of more than one page.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using UglyToad.PdfPig;
using Xunit;

namespace AlmeNix.Tests
{
    public class ReportViewerTests
    {
        /// <summary>
        /// Stavka is the row type used by the list, query and image sources.
        /// </summary>
        public class Stavka
        {
            public string NAZIV { get; set; }
            public int KOLICINA { get; set; }
        }

        // A viewer set up as the report forms do: an embedded report, parameters and a data source of each kind.
        private static ReportViewer Izvjestaj()
        {
            var tablica = new DataTable("DOBAVLJACI");
            tablica.Columns.Add("NAZIV");
            tablica.Columns.Add("OIB");
            tablica.Rows.Add("Mlinar d.o.o.", "12345678901");

            var skup = new DataSet("AlmeNixBazaDataSet");
            DataTable dnevnik = skup.Tables.Add("BLAGAJNICKI_DNEVNIK");
            dnevnik.Columns.Add("OPIS");
            dnevnik.Columns.Add("IZNOS", typeof(int));
            dnevnik.Rows.Add("Uplata pazara", 250);
            dnevnik.Rows.Add("Isplata dobavljaču", 75);
            // The filter keeps only the 250 row, so "Isplata dobavljaču" must appear in neither
            // output.
            var dnevnikBinding = new BindingSource { DataSource = skup, DataMember = "BLAGAJNICKI_DNEVNIK", Filter = "IZNOS > 100" };

            // The DataSource is first a type and is then replaced by the list; the list's single
            // row is what must be shown.
            var listaBinding = new BindingSource { DataSource = typeof(Stavka) };
            listaBinding.DataSource = new List<Stavka> { new Stavka { NAZIV = "Kruh polubijeli", KOLICINA = 40 } };

            // A lazy query in which KOLICINA is the length of the name: "Pecivo" gives 6 and
            // "Burek" gives 5, which is the second row the first test checks.
            IEnumerable<Stavka> upit = new[] { "Pecivo", "Burek" }.Select(n => new Stavka { NAZIV = n, KOLICINA = n.Length });

            var viewer = new ReportViewer();
            viewer.LocalReport.ReportEmbeddedResource = "AlmeNix.Blagajna.ReportIspisBlagajnickogDnevnika.rdlc";
            viewer.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSetDobavljaci", Value = tablica });
            viewer.LocalReport.DataSources.Add(new ReportDataSource { Name = "BlagajnickiDnevnik", Value = dnevnikBinding });
            viewer.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSet_KEUB", Value = listaBinding });
            viewer.LocalReport.DataSources.Add(new ReportDataSource { Name = "KEUB_ULAZ", Value = upit });
            // The second SetParameters sets naziv again, so the later value must win and the
            // earlier one must appear nowhere. The labels are expected in the order the parameters
            // were first set: naziv, then datumOd.
            viewer.LocalReport.SetParameters(new ReportParameter("naziv", "Pekara Žitnjak"));
            viewer.LocalReport.SetParameters(new[] { new ReportParameter("datumOd", "1.3.2024."), new ReportParameter("naziv", "Pekara Čačak") });
            return viewer;
        }

        /// <summary>
        /// The grid is found by the data source's name and must be the only control with that name.
        /// Cells are cast to string, so the grid must hold text even for the int column IZNOS.
        /// </summary>
        private static List<List<string>> Redovi(Control viewer, string izvor)
        {
            var grid = (DataGridView)viewer.Controls.Find(izvor, true).Single();
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToList()).ToList();
        }

        [Fact]
        public void RefreshReport_PrikazujeNazivParametreIRedoveSvihIzvora()
        {
            using (ReportViewer viewer = Izvjestaj())
            {
                viewer.RefreshReport();

                // The labels of the viewer's first child control are sorted by their vertical
                // position, and the first three are checked.
                List<string> tekstovi = viewer.Controls[0].Controls.OfType<Label>().OrderBy(l => l.Top).Select(l => l.Text).ToList();
                Assert.Equal(new[] { "ReportIspisBlagajnickogDnevnika", "naziv: Pekara Čačak", "datumOd: 1.3.2024." }, tekstovi.Take(3));
                Assert.Equal(new[] { "Mlinar d.o.o.", "12345678901" }, Redovi(viewer, "DataSetDobavljaci").Single());
                Assert.Equal(new[] { "Uplata pazara", "250" }, Redovi(viewer, "BlagajnickiDnevnik").Single());
                Assert.Equal(new[] { "Kruh polubijeli", "40" }, Redovi(viewer, "DataSet_KEUB").Single());
                Assert.Equal(new[] { "Burek", "5" }, Redovi(viewer, "KEUB_ULAZ")[1]);
            }
        }

        [Fact]
        public void RenderPdf_DrziIsteVrijednosti()
        {
            using (ReportViewer viewer = Izvjestaj())
            {
                string mime, encoding, ekstenzija;
                string[] streams;
                Warning[] upozorenja;
                // The overload with out parameters is used so the MIME type can be checked as
                // well.
                byte[] pdf = viewer.LocalReport.Render("PDF", null, out mime, out encoding, out ekstenzija, out streams, out upozorenja);

                Assert.Equal("application/pdf", mime);
                using (var dokument = PdfDocument.Open(pdf))
                {
                    string tekst = string.Join("\n", dokument.GetPages().Select(p => p.Text));
                    foreach (string vrijednost in new[] { "ReportIspisBlagajnickogDnevnika", "naziv: Pekara Čačak", "1.3.2024.",
                                 "Mlinar d.o.o.", "12345678901", "Uplata pazara", "250", "Kruh polubijeli", "Pecivo", "Burek" })
                        Assert.Contains(vrijednost, tekst);
                    Assert.DoesNotContain("Žitnjak", tekst);
                    Assert.DoesNotContain("Isplata", tekst);
                }
            }
        }

        // A table wider than the page goes on in further lines and a long list on further pages: nothing is cut off.
        [Fact]
        public void RenderPdf_SirokaIDugaTablicaNeGubiVrijednosti()
        {
            // Each cell holds "r{row}s{column}". Checking the last column's header and the last
            // cell of row 0 and of row 119 shows that neither width nor length drops values.
            var tablica = new DataTable();
            for (int s = 0; s < 12; s++)
                tablica.Columns.Add("PROIZVODNJA_STUPAC_" + s);
            for (int r = 0; r < 120; r++)
                tablica.Rows.Add(Enumerable.Range(0, 12).Select(s => "r" + r + "s" + s).ToArray<object>());
            var report = new LocalReport();
            report.DataSources.Add(new ReportDataSource { Name = "DataSet_KEUB", Value = tablica });

            using (var dokument = PdfDocument.Open(report.Render("PDF")))
            {
                Assert.True(dokument.NumberOfPages > 1);
                string tekst = string.Join("\n", dokument.GetPages().Select(p => p.Text));
                Assert.Contains("PROIZVODNJA_STUPAC_11", tekst);
                Assert.Contains("r0s11", tekst);
                Assert.Contains("r119s11", tekst);
            }
        }

        // Utils.ExportToImageMstreams: one PNG page in each stream the callback creates.
        [Fact]
        public void RenderImage_PisePngStraniceUStreamoveCallbacka()
        {
            // There are 100 items, and the test expects exactly two page streams.
            var report = new LocalReport { DisplayName = "Uplatnica" };
            report.DataSources.Add(new ReportDataSource { Name = "DataSet1", Value = Enumerable.Range(1, 100).Select(i => new Stavka { NAZIV = "Stavka " + i }) });
            var streamovi = new List<MemoryStream>();
            Warning[] upozorenja;

            // Each page the renderer asks for gets a new MemoryStream, kept in order in the list.
            report.Render("Image", "<DeviceInfo><OutputFormat>EMF</OutputFormat></DeviceInfo>",
                (ime, ekstenzija, kodiranje, mime, trazi) => { var s = new MemoryStream(); streamovi.Add(s); return s; }, out upozorenja);

            Assert.Equal(2, streamovi.Count);
            foreach (MemoryStream s in streamovi)
                using (var slika = System.Drawing.Image.FromStream(new MemoryStream(s.ToArray())))
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, slika.RawFormat.Guid);
        }
    }
}
