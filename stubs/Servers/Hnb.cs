// Stand-in for the HNB (Croatian National Bank) exchange-rate lists that Tecaj.cs downloads:
// GET /hnb/.../f<ddmmyy>.dat answers the list for that date in HNB's .dat form, made from hnb-tecajevi.txt
// (a copy in the data folder wins over the one beside this source file).
// Header: list number (3 digits), made on (ddMMyyyy, the day before), valid on (ddMMyyyy), line count (2 digits);
// then a line per currency: numeric+alpha code+units (3 digits), buying, middle and selling rate (6 decimals, comma).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Servers
{
    public class Hnb : IService
    {
        string podaci;

        public string Prefix => "/hnb/";

        public void Start(string dataFolder)
        {
            podaci = Path.Combine(dataFolder, "hnb-tecajevi.txt");
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); !File.Exists(podaci) && d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "hnb-tecajevi.txt"))) podaci = Path.Combine(d.FullName, "hnb-tecajevi.txt");
        }

        public void Handle(HttpListenerContext c)
        {
            var m = Regex.Match(c.Request.Url.AbsolutePath, @"f(\d{6})\.dat$", RegexOptions.IgnoreCase);
            if (!m.Success || !DateTime.TryParseExact(m.Groups[1].Value, "ddMMyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var datum))
            { c.Response.StatusCode = 404; return; }
            var redovi = File.ReadAllLines(podaci).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#"))
                .Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).OrderBy(s => s[0])
                .Select(s =>
                {
                    double srednji = double.Parse(s[3].Replace(',', '.'), CultureInfo.InvariantCulture);
                    return $"{s[0]}{s[1]}{int.Parse(s[2]):000}       {srednji * 0.997:F6}       {srednji:F6}       {srednji * 1.003:F6}".Replace('.', ',');
                }).ToList();
            var lista = new StringBuilder($"{datum.DayOfYear:000}{datum.AddDays(-1):ddMMyyyy}{datum:ddMMyyyy}{redovi.Count:00}\r\n");
            foreach (var r in redovi) lista.Append(r).Append("\r\n");
            byte[] b = Encoding.ASCII.GetBytes(lista.ToString());
            c.Response.ContentType = "text/plain";
            c.Response.OutputStream.Write(b, 0, b.Length);
        }
    }
}
