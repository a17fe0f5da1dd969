// Stand-in for Microsoft.Reporting.WinForms.LocalReport, ReportParameter, ReportDataSource, Warning and
// CreateStreamCallback (Microsoft ReportViewer, not served by any registry). No .rdlc is read: the report
// keeps its name, parameters and data sources and lays them out as plain text lines (Izgled) that the
// viewer, the PDF/PNG rendering and printing all show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    /// <summary>
    /// Carries no members here, unlike ReportViewer's Warning, which has Code, Message, ObjectName,
    /// ObjectType and Severity.
    /// </summary>
    public sealed class Warning
    {
    }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }

        public StringCollection Values { get; } = new StringCollection();
    }

    public sealed class ReportDataSource
    {
        public string Name { get; set; }

        // DataTable, BindingSource (over a table or a list) or any IEnumerable of objects.
        public object Value { get; set; }
    }

    public sealed class LocalReport
    {
        private readonly List<ReportParameter> parametri = new List<ReportParameter>();
        private string displayName;

        public string ReportEmbeddedResource { get; set; }

        public bool EnableExternalImages { get; set; }

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        // Without a name of its own the report is called after its embedded resource, e.g.
        // "AlmeNix.Blagajna.ReportIspisBlagajnickogDnevnika.rdlc" -> "ReportIspisBlagajnickogDnevnika".
        public string DisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(displayName) || string.IsNullOrEmpty(ReportEmbeddedResource))
                    return displayName ?? "";
                string ime = ReportEmbeddedResource.EndsWith(".rdlc", StringComparison.OrdinalIgnoreCase)
                    ? ReportEmbeddedResource.Substring(0, ReportEmbeddedResource.Length - 5) : ReportEmbeddedResource;
                return ime.Substring(ime.LastIndexOf('.') + 1);
            }
            set { displayName = value; }
        }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        // A parameter set again under the same name replaces the earlier value.
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            // Any name is accepted and kept, unlike ReportViewer, which throws when a parameter is
            // not defined in the report.
            foreach (ReportParameter p in parameters)
            {
                int i = parametri.FindIndex(x => string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                if (i >= 0)
                    parametri[i] = p;
                else
                    parametri.Add(p);
            }
        }

        public byte[] Render(string format)
        {
            return Render(format, null, out _, out _, out _, out _, out _);
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Only PDF is rendered, and deviceInfo is ignored; ReportViewer also renders Excel,
            // Word and Image and reads its page and output settings from deviceInfo.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Format izvještaja nije podržan: " + format);
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return Ispis.Pdf(DisplayName, Stranice());
        }

        // "PDF" goes to one stream; "Image" gives one PNG per page (EMF can't be written under Mono).
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            warnings = new Warning[0];
            List<List<string>> stranice = Stranice();
            if (string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                byte[] pdf = Ispis.Pdf(DisplayName, stranice);
                createStream(DisplayName, "pdf", null, "application/pdf", true).Write(pdf, 0, pdf.Length);
            }
            else if (string.Equals(format, "Image", StringComparison.OrdinalIgnoreCase))
            {
                // Each page goes out as PNG, and deviceInfo is ignored, while ReportViewer renders
                // Image pages as EMF unless deviceInfo names another OutputFormat.
                for (int i = 0; i < stranice.Count; i++)
                    Ispis.Png(stranice[i], createStream(DisplayName + "_" + (i + 1), "png", null, "image/png", true));
            }
            else
                throw new NotSupportedException("Format izvještaja nije podržan: " + format);
        }

        internal IEnumerable<KeyValuePair<string, string>> Parametri()
        {
            return parametri.Select(p => new KeyValuePair<string, string>(p.Name, string.Join(", ", p.Values.Cast<string>())));
        }

        // Each data source as its column names and rows of formatted values.
        internal IEnumerable<Tablica> Tablice()
        {
            foreach (ReportDataSource izvor in DataSources)
            {
                var t = new Tablica { Naziv = izvor.Name };
                if (izvor.Value == null)
                {
                    yield return t;
                    continue;
                }
                List<PropertyDescriptor> stupci = ListBindingHelper.GetListItemProperties(izvor.Value).Cast<PropertyDescriptor>()
                    .Where(s => s.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(s.PropertyType)).ToList();
                t.Stupci = stupci.Select(s => s.Name).ToArray();
                var lista = ListBindingHelper.GetList(izvor.Value) as IEnumerable;
                if (lista != null)
                    foreach (object red in lista)
                        t.Redovi.Add(stupci.Select(s => Convert.ToString(s.GetValue(red), CultureInfo.CurrentCulture)
                            .Replace("\r\n", " ").Replace('\n', ' ')).ToArray());
                yield return t;
            }
        }

        internal sealed class Tablica
        {
            public string Naziv;
            public string[] Stupci = new string[0];
            public List<string[]> Redovi = new List<string[]>();
        }

        // The report as text lines, split into pages.
        internal List<List<string>> Stranice()
        {
            var linije = new List<string> { DisplayName, new string('=', Math.Max(DisplayName.Length, 1)) };
            foreach (KeyValuePair<string, string> p in Parametri())
                linije.Add(p.Key + ": " + p.Value);
            foreach (Tablica t in Tablice())
            {
                linije.Add("");
                linije.Add("[" + t.Naziv + "]");
                int[] sirine = new int[t.Stupci.Length];
                for (int i = 0; i < sirine.Length; i++)
                    sirine[i] = Math.Min(30, t.Redovi.Select(r => r[i].Length).Concat(new[] { t.Stupci[i].Length }).Max());
                linije.AddRange(Red(t.Stupci, sirine));
                linije.Add(new string('-', Math.Min(Ispis.ZnakovaURedu, sirine.Sum() + 2 * sirine.Length)));
                foreach (string[] red in t.Redovi)
                    linije.AddRange(Red(red, sirine));
            }
            var stranice = new List<List<string>>();
            foreach (string linija in linije.SelectMany(Prelomi))
            {
                if (stranice.Count == 0 || stranice[stranice.Count - 1].Count == Ispis.RedovaNaStranici)
                    stranice.Add(new List<string>());
                stranice[stranice.Count - 1].Add(linija);
            }
            return stranice;
        }

        // One table row: cells padded to their column width; a row wider than the page goes on in indented lines.
        private static IEnumerable<string> Red(string[] celije, int[] sirine)
        {
            var linija = new StringBuilder();
            for (int i = 0; i < celije.Length; i++)
            {
                string celija = celije[i].PadRight(sirine[i]);
                if (linija.Length > 0 && linija.Length + celija.Length > Ispis.ZnakovaURedu)
                {
                    yield return linija.ToString().TrimEnd();
                    linija.Clear().Append("    ");
                }
                linija.Append(celija).Append("  ");
            }
            yield return linija.ToString().TrimEnd();
        }

        private static IEnumerable<string> Prelomi(string linija)
        {
            if (linija.Length == 0)
                yield return linija;
            for (int i = 0; i < linija.Length; i += Ispis.ZnakovaURedu)
                yield return linija.Substring(i, Math.Min(Ispis.ZnakovaURedu, linija.Length - i));
        }
    }
}
