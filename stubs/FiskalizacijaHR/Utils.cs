// Stand-in for the helpers of the outside fiscalisation library FiskalizacijaHR (namespace FiskalizacijaHR.Utils):
// the protective code ZKI, the CIS date formats and reading the service's answers. Only the members AlmeNix calls.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace FiskalizacijaHR.Utils
{
    public static class ZKI
    {
        /// <summary>
        /// The tax authority's rule: OIB + date-time (dd.MM.yyyy HH:mm:ss) + invoice number + premises + device + amount,
        /// signed RSA-SHA1 (PKCS#1 v1.5) with the certificate's private key; the ZKI is the MD5 of that signature in
        /// lowercase hex. On failure the error goes to greska and the greskaZKI marker is returned.
        /// </summary>
        public static string izracunajZKI(string oib, DateTime datumVrijeme, string brojRacuna, string oznakaPoslovnogProstora,
            string oznakaNaplatnogUredjaja, string iznos, string certPath, string certPass, out string greska)
        {
            greska = "";
            try
            {
                string medjurezultat = oib + datumVrijeme.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                    + brojRacuna + oznakaPoslovnogProstora + oznakaNaplatnogUredjaja + iznos;
                using (var cert = new X509Certificate2(certPath, certPass, X509KeyStorageFlags.Exportable))
                using (RSA rsa = cert.GetRSAPrivateKey())
                {
                    if (rsa == null) throw new CryptographicException("Certifikat nema privatni RSA ključ: " + certPath);
                    byte[] potpis = rsa.SignData(Encoding.UTF8.GetBytes(medjurezultat), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
                    using (var md5 = MD5.Create())
                        return Razno.Hex(md5.ComputeHash(potpis));
                }
            }
            catch (Exception ex)
            {
                greska = ex.Message;
                return CentralniInformacijskiSustav.greskaZKI;
            }
        }
    }

    public static class Razno
    {
        /// <summary>CIS date-time: dd.MM.yyyyTHH:mm:ss.</summary>
        public static string FormatirajDatumVrijeme(DateTime datum) => datum.ToString("dd.MM.yyyy'T'HH:mm:ss", CultureInfo.InvariantCulture);

        /// <summary>CIS date: dd.MM.yyyy.</summary>
        public static string FormatirajDatum(DateTime datum) => datum.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);

        internal static string Hex(byte[] b) => BitConverter.ToString(b).Replace("-", "").ToLowerInvariant();
    }

    /// <summary>Reads the service's answer documents (elements in the CIS namespace, found at any depth).</summary>
    public static class XmlDokumenti
    {
        private static string Tekst(XmlNode cvor, string naziv)
        {
            XmlNodeList l = cvor is XmlDocument d ? d.GetElementsByTagName(naziv, CentralniInformacijskiSustav.NS)
                : ((XmlElement)cvor).GetElementsByTagName(naziv, CentralniInformacijskiSustav.NS);
            return l.Count > 0 ? l[0].InnerText : "";
        }

        public static string DohvatiJir(XmlDocument odgovor) => Tekst(odgovor, "Jir");

        /// <summary>The answer's errors as "code: message" lines; empty when it has none.</summary>
        public static string DohvatiGresku(XmlDocument odgovor)
        {
            var sb = new StringBuilder();
            foreach (XmlElement g in odgovor.GetElementsByTagName("Greska", CentralniInformacijskiSustav.NS))
            {
                if (sb.Length > 0) sb.Append(Environment.NewLine);
                sb.Append(Tekst(g, "SifraGreske")).Append(": ").Append(Tekst(g, "PorukaGreske"));
            }
            return sb.ToString();
        }

        /// <summary>"code:message" of the answer to a payment-method change; empty when the answer holds none.</summary>
        public static string DohvatiPorukuUspjesnostiPromjeneNacinaPlacanja(XmlDocument odgovor, out string sifraPoruke, out string poruka)
            => Poruka(odgovor, out sifraPoruke, out poruka);

        /// <summary>"code:message" of the answer to a tip; empty when the answer holds none.</summary>
        public static string DohvatiPorukuUspjesnostiSlanjaNapojnica(XmlDocument odgovor, out string sifraPoruke, out string poruka)
            => Poruka(odgovor, out sifraPoruke, out poruka);

        private static string Poruka(XmlDocument odgovor, out string sifraPoruke, out string poruka)
        {
            sifraPoruke = Tekst(odgovor, "SifraPoruke");
            poruka = Tekst(odgovor, "Poruka");
            return sifraPoruke.Length == 0 ? "" : sifraPoruke + ":" + poruka;
        }
    }
}
