/*
 * Checks that zaokruzi rounds halves away from zero for both signs, that the fixed-rate conversion
 * turns 75.345 into 10 to six decimals, and that the date-based currency differs across two
 * consecutive days.
 */
using System;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    public class KonstanteTests
    {
        [Fact]
        public void ZaokruzivanjeIValuta()
        {
            Assert.Equal(2.13, Konstante.zaokruzi(2.125));
            Assert.Equal(-2.13, Konstante.zaokruzi(-2.125));
            Assert.Equal(10.0, Common.Constants.vratiIznosUeurPoFiksnomTecaju(75.345), 6);
            Assert.NotEqual(Common.Constants.vratiValutuPoDatumu(new DateTime(2022, 12, 31), false), Common.Constants.vratiValutuPoDatumu(new DateTime(2023, 1, 1), false));
        }
    }
}
