// Stand-in for the outside library FiskalizacijaSI: its helpers (ZOI, date formats, reading the EOR from the answer).
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace FiskalizacijaSI.Utils
{
    public static class ZOI
    {
        /// <summary>
        /// The issuer's protective mark, by FURS's published rule: the RSA-SHA256 signature (with the key of the
        /// .p12 certificate) of tax number + issue date and time as dd.MM.yyyy HH:mm:ss + invoice number + premise +
        /// device + amount, written one after the other, then MD5 of the signature as 32 lower-case hex digits.
        /// On failure it returns CentralniInformacijskiSustav.greskaZKI and the reason in error.
        /// </summary>
        public static string Izracunaj(string oib, DateTime datumVrijeme, string redniBroj, string oznakaPoslovnogProstora,
            string oznakaNaplatnogUredjaja, string iznos, string certPath, string certPass, out string error)
        {
            error = "";
            try
            {
                string ulaz = oib + datumVrijeme.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                    + redniBroj + oznakaPoslovnogProstora + oznakaNaplatnogUredjaja + iznos;
                byte[] potpis = Certifikat.Potpisi(Certifikat.Ucitaj(certPath, certPass), Encoding.UTF8.GetBytes(ulaz));
                using (MD5 md5 = MD5.Create())
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in md5.ComputeHash(potpis)) sb.Append(b.ToString("x2"));
                    return sb.ToString();
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                return CentralniInformacijskiSustav.greskaZKI;
            }
        }
    }

    public static class Razno
    {
        /// <summary>Date and time as FURS's messages carry them: 2015-08-15T10:13:32.</summary>
        public static string FormatirajDatumVrijeme(DateTime datum)
        {
            return datum.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string FormatirajDatum(DateTime datum)
        {
            return datum.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }

    public static class XmlDokumenti
    {
        /// <summary>The EOR (UniqueInvoiceID) of an invoice answer; "" when the answer has none.</summary>
        public static string DohvatiJir(XmlDocument doc)
        {
            XmlNodeList eor = doc.GetElementsByTagName("UniqueInvoiceID", CentralniInformacijskiSustav.FursNamespace);
            return eor.Count > 0 ? eor[0].InnerText : "";
        }
    }
}
