/*
 * A message is printed through IspisUgostiteljstvo with the custom POS class setting switched on,
 * and the bytes appended to the POS printer's file are searched. Ispisi rereads the settings,
 * records the file length and returns only the bytes written after it. Indeks finds a byte
 * sequence in them, so each test checks the message text in the expected encoding and, in the
 * first test, the Rez sequence after the text.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Poruka na POS pisaču kroz IspisUgostiteljstvo s POS_COMMAND_USE_CUSTOM_CLASS (Win32PrintClassCustom): ono što bi
    /// stiglo do pisača dopisuje se u datoteku pisača u mapi PrinterOutputFolder (stubs/Printers).
    /// </summary>
    [Collection("Baza")]
    public class IspisPorukeTests
    {
        /// <summary>
        /// Rez is the sequence the first test expects somewhere after the message text.
        /// </summary>
        private static readonly byte[] Rez = { 0x1d, 0x56, 0x00 };

        public IspisPorukeTests()
        {
            Konstante.connString = TestBaza.Nova("AlmeNixTestIspis", true);
            // xUnit builds a new instance for each test, so every test starts from a fresh
            // database with this hidden setting written.
            new PostavkeIPodaciMan().unosSkrivenog("POS_COMMAND_USE_CUSTOM_CLASS", "true");
        }

        /// <summary>Ispisuje poruku i vraća bajtove koje je ispis dopisao u datoteku POS pisača.</summary>
        private static byte[] Ispisi(string tekst)
        {
            // The settings are reread on each call, so a setting written inside a test, such as
            // POS_COMMAND_REMOVE_CAROTS, takes effect.
            new PostavkeIPodaciMan().procitajSvePodatke();
            Assert.True(PodaciOTvrtci.POS_COMMAND_USE_CUSTOM_CLASS);
            string datoteka = Path.Combine(ConfigurationManager.AppSettings["PrinterOutputFolder"], PodaciOTvrtci.IME_POS_PRINTERA + ".prn");
            // Only bytes past the old length are returned, so earlier runs' output in the same
            // file is ignored. A missing file counts as length 0.
            long prije = File.Exists(datoteka) ? new FileInfo(datoteka).Length : 0;

            new IspisUgostiteljstvo().ispisPoruke(tekst, "Obavijest");

            return File.ReadAllBytes(datoteka).Skip((int)prije).ToArray();
        }

        /// <summary>
        /// Indeks is a plain search from od that returns the first start index or −1. With a
        /// haystack of 5 bytes and a pattern of 3 bytes, the start positions tried are od up to 2.
        /// </summary>
        private static int Indeks(byte[] u, byte[] trazi, int od = 0)
        {
            for (int i = od; i <= u.Length - trazi.Length; i++)
                if (!trazi.Where((b, j) => u[i + j] != b).Any()) return i;
            return -1;
        }

        [Fact]
        public void PorukaUDatoteciPisacaUKodnojStranici852SRezom()
        {
            // The random part makes a match belong to this run.
            string tekst = "Šank " + Guid.NewGuid().ToString("N").Substring(0, 8) + " radi do ponoći";
            byte[] ispis = Ispisi(tekst);

            int i = Indeks(ispis, Encoding.GetEncoding(852).GetBytes(tekst));
            Assert.True(i >= 0, "tekst poruke nije u datoteci pisača");
            Assert.True(Indeks(ispis, Rez, i) > i, "nema reza papira nakon poruke");
        }

        [Fact]
        public void BezKvacicaSlovaPostajuAscii()
        {
            new PostavkeIPodaciMan().unosSkrivenog("POS_COMMAND_REMOVE_CAROTS", "true");
            string kod = Guid.NewGuid().ToString("N").Substring(0, 8);
            // With the setting on, Đ is expected as "DJ" and č as "c", in plain ASCII.
            byte[] ispis = Ispisi("Đak " + kod + " čita");

            Assert.True(Indeks(ispis, Encoding.ASCII.GetBytes("DJak " + kod + " cita")) >= 0);
        }
    }
}
