// Stand-in for the mail server (EMAIL_SMTP_SERVER) that MailSenderErrors sends through: a plain SMTP sink on
// 127.0.0.1:2525 (STUB_SMTP_PORT). EHLO/HELO, AUTH PLAIN/LOGIN (accepted), MAIL, RCPT, DATA, RSET, NOOP, QUIT;
// no STARTTLS. Each message is kept as <time>-<n>.eml under its data folder, headed by Return-Path and X-Envelope-To.
// Over HTTP: GET /smtp/ lists the kept files (JSON array), GET /smtp/<file> gives one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Servers
{
    public class Smtp : IService
    {
        string folder;
        int brojac;

        public string Prefix => "/smtp/";

        public void Start(string dataFolder)
        {
            folder = dataFolder;
            int port = int.Parse(Environment.GetEnvironmentVariable("STUB_SMTP_PORT") ?? "2525");
            var slusac = new TcpListener(IPAddress.Loopback, port);
            try { slusac.Start(); }
            catch (SocketException e) { Console.Error.WriteLine($"smtp: port {port}: {e.Message}"); return; }
            Task.Run(async () =>
            {
                while (true)
                {
                    var klijent = await slusac.AcceptTcpClientAsync();
                    _ = Task.Run(() =>
                    {
                        try { using (klijent) Razgovor(klijent.GetStream()); }
                        catch (Exception e) { Console.Error.WriteLine("smtp: " + e.Message); }
                    });
                }
            });
        }

        void Razgovor(Stream s)
        {
            // Latin-1 keeps every byte as it came, so the kept file is the message as sent.
            var citac = new StreamReader(s, Encoding.Latin1);
            var pisac = new StreamWriter(s, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
            pisac.WriteLine("220 127.0.0.1 AlmeNix SMTP sink");
            string od = null;
            var za = new List<string>();
            string red;
            while ((red = citac.ReadLine()) != null)
            {
                string naredba = red.Split(' ')[0].ToUpperInvariant();
                string ostatak = red.Length > naredba.Length ? red.Substring(naredba.Length).Trim() : "";
                switch (naredba)
                {
                    case "EHLO":
                        // SIZE is advertised, but DATA never checks the message length. A longer
                        // message is therefore kept here, where a server that enforces SIZE would
                        // refuse it.
                        pisac.WriteLine("250-127.0.0.1\r\n250-AUTH PLAIN LOGIN\r\n250-8BITMIME\r\n250 SIZE 52428800");
                        break;
                    case "HELO":
                        pisac.WriteLine("250 127.0.0.1");
                        break;
                    case "AUTH":
                        string[] a = ostatak.Split(' ');
                        if (a[0].Equals("PLAIN", StringComparison.OrdinalIgnoreCase) && a.Length == 1) { pisac.WriteLine("334 "); citac.ReadLine(); }
                        else if (a[0].Equals("LOGIN", StringComparison.OrdinalIgnoreCase))
                        {
                            if (a.Length == 1) { pisac.WriteLine("334 VXNlcm5hbWU6"); citac.ReadLine(); }
                            pisac.WriteLine("334 UGFzc3dvcmQ6");
                            citac.ReadLine();
                        }
                        else if (!a[0].Equals("PLAIN", StringComparison.OrdinalIgnoreCase)) { pisac.WriteLine("504 5.5.4 Unrecognized authentication type"); break; }
                        pisac.WriteLine("235 2.7.0 Authentication successful");
                        break;
                    case "MAIL":
                        od = Adresa(ostatak);
                        za.Clear();
                        pisac.WriteLine("250 2.1.0 OK");
                        break;
                    case "RCPT":
                        if (od == null) { pisac.WriteLine("503 5.5.1 MAIL first"); break; }
                        za.Add(Adresa(ostatak));
                        pisac.WriteLine("250 2.1.5 OK");
                        break;
                    case "DATA":
                        if (za.Count == 0) { pisac.WriteLine("503 5.5.1 RCPT first"); break; }
                        pisac.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        var poruka = new StringBuilder("Return-Path: <" + od + ">\r\nX-Envelope-To: " + string.Join(", ", za) + "\r\n");
                        while ((red = citac.ReadLine()) != null && red != ".")
                            poruka.Append(red.StartsWith(".") ? red.Substring(1) : red).Append("\r\n");
                        string ime = DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Interlocked.Increment(ref brojac) + ".eml";
                        File.WriteAllText(Path.Combine(folder, ime), poruka.ToString(), Encoding.Latin1);
                        pisac.WriteLine("250 2.0.0 OK kept as " + ime);
                        od = null;
                        za.Clear();
                        break;
                    case "RSET":
                        od = null;
                        za.Clear();
                        pisac.WriteLine("250 2.0.0 OK");
                        break;
                    case "NOOP":
                        pisac.WriteLine("250 2.0.0 OK");
                        break;
                    case "QUIT":
                        pisac.WriteLine("221 2.0.0 Bye");
                        return;
                    default:
                        pisac.WriteLine("502 5.5.2 Command not implemented");
                        break;
                }
            }
        }

        static string Adresa(string s)
        {
            int i = s.IndexOf('<'), j = s.IndexOf('>');
            return i >= 0 && j > i ? s.Substring(i + 1, j - i - 1) : s.Substring(s.IndexOf(':') + 1).Trim();
        }

        public void Handle(HttpListenerContext c)
        {
            string ime = Path.GetFileName(c.Request.Url.AbsolutePath.Substring(Prefix.Length));
            byte[] b;
            if (ime == "")
            {
                var popis = Directory.GetFiles(folder, "*.eml").Select(Path.GetFileName).OrderBy(f => f);
                b = JsonSerializer.SerializeToUtf8Bytes(popis);
                c.Response.ContentType = "application/json";
            }
            else if (File.Exists(Path.Combine(folder, ime)))
            {
                b = File.ReadAllBytes(Path.Combine(folder, ime));
                c.Response.ContentType = "message/rfc822";
            }
            else { c.Response.StatusCode = 404; return; }
            c.Response.OutputStream.Write(b, 0, b.Length);
        }
    }
}
