// Stand-in for ePoslovanje (eposlovanje.hr), the e-invoice exchange behind AlmeNix.eRacunEposlovanjeHr.eRacunEposlovanjeHr.
// Its own routes: POST api/v2/account/register (gives the API key), GET api/v2/ping, POST api/v2/document/send; the
// /api/v2 document routes come from EracunPosrednik. Every call but register and ping carries the key in the
// Authorization header; an account (racuni.json, by OIB) sees the documents it sent or received, and is published on AMS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text.Json;

namespace Servers
{
    public class Eposlovanje : EracunPosrednik
    {
        public override string Prefix => "/eposlovanje/";
        Dictionary<string, Dictionary<string, string>> racuni; // OIB -> apiKey, CompanyName, Email, Username, Password, Software
        string Racuni => Path.Combine(folder, "racuni.json");

        public override void Start(string dataFolder)
        {
            base.Start(dataFolder);
            racuni = File.Exists(Racuni)
                ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(Racuni))
                : new Dictionary<string, Dictionary<string, string>>();
        }

        protected override string Korisnik(HttpListenerContext c)
        {
            string kljuc = c.Request.Headers["Authorization"] ?? "";
            if (kljuc.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) kljuc = kljuc.Substring(7);
            string oib = racuni.FirstOrDefault(r => kljuc != "" && r.Value["apiKey"] == kljuc.Trim()).Key;
            if (oib == null) Greska(c, 401, "Neispravan API ključ", "Authorization");
            return oib;
        }

        protected override bool Vlastiti(string korisnik, string oib) => korisnik == oib;

        protected override bool Posebno(HttpListenerContext c, string put, string tijelo)
        {
            string r = c.Request.HttpMethod + " " + put.ToLowerInvariant();
            if (r == "GET api/v2/ping")
                Odgovori(c, 200, new { status = "ok", message = "ePoslovanje radi; registriranih tvrtki: " + racuni.Count });
            else if (r == "POST api/v2/account/register")
                Registriraj(c, Json(tijelo));
            else if (r == "POST api/v2/document/send")
            {
                string oib = Korisnik(c);
                if (oib != null) Posalji(c, oib, Json(tijelo));
            }
            else return false;
            return true;
        }

        // POST api/v2/account/register {CompanyVatId, CompanyName, Email, Username, Password, Software} -> {apiKey}.
        // Registering again gives a new key; the old one stops working.
        void Registriraj(HttpListenerContext c, JsonElement t)
        {
            string oib = Oib(Tekst(t, "CompanyVatId"));
            if (!OibIspravan(oib)) { Greska(c, 400, "OIB tvrtke nije ispravan", "CompanyVatId=" + oib); return; }
            if (string.IsNullOrWhiteSpace(Tekst(t, "Software"))) { Greska(c, 400, "Nedostaje oznaka softvera", "Software"); return; }
            var r = new Dictionary<string, string> { ["apiKey"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant() };
            foreach (var ime in new[] { "CompanyName", "Email", "Username", "Password", "Software" }) r[ime] = Tekst(t, ime) ?? "";
            racuni[oib] = r;
            File.WriteAllText(Racuni, JsonSerializer.Serialize(racuni));
            File.AppendAllText(Path.Combine(folder, "ams.txt"), oib + Environment.NewLine); // a registered company receives here
            Odgovori(c, 200, new { apiKey = r["apiKey"] });
        }

        // POST api/v2/document/send {CompanyVatId, BusinessUnit, Software, XmlFile} -> {id, message, insertedOn}
        void Posalji(HttpListenerContext c, string oib, JsonElement t)
        {
            if (Oib(Tekst(t, "CompanyVatId")) != oib) { Greska(c, 403, "CompanyVatId nije OIB računa", "CompanyVatId=" + Tekst(t, "CompanyVatId")); return; }
            var d = Zaprimi(oib, Xml(Tekst(t, "XmlFile")), oib, Tekst(t, "BusinessUnit"), out string greska);
            if (d == null) { Greska(c, 400, "Dokument nije prihvaćen", greska); return; }
            Odgovori(c, 200, new { id = d.id, message = "Dokument " + d.documentId + " je zaprimljen i poslan", insertedOn = d.insertedOn.ToString("yyyy-MM-ddTHH:mm:ss") });
        }
    }
}
