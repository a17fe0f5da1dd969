// Stand-in for what moj-eRačun and ePoslovanje (the e-invoice exchanges) have in common: their /api/v2 document
// interface (validate, get, visualization, status, document lists, changestatus, e-reporting fiscalize/rejected,
// F2 settings, AMS check). Each received UBL document is kept as <id>.xml with its record (<id>.json: statuses,
// status history, e-reporting requests) under dokumenti/; every answer is read from those files.
// MojeRacun and Eposlovanje add their own send, ping and registration, and say who the caller is.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Xml.Linq;

namespace Servers
{
    public class StatusZapis
    {
        public DateTime createdOn; public int status; public string statusText; public double partialPaymentAmount; public string note;
    }

    public class EReportingZapis
    {
        public int type; public string description; public DateTime createdOn; public bool success; public string errorCode;
        public string errorDescription; public DateTime completedOn; public string referenceId; public string paymentDate;
        public double paidAmount; public int paymentType; public string rejectionDate; public int rejectionType; public string rejectionReason;
    }

    public class EDokument
    {
        public int id; public DateTime insertedOn, modifiedOn; public string documentId, documentType; public DateTime issuedOn;
        public double amount; public string currency;
        public string supplierPartyName, supplierPartyVATId, supplierPartyBusinessUnit, supplierPartyGLN;
        public string customerPartyName, customerPartyVATId, customerPartyBusinessUnit, customerPartyGLN;
        public int status;
        public List<StatusZapis> statusHistory = new List<StatusZapis>();
        public List<EReportingZapis> eReportingRequests = new List<EReportingZapis>();
    }

    public class F2Postavke
    {
        public bool AutomaticFiscalizeIncomingInvoices; public bool AutomaticFiscalizeOutgoingInvoices;
    }

    /// <summary>
    /// This stub keeps every document in local files and answers at once. Nothing is passed on to
    /// another exchange or to the Tax Administration, as a real exchange would pass it on.
    /// </summary>
    public abstract class EracunPosrednik : IService
    {
        // Document statuses as the client's enum numbers them (1..9).
        protected const int Poslan = 3, Odbijen = 6, PlacenUPotpunosti = 7, ParcijalnoPlacen = 8;
        static readonly string[] statusi = { "", "NaCekanju", "NaSlanju", "Poslan", "Isporucen", "Odobren", "Odbijen", "PlacenUPotpunosti", "ParcijalnoPlacen", "NeuspjesnaIsporuka" };
        // e-reporting request types
        protected const int Fiskalizacija = 1, Odbijanje = 2, Naplata = 3;

        protected static readonly JsonSerializerOptions json = new JsonSerializerOptions
        { IncludeFields = true, PropertyNameCaseInsensitive = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        protected readonly object zakljucano = new object();
        protected string folder;
        string Dokumenti => Path.Combine(folder, "dokumenti");

        public abstract string Prefix { get; }
        /// <summary>The caller's account key (settings are kept under it), or null after answering 401.</summary>
        protected abstract string Korisnik(HttpListenerContext c);
        /// <summary>Whether the OIB is the calling account's own.</summary>
        protected abstract bool Vlastiti(string korisnik, string oib);
        /// <summary>The service's own routes; false when the path is none of them.</summary>
        protected abstract bool Posebno(HttpListenerContext c, string put, string tijelo);

        public virtual void Start(string dataFolder)
        {
            folder = dataFolder;
            Directory.CreateDirectory(Dokumenti);
        }

        public void Handle(HttpListenerContext c)
        {
            string put = c.Request.Url.AbsolutePath.Substring(Prefix.Length).Trim('/');
            string tijelo = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
            lock (zakljucano)
            {
                if (Posebno(c, put, tijelo)) return;
                string k = Korisnik(c);
                if (k == null) return;
                string r = put.ToLowerInvariant();
                int? id = int.TryParse(r.Substring(r.LastIndexOf('/') + 1), out int broj) ? broj : null;
                string ruta = c.Request.HttpMethod + " " + (id == null ? r : r.Substring(0, r.LastIndexOf('/')));
                JsonElement t = Json(tijelo);
                EDokument d;
                switch (ruta)
                {
                    case "POST api/v2/document/validate":
                        // Checks only the root name, number, issue date, payable amount, currency
                        // and both parties' OIBs. A real exchange's validation also applies the
                        // UBL schema and the EN 16931 and Croatian business rules.
                        var greske = Provjeri(Xml(Tekst(t, "XmlDocument") ?? Tekst(t, "document") ?? Tekst(t, "XmlFile")), out _);
                        Odgovori(c, 200, new { valid = greske.Count == 0, errors = greske });
                        return;
                    case "GET api/v2/document/get":
                        if ((d = Dohvati(c, k, id)) != null) Odgovori(c, 200, new { document = File.ReadAllText(Put(d.id, "xml")) });
                        return;
                    case "GET api/v2/document/visualization":
                        if ((d = Dohvati(c, k, id)) != null) Odgovori(c, 200, new { pdf = Convert.ToBase64String(Pdf(d)) });
                        return;
                    case "GET api/v2/document/status":
                        if ((d = Dohvati(c, k, id)) != null) Odgovori(c, 200, d);
                        return;
                    case "POST api/v2/document/changestatus":
                        if ((d = Dohvati(c, k, id)) != null) PromijeniStatus(c, d, t);
                        return;
                    case "POST api/v2/ereporting/fiscalize":
                        if ((d = Dohvati(c, k, id)) == null) return;
                        if (d.status == Odbijen) { Greska(c, 409, "Odbijeni dokument se ne fiskalizira", "id=" + d.id); return; }
                        Fiskaliziraj(d, "Fiskalizacija");
                        Spremi(d);
                        Odgovori(c, 200, new { });
                        return;
                    case "POST api/v2/ereporting/rejected":
                        Odbij(c, k, id, t);
                        return;
                    case "GET api/v2/account/f2settings":
                        Odgovori(c, 200, F2(k));
                        return;
                    case "PUT api/v2/account/updatef2settings":
                        var f2 = new F2Postavke
                        {
                            AutomaticFiscalizeIncomingInvoices = Bool(t, "AutomaticFiscalizeIncomingInvoices"),
                            AutomaticFiscalizeOutgoingInvoices = Bool(t, "AutomaticFiscalizeOutgoingInvoices")
                        };
                        File.WriteAllText(Path.Combine(folder, "f2-" + k + ".json"), JsonSerializer.Serialize(f2, json));
                        Odgovori(c, 200, f2);
                        return;
                    case "POST api/v2/ams/check":
                        Ams(c, t);
                        return;
                }
                if (c.Request.HttpMethod == "POST" && r.StartsWith("api/invoice/querydocument/"))
                    Upit(c, k, Uri.UnescapeDataString(put.Substring(26)), t);
                else if (c.Request.HttpMethod == "GET" && id == null && r.StartsWith("api/v2/document/") && r.Count(z => z == '/') == 3)
                    Popis(c, k, r.Substring(16));
                else
                    Greska(c, 404, "Nepoznata adresa", c.Request.HttpMethod + " " + put);
            }
        }

        // GET api/v2/document/{smjer}?issuedFrom=&issuedTo=  (smjer: Izlazno/outgoing, Ulazno/incoming, Any)
        void Popis(HttpListenerContext c, string k, string smjer)
        {
            bool izlazni = smjer.StartsWith("izlaz") || smjer.StartsWith("out") || smjer == "sent";
            bool ulazni = smjer.StartsWith("ulaz") || smjer.StartsWith("in") || smjer == "received";
            if (smjer == "any" || smjer == "all" || smjer == "sve") izlazni = ulazni = true;
            if (!izlazni && !ulazni) { Greska(c, 404, "Nepoznat smjer dokumenata", smjer); return; }
            DateTime od = Datum(c.Request.QueryString["issuedFrom"]) ?? DateTime.MinValue;
            DateTime @do = Datum(c.Request.QueryString["issuedTo"]) ?? DateTime.MaxValue;
            var popis = Svi()
                .Where(d => (izlazni && Vlastiti(k, d.supplierPartyVATId) || ulazni && Vlastiti(k, d.customerPartyVATId))
                            && d.issuedOn >= od && d.issuedOn <= @do)
                .OrderBy(d => d.id).ToList();
            Odgovori(c, 200, popis);
        }

        void PromijeniStatus(HttpListenerContext c, EDokument d, JsonElement t)
        {
            string s = Tekst(t, "status") ?? "";
            int status = int.TryParse(s, out int n) ? n : Array.IndexOf(statusi, statusi.FirstOrDefault(x => x.Equals(BezKvacica(s), StringComparison.OrdinalIgnoreCase)));
            // Only the buyer's answers can be set: approved, rejected, paid, partly paid.
            if (status < 5 || status > 8) { Greska(c, 400, "Status se ne može postaviti", "status=" + s); return; }
            double iznos = Broj(t, "partialPaymentAmount");
            if (status == ParcijalnoPlacen && (iznos <= 0 || iznos >= d.amount)) { Greska(c, 400, "Neispravan iznos djelomičnog plaćanja", "partialPaymentAmount=" + iznos); return; }
            DateTime kada = Datum(Tekst(t, "changedOn")) ?? Sad();
            Status(d, status, Tekst(t, "note"), iznos, kada);
            if (status == PlacenUPotpunosti || status == ParcijalnoPlacen)
                d.eReportingRequests.Add(new EReportingZapis
                {
                    type = Naplata, description = "Naplata", createdOn = Sad(), success = true, completedOn = Sad(), referenceId = Guid.NewGuid().ToString(),
                    paymentDate = kada.ToString("yyyy-MM-dd"), paidAmount = status == PlacenUPotpunosti ? d.amount : iznos, paymentType = 1
                });
            Spremi(d);
            Odgovori(c, 200, new { });
        }

        // POST api/v2/ereporting/rejected[/{id}]: without an id the document is found by its number (and supplier).
        void Odbij(HttpListenerContext c, string k, int? id, JsonElement t)
        {
            EDokument d;
            if (id != null) { if ((d = Dohvati(c, k, id)) == null) return; }
            else
            {
                string broj = Tekst(t, "documentId"), dobavljac = Oib(Tekst(t, "supplierPartyId"));
                d = Svi()
                    .FirstOrDefault(x => x.documentId == broj && (dobavljac == "" || x.supplierPartyVATId == dobavljac) && Vlastiti(k, x.customerPartyVATId));
                if (d == null) { Greska(c, 404, "Dokument nije pronađen", "documentId=" + broj); return; }
            }
            if (d.status == Odbijen) { Greska(c, 409, "Dokument je već odbijen", "id=" + d.id); return; }
            string razlog = Tekst(t, "rejectionReason");
            if (string.IsNullOrWhiteSpace(razlog)) { Greska(c, 400, "Nedostaje razlog odbijanja", "rejectionReason"); return; }
            string datum = Tekst(t, "rejectionDate") ?? Sad().ToString("yyyy-MM-dd");
            Status(d, Odbijen, razlog, 0, Sad());
            d.eReportingRequests.Add(new EReportingZapis
            {
                type = Odbijanje, description = "Odbijanje", createdOn = Sad(), success = true, completedOn = Sad(), referenceId = Guid.NewGuid().ToString(),
                rejectionDate = datum, rejectionType = (int)Broj(t, "rejectionType"), rejectionReason = razlog
            });
            Spremi(d);
            Odgovori(c, 200, new { });
        }

        // POST api/v2/ams/check {identifier, schema}: published are the OIBs that send or receive through this exchange
        // and those listed in ams.txt (one per line).
        void Ams(HttpListenerContext c, JsonElement t)
        {
            // Publication is decided only from ams.txt and the suppliers of documents kept here.
            // The real check looks the identifier up in the national AMS address register.
            string oznaka = Oib(Tekst(t, "identifier")), shema = Tekst(t, "schema") ?? "9934";
            if (oznaka == "") { Greska(c, 400, "Nedostaje identifier", ""); return; }
            string ams = Path.Combine(folder, "ams.txt");
            bool objavljen = File.Exists(ams) && File.ReadAllLines(ams).Any(l => Oib(l) == oznaka)
                || Svi().Any(d => d.supplierPartyVATId == oznaka);
            var u = c.Request.Url;
            Odgovori(c, 200, new
            {
                identifier = oznaka, schema = shema, publishedOnAms = objavljen,
                mpsEndpoint = objavljen ? u.Scheme + "://" + u.Authority + Prefix : null
            });
        }

        // POST api/invoice/querydocument/{id or document number} {CompanyVatId, Software}: the older status query.
        void Upit(HttpListenerContext c, string k, string oznaka, JsonElement t)
        {
            string oib = Oib(Tekst(t, "CompanyVatId"));
            var d = (int.TryParse(oznaka, out int id) ? Ucitaj(id) : null) ?? Svi().FirstOrDefault(x => x.documentId == oznaka);
            if (d == null || !Vlastiti(k, oib) || d.supplierPartyVATId != oib && d.customerPartyVATId != oib)
            { Greska(c, 404, "Dokument nije pronađen", "document=" + oznaka + ", CompanyVatId=" + oib); return; }
            // Status on the older scale: 10 preparing, 20 validating, 30 sent, 40 delivered (and the buyer's answers), 50 unsuccessful.
            Odgovori(c, 200, new
            {
                ID = d.id, DocumentId = d.documentId, Status = d.status <= 4 ? d.status * 10 : d.status == 9 ? 50 : 40, ProcessStatus = d.status,
                SenderName = d.supplierPartyName, SenderBusinessUnit = d.supplierPartyBusinessUnit, SenderVatId = d.supplierPartyVATId,
                RecipientName = d.customerPartyName, RecipientBusinessUnit = d.customerPartyBusinessUnit, RecipientVatId = d.customerPartyVATId,
                Updates = d.statusHistory
            });
        }

        /// <summary>Takes a document in: checks it, gives it the next id, keeps its XML and record.</summary>
        protected EDokument Zaprimi(string korisnik, string xml, string oibPosiljatelja, string poslovnaJedinica, out string greska)
        {
            var greske = Provjeri(xml, out EDokument d);
            greska = greske.FirstOrDefault();
            if (greska == null && d.supplierPartyVATId != Oib(oibPosiljatelja))
                greska = "OIB dobavljača " + d.supplierPartyVATId + " nije OIB pošiljatelja " + oibPosiljatelja;
            if (greska == null && Svi().Any(x =>
                x.documentId == d.documentId && x.supplierPartyVATId == d.supplierPartyVATId && x.issuedOn.Year == d.issuedOn.Year))
                greska = "Dokument " + d.documentId + " je već poslan";
            if (greska != null) return null;
            string brojac = Path.Combine(folder, "zadnji-id.txt");
            d.id = (File.Exists(brojac) ? int.Parse(File.ReadAllText(brojac)) : 1000) + 1;
            File.WriteAllText(brojac, d.id.ToString());
            d.insertedOn = Sad();
            d.supplierPartyBusinessUnit = poslovnaJedinica ?? "";
            // The document is marked received and then sent straight away, but it is delivered
            // nowhere. A buyer sees it only through this stub's own document lists when the buyer
            // is an account here. A real exchange delivers the document and moves its status on.
            Status(d, 1, "Zaprimljen", 0, Sad());
            Status(d, Poslan, null, 0, Sad());
            if (F2(korisnik).AutomaticFiscalizeOutgoingInvoices) Fiskaliziraj(d, "Automatska fiskalizacija izlaznog računa");
            // the buyer's side, when the buyer is an account here (its key is the OIB, or the sender's own for moj-eRačun)
            if (new[] { korisnik, d.customerPartyVATId }.Distinct().Any(kk => Vlastiti(kk, d.customerPartyVATId) && F2(kk).AutomaticFiscalizeIncomingInvoices))
                Fiskaliziraj(d, "Automatska fiskalizacija ulaznog računa");
            File.WriteAllText(Put(d.id, "xml"), xml);
            Spremi(d);
            return d;
        }

        /// <summary>The UBL checks of validate and send; fills the document record from the XML.</summary>
        protected static List<string> Provjeri(string xml, out EDokument d)
        {
            d = null;
            var g = new List<string>();
            XElement x;
            try { x = XDocument.Parse(xml ?? "").Root; }
            catch (Exception e) { g.Add("XML nije ispravan: " + e.Message); return g; }
            string vrsta = x.Name.LocalName;
            if (vrsta != "Invoice" && vrsta != "CreditNote") { g.Add("Dokument mora biti Invoice ili CreditNote, a ne " + vrsta); return g; }
            d = new EDokument { documentType = vrsta, documentId = E(x, "ID")?.Value, currency = E(x, "DocumentCurrencyCode")?.Value };
            if (string.IsNullOrWhiteSpace(d.documentId)) g.Add("Nedostaje broj dokumenta (cbc:ID)");
            if (!DateTime.TryParseExact(E(x, "IssueDate")?.Value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d.issuedOn))
                g.Add("Nedostaje ili je neispravan datum izdavanja (cbc:IssueDate)");
            if (!double.TryParse(E(x, "LegalMonetaryTotal", "PayableAmount")?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d.amount))
                g.Add("Nedostaje iznos za plaćanje (cac:LegalMonetaryTotal/cbc:PayableAmount)");
            if (string.IsNullOrWhiteSpace(d.currency)) g.Add("Nedostaje valuta (cbc:DocumentCurrencyCode)");
            (d.supplierPartyVATId, d.supplierPartyName, d.supplierPartyGLN) = Strana(x, "AccountingSupplierParty");
            (d.customerPartyVATId, d.customerPartyName, d.customerPartyGLN) = Strana(x, "AccountingCustomerParty");
            d.customerPartyBusinessUnit = "";
            if (!OibIspravan(d.supplierPartyVATId)) g.Add("OIB dobavljača nije ispravan: " + d.supplierPartyVATId);
            if (!OibIspravan(d.customerPartyVATId)) g.Add("OIB kupca nije ispravan: " + d.customerPartyVATId);
            return g;
        }

        static (string oib, string naziv, string gln) Strana(XElement x, string uloga)
        {
            var p = E(x, uloga, "Party");
            var oznake = new[] { E(p, "EndpointID"), E(p, "PartyLegalEntity", "CompanyID"), E(p, "PartyTaxScheme", "CompanyID"), E(p, "PartyIdentification", "ID") }
                .Where(e => e != null).ToList();
            string gln = oznake.FirstOrDefault(e => (string)e.Attribute("schemeID") == "0088")?.Value ?? "";
            string oib = oznake.Where(e => (string)e.Attribute("schemeID") != "0088").Select(e => Oib(e.Value)).FirstOrDefault(v => v != "") ?? "";
            string naziv = (E(p, "PartyLegalEntity", "RegistrationName") ?? E(p, "PartyName", "Name"))?.Value ?? "";
            return (oib, naziv, gln);
        }

        /// <summary>OIB: 11 digits with the ISO 7064 MOD 11,10 check digit.</summary>
        protected static bool OibIspravan(string oib)
        {
            if (oib == null || oib.Length != 11 || !oib.All(char.IsDigit)) return false;
            int a = 10;
            for (int i = 0; i < 10; i++) { a = (a + oib[i] - '0') % 10; if (a == 0) a = 10; a = a * 2 % 11; }
            return (11 - a) % 10 == oib[10] - '0';
        }

        protected static string Oib(string v)
        {
            v = (v ?? "").Trim();
            return v.Length > 2 && char.IsLetter(v[0]) && char.IsLetter(v[1]) ? v.Substring(2) : v;
        }

        static XElement E(XElement e, params string[] put)
        {
            foreach (var p in put) e = e?.Elements().FirstOrDefault(x => x.Name.LocalName == p);
            return e;
        }

        protected void Status(EDokument d, int status, string napomena, double iznos, DateTime kada)
        {
            d.status = status;
            d.modifiedOn = Sad();
            d.statusHistory.Add(new StatusZapis { createdOn = kada, status = status, statusText = statusi[status], partialPaymentAmount = iznos, note = napomena ?? "" });
        }

        /// <summary>
        /// Each fiscalisation is recorded at once as completed and successful, with a random
        /// reference id. No e-report reaches the Tax Administration, where a real exchange forwards
        /// it.
        /// </summary>
        void Fiskaliziraj(EDokument d, string opis)
        {
            d.eReportingRequests.Add(new EReportingZapis
            { type = Fiskalizacija, description = opis, createdOn = Sad(), success = true, completedOn = Sad(), referenceId = Guid.NewGuid().ToString() });
            d.modifiedOn = Sad();
        }

        protected F2Postavke F2(string korisnik)
        {
            string f = Path.Combine(folder, "f2-" + korisnik + ".json");
            return File.Exists(f) ? JsonSerializer.Deserialize<F2Postavke>(File.ReadAllText(f), json) : new F2Postavke();
        }

        string Put(int id, string nastavak) => Path.Combine(Dokumenti, id + "." + nastavak);

        protected IEnumerable<EDokument> Svi() =>
            Directory.GetFiles(Dokumenti, "*.json").Select(f => JsonSerializer.Deserialize<EDokument>(File.ReadAllText(f), json));

        protected EDokument Ucitaj(int id) =>
            File.Exists(Put(id, "json")) ? JsonSerializer.Deserialize<EDokument>(File.ReadAllText(Put(id, "json")), json) : null;

        protected void Spremi(EDokument d) => File.WriteAllText(Put(d.id, "json"), JsonSerializer.Serialize(d, json));

        /// <summary>The caller's document by id (as supplier or buyer), or null after answering 404.</summary>
        protected EDokument Dohvati(HttpListenerContext c, string k, int? id)
        {
            var d = id == null ? null : Ucitaj(id.Value);
            if (d != null && (Vlastiti(k, d.supplierPartyVATId) || Vlastiti(k, d.customerPartyVATId))) return d;
            Greska(c, 404, "Dokument nije pronađen", "id=" + id);
            return null;
        }

        /// <summary>A one-page PDF listing the document's data (the visualization).</summary>
        static byte[] Pdf(EDokument d)
        {
            // The visualization is a bare one-page text PDF of a few fields in Helvetica, with
            // accented letters replaced. It is not a rendering of the invoice itself.
            var redovi = new[] {
                d.documentType + " " + d.documentId, "Datum izdavanja: " + d.issuedOn.ToString("dd.MM.yyyy."),
                "Dobavljac: " + d.supplierPartyName + ", OIB " + d.supplierPartyVATId, "Kupac: " + d.customerPartyName + ", OIB " + d.customerPartyVATId,
                "Iznos: " + d.amount.ToString("N2", CultureInfo.GetCultureInfo("hr-HR")) + " " + d.currency, "Status: " + statusi[d.status] };
            var tekst = new StringBuilder("BT /F1 12 Tf 50 780 Td 16 TL\n");
            foreach (var r in redovi) tekst.Append('(').Append(BezKvacica(r).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
            tekst.Append("ET");
            var objekti = new[] {
                "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + tekst.Length + " >>\nstream\n" + tekst + "\nendstream" };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var pomaci = new List<int>();
            for (int i = 0; i < objekti.Length; i++) { pomaci.Add(pdf.Length); pdf.Append(i + 1).Append(" 0 obj\n").Append(objekti[i]).Append("\nendobj\n"); }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objekti.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int p in pomaci) pdf.Append(p.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objekti.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        protected static string BezKvacica(string s) =>
            new string((s ?? "").Select(z => "čćšžđČĆŠŽĐ".IndexOf(z) is int i && i >= 0 ? "ccszdCCSZD"[i] : z < 128 ? z : '?').ToArray());

        /// <summary>Now, to the second and without a zone, as the client's JavaScriptSerializer reads it.</summary>
        protected static DateTime Sad()
        {
            var n = DateTime.Now;
            return new DateTime(n.Year, n.Month, n.Day, n.Hour, n.Minute, n.Second);
        }

        protected static DateTime? Datum(string s) =>
            DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : null;

        protected static JsonElement Json(string tijelo)
        {
            try { return JsonDocument.Parse(tijelo).RootElement; } catch { return default; }
        }

        /// <summary>A member of the request body by name, any case; null when missing.</summary>
        protected static string Tekst(JsonElement t, string ime)
        {
            if (t.ValueKind != JsonValueKind.Object) return null;
            foreach (var p in t.EnumerateObject())
                if (string.Equals(p.Name, ime, StringComparison.OrdinalIgnoreCase))
                    return p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.ValueKind == JsonValueKind.Null ? null : p.Value.GetRawText();
            return null;
        }

        static double Broj(JsonElement t, string ime) =>
            double.TryParse(Tekst(t, ime), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0;

        static bool Bool(JsonElement t, string ime) => string.Equals(Tekst(t, ime), "true", StringComparison.OrdinalIgnoreCase);

        /// <summary>XML as sent, or base64 of it.</summary>
        protected static string Xml(string s)
        {
            s = (s ?? "").Trim();
            if (s.StartsWith("<") || s == "") return s;
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(s)).TrimStart('\uFEFF'); } catch { return s; }
        }

        protected static void Odgovori(HttpListenerContext c, int kod, object o)
        {
            byte[] b = JsonSerializer.SerializeToUtf8Bytes(o, o.GetType(), json);
            c.Response.StatusCode = kod;
            c.Response.ContentType = "application/json; charset=utf-8";
            c.Response.OutputStream.Write(b, 0, b.Length);
        }

        /// <summary>The error form the clients read: {Error, Details}.</summary>
        protected static void Greska(HttpListenerContext c, int kod, string greska, string detalji) =>
            Odgovori(c, kod, new { Error = greska, Details = detalji });
    }
}
