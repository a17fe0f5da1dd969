// Stand-in for the SyncCloud synchronisation service (ASMX-style SOAP 1.1, namespace http://tempuri.org/) that
// AlmeNix.AlmeNixSyncService.SynchronizationSoapClient calls. Any path under /synccloud/ takes a POSTed envelope;
// the operation is the Body's first element, answered as <Op>Response/<Op>Result in the request's namespace.
// Kept under its data folder: uploaded DataTables (<customerId>/<warehouseId>/<table>.xml, rows merged by their id
// column), registrations (prijave/<OIB>.json), mail (posta/). Served: messages from poruke/ (one file a message:
// <ID>[.<language>[.<appType>]].txt) and the blocked list from blokirani.txt (one id a line, answered joined by ';').
// Nothing here activates or unblocks: an activation code is kept and refused (-1), SQL is kept and refused (-1).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Servers
{
    public class SyncCloud : IService
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        string folder;
        readonly object zakljucano = new object();

        public string Prefix => "/synccloud/";

        public void Start(string dataFolder)
        {
            folder = dataFolder;
            Directory.CreateDirectory(Path.Combine(folder, "poruke"));
            if (!File.Exists(Path.Combine(folder, "blokirani.txt"))) File.WriteAllText(Path.Combine(folder, "blokirani.txt"), "");
        }

        public void Handle(HttpListenerContext c)
        {
            if (c.Request.HttpMethod != "POST") { c.Response.StatusCode = 405; return; }
            XElement op;
            try { op = XDocument.Load(c.Request.InputStream).Root.Element(XName.Get("Body", Soap)).Elements().First(); }
            catch (Exception e) { Greska(c, "soap:Client", "Neispravan SOAP zahtjev: " + e.Message); return; }
            var p = op.Elements().ToDictionary(e => e.Name.LocalName, e => e);
            string T(string ime) => p.TryGetValue(ime, out var e) && (string)e.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) != "true" ? e.Value : null;
            string ime = op.Name.LocalName;
            lock (zakljucano)
            {
                try
                {
                    if (ime.StartsWith("Upisi"))
                        Odgovor(c, op, Upisi(ime, T("customerId"), T("warehouseId") ?? T("wareHouseId"), T("tableName"), T("tableIdFieldName"), p).ToString());
                    else if (ime == "CheckIfTableExists")
                        Odgovor(c, op, Directory.GetFiles(folder, T("tableName") + ".xml", SearchOption.AllDirectories).Length > 0 ? "1" : "0");
                    else if (ime == "ExecuteNonQuerySQL")
                    {
                        File.AppendAllText(Path.Combine(folder, "sql.log"), DateTime.Now.ToString("s") + " " + T("SQL") + Environment.NewLine);
                        Odgovor(c, op, "-1");
                    }
                    else if (ime == "SendMail")
                    {
                        Directory.CreateDirectory(Path.Combine(folder, "posta"));
                        File.WriteAllText(Path.Combine(folder, "posta", DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".txt"), T("message") ?? "");
                        Odgovor(c, op, "OK");
                    }
                    else if (ime.StartsWith("PrijavaRadnje"))
                    {
                        if (string.IsNullOrWhiteSpace(T("OIB"))) { Greska(c, "soap:Client", "Nedostaje OIB"); return; }
                        Directory.CreateDirectory(Path.Combine(folder, "prijave"));
                        var prijava = p.Keys.ToDictionary(k => k, T);
                        prijava["vrijemePrijave"] = DateTime.Now.ToString("s");
                        File.WriteAllText(Path.Combine(folder, "prijave", T("OIB") + ".json"), JsonSerializer.Serialize(prijava));
                        Odgovor(c, op, string.IsNullOrWhiteSpace(T("actCode")) ? "1" : "-1");
                    }
                    else if (ime == "GetMessages" || ime == "GetMessagesByLanguageAndType")
                        Odgovor(c, op, null, Poruke(T("language"), T("appType")));
                    else if (ime == "BlockedList")
                    {
                        if (string.IsNullOrWhiteSpace(T("token"))) { Greska(c, "soap:Client", "Nedostaje token"); return; }
                        var blokirani = File.ReadAllLines(Path.Combine(folder, "blokirani.txt")).Select(l => l.Trim()).Where(l => l != "");
                        Odgovor(c, op, string.Join(";", blokirani));
                    }
                    else Greska(c, "soap:Client", "Nepoznata operacija " + ime);
                }
                catch (Exception e) { Greska(c, "soap:Server", e.Message); }
            }
        }

        /// <summary>Keeps each DataTable parameter, merging its rows by id into what the customer uploaded before.</summary>
        int Upisi(string operacija, string kupac, string skladiste, string tablica, string idPolje, Dictionary<string, XElement> p)
        {
            if (!long.TryParse(kupac, out _)) throw new ArgumentException("customerId nije broj: " + kupac);
            string mapa = Path.Combine(folder, kupac, skladiste ?? "0");
            Directory.CreateDirectory(mapa);
            foreach (var (ime, e) in p)
            {
                var schema = e.Elements().FirstOrDefault(x => x.Name.LocalName == "schema");
                if (schema == null) continue;
                var ds = new DataSet();
                ds.ReadXmlSchema(schema.CreateReader());
                var diffgram = e.Elements().FirstOrDefault(x => x.Name.LocalName == "diffgram");
                if (diffgram != null) ds.ReadXml(diffgram.CreateReader(), XmlReadMode.DiffGram);
                var nova = ds.Tables[0];
                string datoteka = Path.Combine(mapa, (tablica ?? operacija + "." + ime) + ".xml");
                var stara = nova.Clone();
                if (File.Exists(datoteka)) { stara = new DataTable(); stara.ReadXml(datoteka); }
                string kljuc = idPolje ?? (nova.Columns.Contains("ID") ? "ID" : nova.Columns[0].ColumnName);
                try { if (stara.Columns.Contains(kljuc)) stara.PrimaryKey = new[] { stara.Columns[kljuc] }; } catch (ArgumentException) { }
                nova.TableName = stara.TableName;
                stara.Merge(nova, false, MissingSchemaAction.Add);
                stara.AcceptChanges();
                stara.WriteXml(datoteka, XmlWriteMode.WriteSchema);
            }
            return 1;
        }

        DataTable Poruke(string jezik, string tip)
        {
            var t = new DataTable("MESSAGES");
            t.Columns.Add("ID"); t.Columns.Add("MESSAGE"); t.Columns.Add("DATE", typeof(DateTime)); t.Columns.Add("ACTIVE", typeof(bool)); t.Columns.Add("VAT_ID");
            foreach (var f in Directory.GetFiles(Path.Combine(folder, "poruke"), "*.txt").OrderBy(f => f))
            {
                var dijelovi = Path.GetFileNameWithoutExtension(f).Split('.');
                if (jezik != null && dijelovi.Length > 1 && !dijelovi[1].Equals(jezik, StringComparison.OrdinalIgnoreCase)) continue;
                if (tip != null && dijelovi.Length > 2 && !dijelovi[2].Equals(tip, StringComparison.OrdinalIgnoreCase)) continue;
                t.Rows.Add(dijelovi[0], File.ReadAllText(f), File.GetLastWriteTime(f), true, "");
            }
            return t;
        }

        void Odgovor(HttpListenerContext c, XElement op, string rezultat, DataTable tablica = null)
        {
            c.Response.ContentType = "text/xml; charset=utf-8";
            using var w = XmlWriter.Create(c.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            w.WriteStartElement("soap", "Envelope", Soap);
            w.WriteStartElement("soap", "Body", Soap);
            w.WriteStartElement(op.Name.LocalName + "Response", op.Name.NamespaceName);
            w.WriteStartElement(op.Name.LocalName + "Result", op.Name.NamespaceName);
            if (tablica != null) ((IXmlSerializable)tablica).WriteXml(w);
            else w.WriteString(rezultat);
            w.WriteEndDocument();
        }

        static void Greska(HttpListenerContext c, string kod, string poruka)
        {
            c.Response.StatusCode = 500;
            c.Response.ContentType = "text/xml; charset=utf-8";
            var x = new XElement(XName.Get("Envelope", Soap), new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(XName.Get("Body", Soap), new XElement(XName.Get("Fault", Soap),
                    new XElement("faultcode", kod), new XElement("faultstring", poruka))));
            byte[] b = Encoding.UTF8.GetBytes(x.ToString(SaveOptions.DisableFormatting));
            c.Response.OutputStream.Write(b, 0, b.Length);
        }
    }
}
