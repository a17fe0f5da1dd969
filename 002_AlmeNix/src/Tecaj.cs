/*
 * Downloads an exchange-rate list for a given day from the address template in the HNB_URL app
 * setting and extracts one rate from the response text. A single method builds the address,
 * fetches the page and parses it, returning an empty string whenever any step throws.
 */
using System;
using System.IO;
using System.Net;

namespace AlmeNix
{
    class Tecaj
    {
        private string url = System.Configuration.ConfigurationManager.AppSettings["HNB_URL"];

        public string SkiniTecajEuraPremaKuni(DateTime datum)
        {
            // The date is packed as two-digit day, month and year, so day 5 becomes "05" and a
            // four-digit year keeps its last two digits. The result fills the template's format
            // placeholder.
            string dan = datum.Day.ToString();
            if (dan.Length == 1) dan = "0" + dan;

            string mjesec = datum.Month.ToString();
            if (mjesec.Length == 1) mjesec = "0" + mjesec;

            string godina = datum.Year.ToString();
            if (godina.Length == 4) godina = godina.Substring(2,2);

            string adresa = string.Format(url, dan + mjesec + godina);

            try 
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(adresa);
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                string result = "";
                using (StreamReader sr = new StreamReader(res.GetResponseStream()))
                {
                    result = sr.ReadToEnd();
                    sr.Close();
                }

                // Keeps only the text after the first marker and before the second; the 9 skipped
                // characters are the first marker itself. A missing marker makes Substring throw,
                // and the catch turns that into an empty string.
                result = result.Substring(result.IndexOf("978EUR001"));
                result = result.Substring(9, result.IndexOf("985PLN001") - 9);

                result = result.Replace("\t", " ");
                result = result.Replace("\r", "");
                result = result.Replace("\n", "");

                // Repeats the replacement until no double space remains, so fields separated by
                // any run of whitespace split cleanly; the second field is returned.
                for (; result.IndexOf("  ") > -1; result = result.Replace("  ", " ")) ;
                string[] paraTecaja = result.Trim().Split(' ');
                string tecaj = paraTecaja[1];

                return tecaj.Trim();
            } 
            catch {
                return ""; 
            }
        }
    }
}
