/*
 * Each test gets a new instance, which points Konstante.appFolder at a fresh empty temp folder and
 * sets FISKAL_OIB. Dispose restores the folder and deletes the temp one, so Activation's record
 * never touches the real folder. One test checks that, with no record, both dates are already past
 * and the licence window writes nothing. The other test feeds block lists to provjeraBlokiranosti.
 */
using System;
using System.IO;
using Aktivacija;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Rok licence (Activation, licenca.txt u AppFolder-u; ovdje prazna privremena mapa): bez zapisa je istekao,
    /// popis blokiranih ga samo skraćuje, a FormLicense licencu ne daje.
    /// </summary>
    [Collection("Baza")]
    public class LicencaTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put the shared static back for the other tests in the collection.
        /// </summary>
        private readonly string staraMapa = Konstante.appFolder;
        private readonly string mapa = Path.Combine(Path.GetTempPath(), "licenca-test-" + Guid.NewGuid().ToString("N"));

        public LicencaTests()
        {
            Directory.CreateDirectory(mapa);
            Konstante.appFolder = mapa;
            // Block lists are matched against this OIB.
            PodaciOTvrtci.FISKAL_OIB = "00000000001";
        }

        public void Dispose()
        {
            Konstante.appFolder = staraMapa;
            Directory.Delete(mapa, true);
        }

        [Fact]
        public void BezZapisaLicencaJeIsteklaIProzorJeNeDaje()
        {
            var aktivacija = new Activation();
            // provjera u GlavniForm zaustavlja program kad je danas iza bilo kojeg od dva datuma
            Assert.True(DateTime.Now > aktivacija.readDatum1());
            Assert.True(DateTime.Now > aktivacija.readDatum2());

            using (var f = new FormLicense(true, false))
                Assert.Contains("Stanje: nije važeća", f.Controls.Find("labelStanje", true)[0].Text);
            Assert.False(File.Exists(Path.Combine(mapa, "licenca.txt")));
        }

        [Fact]
        public void BlokiraniPrimjerakNikadNeDobivaKasnijiRok()
        {
            var aktivacija = new Activation();
            DateTime rok = DateTime.Today.AddDays(30), sada = DateTime.Today.AddHours(1);
            aktivacija.writeDatum(rok);

            // This list names only another OIB, so the 30-day term is kept.
            Activation.provjeraBlokiranosti("12345678903", sada); // drugi primjerak
            Assert.Equal(rok, aktivacija.readDatum1());

            // Rok is today plus 30 days and sada is today at 01:00. Once this OIB appears in the
            // list, both dates drop to sada.
            Activation.provjeraBlokiranosti("12345678903; 00000000001", sada);
            Assert.Equal(sada, aktivacija.readDatum1());
            Assert.Equal(sada, aktivacija.readDatum2());

            // Even with a time a year past rok, both dates stay at sada.
            Activation.provjeraBlokiranosti("00000000001", rok.AddYears(1));
            Assert.Equal(sada, aktivacija.readDatum1());
            Assert.Equal(sada, aktivacija.readDatum2());
        }
    }
}
