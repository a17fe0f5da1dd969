// Stand-in for moj-eRačun (moj-eracun.hr), the e-invoice exchange that AlmeNix.eRacunMer.eRacunMer talks to.
// Its own routes: POST apis/v2/send, GET apis/v2/Ping/; the /api/v2 document routes and POST
// api/invoice/querydocument/{id} come from EracunPosrednik. A user name is bound to its password and OIB (PlaceOfIssueId) at its first send
// (korisnici.json); the /api/v2 calls carry no credentials, so they see the documents of every OIB bound here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;

namespace Servers
{
    public class MojeRacun : EracunPosrednik
    {
        public override string Prefix => "/mer/";
        Dictionary<string, string[]> korisnici; // user name -> [password, OIB]
        string Korisnici => Path.Combine(folder, "korisnici.json");

        public override void Start(string dataFolder)
        {
            base.Start(dataFolder);
            korisnici = File.Exists(Korisnici)
                ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(Korisnici))
                : new Dictionary<string, string[]>();
        }

        protected override string Korisnik(HttpListenerContext c) => "mer";

        protected override bool Vlastiti(string korisnik, string oib) => korisnici.Values.Any(k => k[1] == oib);

        protected override bool Posebno(HttpListenerContext c, string put, string tijelo)
        {
            string r = c.Request.HttpMethod + " " + put.ToLowerInvariant();
            if (r == "GET apis/v2/ping")
            {
                int broj = Svi().Count();
                Odgovori(c, 200, new { status = "ok", message = "moj-eRačun radi; dokumenata: " + broj });
                return true;
            }
            if (r == "POST apis/v2/send") { Posalji(c, Json(tijelo)); return true; }
            return false;
        }

        void Posalji(HttpListenerContext c, JsonElement t)
        {
            string ime = Tekst(t, "UserName"), lozinka = Tekst(t, "Password"), oib = Oib(Tekst(t, "PlaceOfIssueId"));
            if (string.IsNullOrEmpty(ime) || string.IsNullOrEmpty(lozinka) || korisnici.TryGetValue(ime, out var k) && k[0] != lozinka)
            { Odbijeno(c, "Username", "Neispravno korisničko ime ili lozinka"); return; }
            if (string.IsNullOrWhiteSpace(Tekst(t, "ErponSoftwareGuid")))
            { Odbijeno(c, "SoftwareId", "Nedostaje oznaka softvera (ErponSoftwareGuid)"); return; }
            if (!OibIspravan(oib)) { Odbijeno(c, "PlaceOfIssueId", "OIB pošiljatelja nije ispravan: " + oib); return; }
            if (k != null && k[1] != oib) { Odbijeno(c, "PlaceOfIssueId", "Korisnik " + ime + " ne šalje za OIB " + oib); return; }
            if (k == null)
            {
                korisnici[ime] = new[] { lozinka, oib };
                File.WriteAllText(Korisnici, JsonSerializer.Serialize(korisnici));
            }
            var d = Zaprimi("mer", Xml(Tekst(t, "xmlInvoiceOrCreditNote")), oib, Tekst(t, "PlaceOfIssueOtherId"), out string greska);
            if (d == null) { Odbijeno(c, "xmlInvoiceOrCreditNote", greska); return; }
            Odgovori(c, 200, new
            {
                ElectronicId = d.id, DocumentNr = d.documentId, DocumentTypeId = d.documentType == "Invoice" ? 1 : 2, DocumentTypeName = d.documentType,
                StatusId = 30, StatusName = "Sent", SenderBusinessNumber = d.supplierPartyVATId,
                SenderBusinessUnit = d.supplierPartyBusinessUnit, SenderBusinessName = d.supplierPartyName, Sent = d.insertedOn, Delivered = (DateTime?)null
            });
        }

        /// <summary>A refused send: ElectronicId 0, no DocumentNr, and the field's Value/Messages (ending in a trace id),
        /// the form the client picks Error and Details out of.</summary>
        static void Odbijeno(HttpListenerContext c, string polje, string poruka)
        {
            var o = new Dictionary<string, object>
            {
                ["ElectronicId"] = 0, ["DocumentNr"] = null,
                [polje] = new { Value = "Zahtjev odbijen", Messages = new[] { poruka + " Trace: " + Guid.NewGuid() } }
            };
            Odgovori(c, 200, o);
        }
    }
}
