using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Common;
using static Aktivacija.Enumeratori;

namespace AlmeNix.eRacunEposlovanjeHr
{
    /// <summary>
    /// Klijent za ePoslovanje (eposlovanje.hr): registracija tvrtke (daje API ključ), slanje, popis i preuzimanje dokumenata te F2 postavke
    /// fiskalizacije, JSON preko HTTP-a
    /// na adresu iz appSettings "ePoslovanje_URL" (putovi kao kod moj-eRačuna, /api/v2/...). Svaki poziv osim registracije nosi API
    /// ključ u zaglavlju Authorization. Metode ne bacaju iznimke: neuspjeh vraćaju u error modela i zapisuju u fiskalni log.
    /// Oznaku softvera, API ključ i otvaranje portala dijeli s klijentom moj-eRačuna (eRacunMer), gdje već stoje.
    /// </summary>
    public class eRacunEposlovanjeHr
    {
        private static eRacunEposlovanjeHr _ep;
        private readonly JavaScriptSerializer jsSerializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
        private const string contentType = "application/json";
        private HttpClient _client;

        private eRacunEposlovanjeHr()
        {
        }

        public static eRacunEposlovanjeHr eRacunEposlovanjeSingelton
        {
            get
            {
                if (_ep == null)
                    _ep = new eRacunEposlovanjeHr();
                return _ep;
            }
        }

        public static void OtvoriEposlovanjeUrlLogin(Form f)
        {
            eRacunMer.eRacunMer.OtvoriEposlovanjeUrlLogin(f);
        }

        private static string URL
        {
            get { return ConfigurationManager.AppSettings["ePoslovanje_URL"]; }
        }

        /// <summary>
        /// Stvara se pri prvom pozivu; vrijeme čekanja je FISKAL_TIMEOUT u ms (30 s kad nije zadano).
        /// </summary>
        private HttpClient client
        {
            get
            {
                if (_client == null)
                {
                    _client = new HttpClient();
                    _client.Timeout = PodaciOTvrtci.FISKAL_TIMEOUT > 0 ? TimeSpan.FromMilliseconds(PodaciOTvrtci.FISKAL_TIMEOUT) : TimeSpan.FromSeconds(30);
                    _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(contentType));
                }
                return _client;
            }
        }

        /// <summary>
        /// Registrira tvrtku (OIB, naziv, e-pošta, korisnik, lozinka) i sprema dobiveni API ključ u PodaciOTvrtci. Korisničko ime
        /// portala je OIB, a lozinka se, kad je nema, stvara i sprema šifrirana; obje čita prozor postavki nakon registracije.
        /// </summary>
        public async Task<RegisterClientModelPositive> RegisterAsync()
        {
            if (string.IsNullOrEmpty(PodaciOTvrtci.eRacunEposlovanjeUsername))
                PodaciOTvrtci.eRacunEposlovanjeUsername = PodaciOTvrtci.FISKAL_OIB;
            if (string.IsNullOrEmpty(PodaciOTvrtci.eRacunEposlovanjePassword))
                PodaciOTvrtci.eRacunEposlovanjePassword = new SimpleAES().EncryptToString(Guid.NewGuid().ToString("N").Substring(0, 12));

            var greska = new AnwswerModelNegative();
            string odgovor = await posalji(HttpMethod.Post, "/api/v2/account/register", new
            {
                CompanyVatId = PodaciOTvrtci.FISKAL_OIB,
                CompanyName = PodaciOTvrtci.Naziv,
                Email = PodaciOTvrtci.Email,
                Username = PodaciOTvrtci.eRacunEposlovanjeUsername,
                Password = new SimpleAES().DecryptString(PodaciOTvrtci.eRacunEposlovanjePassword),
                Software = eRacunMer.eRacunMer.eRacunMerSingelton.SOFTWARE_ID
            }, false, greska).ConfigureAwait(false);
            if (odgovor == null)
                return new RegisterClientModelPositive() { error = greska };

            RegisterClientModelPositive rezultat = jsSerializer.Deserialize<RegisterClientModelPositive>(odgovor);
            PodaciOTvrtci.eRacunEposlovanjeApiKey = rezultat.apiKey;
            return rezultat;
        }

        /// <summary>
        /// S postavkama ih šalje (PUT) i vraća ono što je servis spremio; bez njih čita trenutne (GET).
        /// </summary>
        public async Task<F2settingsUpdateQuery> PrepareF2SettingsUpdateQueryAsync(F2settingsUpdateQuery updateSettings = null)
        {
            var greska = new AnwswerModelNegative();
            string odgovor = updateSettings != null
                ? await posalji(HttpMethod.Put, "/api/v2/account/updatef2settings", updateSettings, true, greska).ConfigureAwait(false)
                : await posalji(HttpMethod.Get, "/api/v2/account/f2settings", null, true, greska).ConfigureAwait(false);
            if (odgovor == null)
                return new F2settingsUpdateQuery() { error = greska };
            return jsSerializer.Deserialize<F2settingsUpdateQuery>(odgovor);
        }

        /// <summary>
        /// Šalje UBL račun ili odobrenje (POST document/send) u ime tvrtke; odgovor nosi id dokumenta kod ePoslovanja, a kod
        /// neuspjeha samo error.
        /// </summary>
        public async Task<SendAnwswerModelPositive> SendAsync(string xml)
        {
            var greska = new AnwswerModelNegative();
            string odgovor = await posalji(HttpMethod.Post, "/api/v2/document/send", new SendModel
            {
                CompanyVatId = PodaciOTvrtci.FISKAL_OIB,
                BusinessUnit = PodaciOTvrtci.eRacunMerBusinessUnit,
                Software = eRacunMer.eRacunMer.eRacunMerSingelton.SOFTWARE_ID,
                XmlFile = xml
            }, true, greska).ConfigureAwait(false);
            if (odgovor == null)
                return new SendAnwswerModelPositive() { error = greska };
            return jsSerializer.Deserialize<SendAnwswerModelPositive>(odgovor);
        }

        /// <summary>
        /// Dokumenti izdani u razdoblju (cijeli dani) u jednom smjeru, kao kod moj-eRačuna, svaki sa smjerom upita; kod
        /// neuspjeha lista s jednim dokumentom koji nosi samo error.
        /// </summary>
        public async Task<List<eRacunMer.QueryDocumentsModel>> QueryDocumentsAsync(DateTime od, DateTime @do, eRacun.eRacun.Direction smjer)
        {
            var greska = new AnwswerModelNegative();
            string odgovor = await posalji(HttpMethod.Get, "/api/v2/document/" + UtilEnum.GetName(smjer)
                + "?issuedFrom=" + eRacunMer.eRacunMer.FormatirajDatumVrijeme(Konstante.vratiDatumPocetakDana(od))
                + "&issuedTo=" + eRacunMer.eRacunMer.FormatirajDatumVrijeme(Konstante.vratiDatumKrajDana(@do)), null, true, greska).ConfigureAwait(false);
            if (odgovor == null)
                return new List<eRacunMer.QueryDocumentsModel> { new eRacunMer.QueryDocumentsModel { error = kaoMer(greska) } };
            List<eRacunMer.QueryDocumentsModel> dokumenti = jsSerializer.Deserialize<List<eRacunMer.QueryDocumentsModel>>(odgovor);
            dokumenti.ForEach(d => d.DIRECTION = smjer);
            return dokumenti;
        }

        /// <summary>
        /// XML dokumenta (GET document/get), kao kod moj-eRačuna; kod neuspjeha model nosi samo error.
        /// </summary>
        public async Task<eRacunMer.QueryXmlDocumentsModel> QueryXmlGaltaDexsync(int docId)
        {
            var greska = new AnwswerModelNegative();
            string odgovor = await posalji(HttpMethod.Get, "/api/v2/document/get/" + docId, null, true, greska).ConfigureAwait(false);
            return odgovor == null ? new eRacunMer.QueryXmlDocumentsModel { error = kaoMer(greska) } : jsSerializer.Deserialize<eRacunMer.QueryXmlDocumentsModel>(odgovor);
        }

        /// <summary>
        /// PDF dokumenta u base64 (GET document/visualization), kao kod moj-eRačuna; kod neuspjeha model nosi samo error.
        /// </summary>
        public async Task<eRacunMer.QueryPdfDocumentsModel> QueryPdfGaltaDexsync(int docId)
        {
            var greska = new AnwswerModelNegative();
            string odgovor = await posalji(HttpMethod.Get, "/api/v2/document/visualization/" + docId, null, true, greska).ConfigureAwait(false);
            return odgovor == null ? new eRacunMer.QueryPdfDocumentsModel { error = kaoMer(greska) } : jsSerializer.Deserialize<eRacunMer.QueryPdfDocumentsModel>(odgovor);
        }

        private static eRacunMer.AnwswerModelNegative kaoMer(AnwswerModelNegative greska)
        {
            return new eRacunMer.AnwswerModelNegative { Error = greska.Error, Details = greska.Details };
        }

        /// <summary>
        /// Provjera veze sa servisom (GET, bez ključa); kod neuspjeha model nosi samo error.
        /// </summary>
        public async Task<PingModel> PingAsync()
        {
            var greska = new AnwswerModelNegative();
            string odgovor = await posalji(HttpMethod.Get, "/api/v2/ping", null, false, greska).ConfigureAwait(false);
            if (odgovor == null)
                return new PingModel() { error = greska };
            return jsSerializer.Deserialize<PingModel>(odgovor);
        }

        /// <summary>
        /// Tijelo uspješnog odgovora; kod neuspjeha null, a greska dobiva {Error, Details} servisa ili poruku iznimke.
        /// </summary>
        private async Task<string> posalji(HttpMethod metoda, string put, object tijelo, bool sKljucem, AnwswerModelNegative greska)
        {
            string odgovor = "";
            try
            {
                var zahtjev = new HttpRequestMessage(metoda, URL + put);
                if (sKljucem)
                    zahtjev.Headers.TryAddWithoutValidation("Authorization", eRacunMer.eRacunMer.eRacunMerSingelton.ePoslovanjeApiKey);
                if (tijelo != null)
                    zahtjev.Content = new StringContent(jsSerializer.Serialize(tijelo), Encoding.UTF8, contentType);
                HttpResponseMessage response = await client.SendAsync(zahtjev).ConfigureAwait(false);
                odgovor = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (response.IsSuccessStatusCode)
                    return odgovor;
                AnwswerModelNegative servis = jsSerializer.Deserialize<AnwswerModelNegative>(odgovor);
                greska.Error = servis?.Error ?? (int)response.StatusCode + " " + response.ReasonPhrase;
                greska.Details = servis?.Details;
            }
            catch (Exception ex)
            {
                greska.Error = "Failed to post data.";
                greska.Details = "Exc:" + ex.Message + Environment.NewLine + odgovor;
            }
            Konstante.loggerFiskal.Error("eRacunEposlovanjeHr " + put + ": " + greska.Error + " " + greska.Details);
            return null;
        }
    }
}
