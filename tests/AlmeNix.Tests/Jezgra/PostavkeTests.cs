/*
 * Builds a fresh database and reads its settings through PostavkeIPodaciMan into the static
 * PodaciOTvrtci fields. It then checks the company name, OIB, default warehouse, invoice rounding
 * decimals and stored version, and finally writes one setting twice.
 */
using System;
using System.Data;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>The settings of a fresh database read into PodaciOTvrtci, as the start reads them.</summary>
    [Collection("Baza")]
    public class PostavkeTests
    {
        [Fact]
        public void PostavkeNoveBazeSeCitajuUPodatkeOTvrtci()
        {
            Konstante.connString = TestBaza.Nova("AlmeNixTestPostavke", true);
            var pip = new PostavkeIPodaciMan();
            pip.procitajSvePodatke();
            pip.procitajSkrivenePodatke();
            Assert.Equal("Demo d.o.o.", PodaciOTvrtci.Naziv1);
            Assert.Equal("00000000001", PodaciOTvrtci.OIB1);
            Assert.Equal(1, PodaciOTvrtci.DEFAULT_SKLADISTE);
            Assert.Equal(2, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
            Assert.Equal("2.6.9.7", DataManager.SelectString("SELECT PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'"));

            // a setting written twice stands once, with the last value
            pip.unosPodatka("TEST_POSTAVKA", "a");
            // The apostrophe would end an SQL string literal, so reading b'c back shows that such
            // a value is stored intact.
            pip.unosPodatka("TEST_POSTAVKA", "b'c");
            Assert.Equal("b'c", pip.procitajPodatak("TEST_POSTAVKA"));
            Assert.Equal(1L, DataManager.SelectInt("SELECT COUNT(*) FROM RAZNI_PODACI WHERE NAZIV = 'TEST_POSTAVKA'"));
            // SelectInt returns int.MinValue when the query finds no row, and no tax group has ID
            // -5.
            Assert.Equal(int.MinValue, DataManager.SelectInt("SELECT ID FROM POREZNE_GRUPE WHERE ID = -5"));
        }
    }
}
