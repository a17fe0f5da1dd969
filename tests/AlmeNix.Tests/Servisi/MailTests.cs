/*
 * Mail settings are read from a fresh database. The first test sends with MailSenderErrors and
 * then looks for the message in the SMTP sink's HTTP listing by its unique recipient. The second
 * test points the port at 1 and expects −1 with an SmtpException.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// MailSenderErrors s postavkama EMAIL_* svježe baze (127.0.0.1:2525, SMTP sink u stubs/Servers, koji poruke
    /// čuva kao .eml i popisuje ih na http://127.0.0.1:8090/smtp/).
    /// </summary>
    [Collection("Baza")]
    public class MailTests
    {
        public MailTests()
        {
            Konstante.connString = TestBaza.Nova("AlmeNixTestMail", true);
            new PostavkeIPodaciMan().procitajSvePodatke();
        }

        [Fact]
        public void PorukaStizeDoPosluzitelja()
        {
            // The random recipient tells this message apart from others the sink already holds.
            string primatelj = "servis-" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@demo.example";
            var mail = new MailSenderErrors(primatelj) { Title = "Istek licence", Text = "Poštovani, licenca ističe." };
            Assert.Equal(1, mail.Send(out Exception greska));
            Assert.Null(greska);

            using (var http = new WebClient())
            {
                string popis = http.DownloadString("http://127.0.0.1:8090/smtp/");
                // The quoted .eml names are pulled from the listing, reversed, and the first 50
                // are fetched until one carries this recipient's X-Envelope-To header.
                var datoteke = Regex.Matches(popis, "\"([^\"]+\\.eml)\"").Cast<Match>().Select(m => m.Groups[1].Value).Reverse().Take(50);
                string poruka = datoteke.Select(d => http.DownloadString("http://127.0.0.1:8090/smtp/" + d))
                    .FirstOrDefault(p => p.Contains("X-Envelope-To: " + primatelj));
                Assert.NotNull(poruka);
                // The envelope sender must be EMAIL_USERNAME.
                Assert.Contains("Return-Path: <" + PodaciOTvrtci.EMAIL_USERNAME + ">", poruka);
            }
        }

        [Fact]
        public void BezPosluziteljaVracaGresku()
        {
            PodaciOTvrtci.EMAIL_PORT = 1; // na tom vratu nitko ne sluša
            var mail = new MailSenderErrors("") { Text = "x" };
            // Send returns −1 and passes the failure out through the out parameter instead of
            // throwing.
            Assert.Equal(-1, mail.Send(out Exception greska));
            Assert.IsType<SmtpException>(greska);
        }
    }
}
