// Stand-in for FURS (Finančna uprava RS), the Slovenian tax authority's fiscal verification service for invoices
// (/v1/cash_registers/invoices, /invoices/register, /echo): JSON requests sent as JWS tokens (RS256) signed with the
// taxpayer's certificate. It checks each token's signature with the certificate in its header (x5c), its validity
// dates and the header's serial; registers business premises; gives each invoice an EOR (a UUID) once and keeps it,
// refusing invoices of premises not registered or closed; answers echo. Answers are JWS tokens signed with a key
// made at start. Kept under the data folder: premises/<tax number>_<premise>.json, invoices/<invoice key>.json.
// The error codes are this stand-in's own: S001 not a JWS with JSON, S003 signature or certificate not valid,
// S004 data missing, S005 premise not registered or closed.
using System;
using System.Buffers.Text;
using System.IO;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;

namespace Servers
{
    public class Furs : IService
    {
        public string Prefix => "/furs/";

        private string prostori, racuni;
        private RSA kljuc;
        private X509Certificate2 certifikat;
        private readonly object zakljucaj = new object();

        private class FursGreska : Exception
        {
            public readonly string Kod;
            public FursGreska(string kod, string poruka) : base(poruka) { Kod = kod; }
        }

        public void Start(string dataFolder)
        {
            prostori = Path.Combine(dataFolder, "premises");
            racuni = Path.Combine(dataFolder, "invoices");
            Directory.CreateDirectory(prostori);
            Directory.CreateDirectory(racuni);
            kljuc = RSA.Create(2048);
            certifikat = new CertificateRequest("CN=FURS stand-in", kljuc, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
        }

        public void Handle(HttpListenerContext ctx)
        {
            string put = ctx.Request.Url.AbsolutePath.Substring(Prefix.Length).TrimEnd('/');
            if (ctx.Request.HttpMethod != "POST") { ctx.Response.StatusCode = 405; return; }
            string tijelo;
            using (var citac = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) tijelo = citac.ReadToEnd();
            switch (put)
            {
                case "v1/cash_registers/echo":
                    string echo;
                    try { echo = JsonNode.Parse(tijelo)?["EchoRequest"]?.ToString(); }
                    catch (Exception) { echo = null; }
                    if (echo == null) { ctx.Response.StatusCode = 400; return; }
                    Pisi(ctx, new JsonObject { ["EchoResponse"] = echo }.ToJsonString());
                    return;
                case "v1/cash_registers/invoices":
                    Odgovori(ctx, "InvoiceResponse", tijelo, Racun);
                    return;
                case "v1/cash_registers/invoices/register":
                    Odgovori(ctx, "BusinessPremiseResponse", tijelo, PoslovniProstor);
                    return;
                default:
                    ctx.Response.StatusCode = 404;
                    return;
            }
        }

        private void Odgovori(HttpListenerContext ctx, string ime, string tijelo, Func<JsonNode, JsonObject> obrada)
        {
            JsonObject odgovor;
            try
            {
                odgovor = obrada(Provjeri(tijelo));
            }
            catch (FursGreska g)
            {
                odgovor = new JsonObject { ["Error"] = new JsonObject { ["ErrorCode"] = g.Kod, ["ErrorMessage"] = g.Message } };
            }
            odgovor.Insert(0, "Header", new JsonObject { ["MessageID"] = Guid.NewGuid().ToString(), ["DateTime"] = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss") });
            Pisi(ctx, new JsonObject { ["token"] = Potpisi(new JsonObject { [ime] = odgovor }.ToJsonString()) }.ToJsonString());
        }

        /// <summary>The request's payload, once its token's signature checks out with the certificate it carries.</summary>
        private static JsonNode Provjeri(string tijelo)
        {
            string[] d;
            JsonNode header, payload;
            try
            {
                d = JsonNode.Parse(tijelo)["token"].ToString().Split('.');
                if (d.Length != 3) throw new FormatException();
                header = JsonNode.Parse(Base64Url.DecodeFromChars(d[0]));
                payload = JsonNode.Parse(Base64Url.DecodeFromChars(d[1]));
                if (header == null || payload == null) throw new FormatException();
            }
            catch (Exception)
            {
                throw new FursGreska("S001", "Sporočilo ni JWS z vsebino JSON.");
            }
            try
            {
                if (header["alg"]?.ToString() != "RS256") throw new FursGreska("S003", "Podpis ni RS256.");
                using X509Certificate2 cert = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(header["x5c"][0].ToString()));
                if (DateTime.Now < cert.NotBefore || DateTime.Now > cert.NotAfter) throw new FursGreska("S003", "Potrdilo ni veljavno.");
                var serial = new BigInteger(cert.SerialNumberBytes.Span, isUnsigned: true, isBigEndian: true);
                if (BigInteger.Parse(header["serial"].ToJsonString()) != serial) throw new FursGreska("S003", "Serijska številka v glavi ni številka potrdila.");
                using RSA rsa = cert.GetRSAPublicKey();
                if (rsa == null || !rsa.VerifyData(Encoding.ASCII.GetBytes(d[0] + "." + d[1]), Base64Url.DecodeFromChars(d[2]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                    throw new FursGreska("S003", "Podpis sporočila ni veljaven.");
            }
            catch (FursGreska) { throw; }
            catch (Exception)
            {
                throw new FursGreska("S003", "Potrdila v glavi ni mogoče prebrati.");
            }
            return payload;
        }

        private JsonObject PoslovniProstor(JsonNode zahtjev)
        {
            JsonNode bp = zahtjev["BusinessPremiseRequest"]?["BusinessPremise"];
            string porezni = bp?["TaxNumber"]?.ToString(), prostor = bp?["BusinessPremiseID"]?.ToString();
            if (string.IsNullOrEmpty(porezni) || string.IsNullOrEmpty(prostor) || bp["BPIdentifier"] == null)
                throw new FursGreska("S004", "Manjka davčna številka, oznaka ali opis poslovnega prostora.");
            lock (zakljucaj) File.WriteAllText(Datoteka(prostori, porezni, prostor), bp.ToJsonString());
            return new JsonObject();
        }

        private JsonObject Racun(JsonNode zahtjev)
        {
            JsonNode racun = zahtjev["InvoiceRequest"]?["Invoice"], vkr = zahtjev["InvoiceRequest"]?["SalesBookInvoice"];
            string[] kljuc;
            string prostor;
            if (racun != null)
            {
                JsonNode id = racun["InvoiceIdentifier"];
                prostor = id?["BusinessPremiseID"]?.ToString();
                kljuc = new[] { racun["TaxNumber"]?.ToString(), prostor, id?["ElectronicDeviceID"]?.ToString(), id?["InvoiceNumber"]?.ToString() };
            }
            else if (vkr != null)
            {
                JsonNode id = vkr["SalesBookIdentifier"];
                prostor = vkr["BusinessPremiseID"]?.ToString();
                kljuc = new[] { vkr["TaxNumber"]?.ToString(), prostor, "VKR", id?["SerialNumber"]?.ToString(), id?["SetNumber"]?.ToString(), id?["InvoiceNumber"]?.ToString() };
            }
            else throw new FursGreska("S001", "Sporočilo nima računa.");
            // Only the identifying fields and the presence of InvoiceAmount are checked here.
            // Amounts, dates and ProtectedID are taken as they come, whereas FURS validates the
            // whole invoice message against its schema.
            if (kljuc.Any(string.IsNullOrEmpty) || (racun ?? vkr)["InvoiceAmount"] == null)
                throw new FursGreska("S004", "Manjka davčna številka, oznaka ali znesek računa.");

            lock (zakljucaj)
            {
                string bpDatoteka = Datoteka(prostori, kljuc[0], prostor);
                if (!File.Exists(bpDatoteka) || JsonNode.Parse(File.ReadAllText(bpDatoteka))["ClosingTag"]?.ToString() == "Z")
                    throw new FursGreska("S005", "Poslovni prostor " + prostor + " ni prijavljen ali je zaprt.");
                string datoteka = Datoteka(racuni, kljuc);
                if (File.Exists(datoteka))
                    return new JsonObject { ["UniqueInvoiceID"] = JsonNode.Parse(File.ReadAllText(datoteka))["UniqueInvoiceID"].ToString() };
                string eor = Guid.NewGuid().ToString();
                File.WriteAllText(datoteka, new JsonObject
                {
                    ["UniqueInvoiceID"] = eor,
                    ["Received"] = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss"),
                    [racun != null ? "Invoice" : "SalesBookInvoice"] = (racun ?? vkr).DeepClone()
                }.ToJsonString());
                return new JsonObject { ["UniqueInvoiceID"] = eor };
            }
        }

        private static string Datoteka(string mapa, params string[] dijelovi)
        {
            string ime = string.Join("_", dijelovi.Select(s => new string(s.Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : '.').ToArray())));
            return Path.Combine(mapa, ime + ".json");
        }

        private string Potpisi(string payload)
        {
            var header = new JsonObject
            {
                ["alg"] = "RS256",
                ["subject_name"] = certifikat.Subject,
                ["issuer_name"] = certifikat.Issuer,
                ["serial"] = JsonNode.Parse(new BigInteger(certifikat.SerialNumberBytes.Span, true, true).ToString()),
                ["x5c"] = new JsonArray(Convert.ToBase64String(certifikat.RawData))
            };
            string ulaz = Base64Url.EncodeToString(Encoding.UTF8.GetBytes(header.ToJsonString())) + "." + Base64Url.EncodeToString(Encoding.UTF8.GetBytes(payload));
            return ulaz + "." + Base64Url.EncodeToString(kljuc.SignData(Encoding.ASCII.GetBytes(ulaz), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        private static void Pisi(HttpListenerContext ctx, string json)
        {
            byte[] b = Encoding.UTF8.GetBytes(json);
            ctx.Response.ContentType = "application/json; charset=UTF-8";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
        }
    }
}
