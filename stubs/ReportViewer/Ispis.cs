// Stand-in for the ReportViewer renderer (Microsoft ReportViewer, not served): draws the report's text pages
// (see LocalReport.Stranice) as PDF through PDFsharp, and as PNG pages or printer pages through System.Drawing.
// A4, one monospace font, so the columns line up in every output.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.WinForms
{
    internal static class Ispis
    {
        internal const int ZnakovaURedu = 105;
        internal const int RedovaNaStranici = 76;
        private const double Margina = 36, VisinaReda = 10, VelicinaSlova = 8; // points
        /// <summary>
        /// Every page is A4 with these fixed margins, unlike ReportViewer, which takes page size
        /// and margins from the report definition or from deviceInfo.
        /// </summary>
        private const double SirinaA4 = 595, VisinaA4 = 842;

        internal static byte[] Pdf(string naslov, List<List<string>> stranice)
        {
            lock (typeof(GlobalFontSettings))
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new MonoFont();
            using (var dokument = new PdfDocument())
            using (var izlaz = new MemoryStream())
            {
                dokument.Info.Title = naslov;
                var font = new XFont("Monospace", VelicinaSlova);
                foreach (List<string> linije in stranice)
                {
                    PdfPage stranica = dokument.AddPage();
                    stranica.Width = XUnit.FromPoint(SirinaA4);
                    stranica.Height = XUnit.FromPoint(VisinaA4);
                    using (XGraphics g = XGraphics.FromPdfPage(stranica))
                        for (int i = 0; i < linije.Count; i++)
                            if (linije[i].Trim().Length > 0)
                                g.DrawString(linije[i], font, XBrushes.Black, Margina, Margina + (i + 1) * VisinaReda);
                }
                dokument.Save(izlaz, false);
                return izlaz.ToArray();
            }
        }

        internal static void Png(List<string> linije, Stream izlaz)
        {
            using (var slika = new Bitmap((int)(SirinaA4 * 96 / 72), (int)(VisinaA4 * 96 / 72)))
            {
                slika.SetResolution(96, 96);
                using (Graphics g = Graphics.FromImage(slika))
                {
                    g.Clear(Color.White);
                    Crtaj(g, linije);
                }
                slika.Save(izlaz, ImageFormat.Png);
            }
        }

        // Also used for each page sent to the printer.
        internal static void Crtaj(Graphics g, List<string> linije)
        {
            g.PageUnit = GraphicsUnit.Point;
            using (var font = new Font(FontFamily.GenericMonospace, (float)VelicinaSlova, GraphicsUnit.Point))
                for (int i = 0; i < linije.Count; i++)
                    g.DrawString(linije[i], font, Brushes.Black, (float)Margina, (float)(Margina + i * VisinaReda));
        }

        // PDFsharp finds no fonts by itself under Linux: every face is the first monospace TrueType file found.
        private sealed class MonoFont : IFontResolver
        {
            private static readonly string[] Datoteke = { "DejaVuSansMono.ttf", "LiberationMono-Regular.ttf", "FreeMono.ttf", "cour.ttf" };
            private static readonly Lazy<byte[]> Podaci = new Lazy<byte[]>(Ucitaj);

            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                return new FontResolverInfo("Monospace");
            }

            public byte[] GetFont(string faceName)
            {
                return Podaci.Value;
            }

            private static byte[] Ucitaj()
            {
                string[] mape = { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts" };
                foreach (string datoteka in Datoteke)
                    foreach (string mapa in mape.Where(m => !string.IsNullOrEmpty(m) && Directory.Exists(m)))
                    {
                        string put = Directory.EnumerateFiles(mapa, datoteka, SearchOption.AllDirectories).FirstOrDefault();
                        if (put != null)
                            return File.ReadAllBytes(put);
                    }
                throw new FileNotFoundException("Nije pronađen monospace TrueType font za PDF (" + string.Join(", ", Datoteke) + ").");
            }
        }
    }
}
