using System;
using AlmeNix;

namespace Common
{
    /// <summary>
    /// Fixed values shared by the whole program: the payment-method names stored in NACIN_PLACANJA columns,
    /// the dates of the legal changes the documents depend on (the euro in Croatia, Fiskalizacija 2.0, anchor
    /// prices) and the kuna/euro helpers for the fixed conversion rate.
    /// </summary>
    public static class Constants
    {
        // Payment methods as stored in RACUN.NACIN_PLACANJA, NACIN_PLACANJA_RACUNA and the settings
        // (DEFAULT_NACIN_PLACANJA_MP). Konstante.setLanguage replaces the translatable ones at start-up.
        public const string nacinaPlacanjaGotovina = "GOTOVINA";
        public const string nacinaPlacanjaKartica = "KARTICA";
        public const string nacinaPlacanjaMaestro = "MAESTRO";
        public const string nacinaPlacanjaAmerican = "AMERICAN EXPRESS";
        public const string nacinaPlacanjaEurocard = "EUROCARD";
        public const string nacinaPlacanjaDINERS = "DINERS";
        public const string nacinaPlacanjaVISA = "VISA";
        public const string nacinaPlacanjaVISA_ELECTRON = "VISA ELECTRON";
        public const string nacinaPlacanjaVIRMAN = "VIRMAN";
        public const string nacinaPlacanjaCEKOVI = "ČEKOVI";
        public const string nacinaPlacanjaOSTALO = "OSTALO";
        public const string nacinaPlacanjaREPREZENTACIJA = "REPREZENTACIJA";
        public const string nacinPlacanjaPoklonBon = "POKLON BON";
        public const string nacinPlacanjaKupon = "KUPON";
        public const string nacinPlacanjaSubvencija = "SUBVENCIJA";
        public const string nacinaPlacanjaWOLT = "Wolt";
        public const string nacinaPlacanjaBoltFood = "Bolt Food";
        public const string nacinaPlacanjaGLOVO = "Glovo";
        public const string nacinaPlacanjaPauzaHR = "PAUZA";
        public const string nacinaPlacanjaPauzaBon = "PAUZA BON";

        /// <summary>Printed on offers, orders and other documents that are not fiscalised invoices.</summary>
        public const string OVO_NIJE_FISKALIZIRANI_RACUN = "OVO NIJE FISKALIZIRANI RAČUN";

        /// <summary>Kuna for one euro, the fixed conversion rate of the changeover.</summary>
        public const double fiksniTecaj = 7.53450;

        /// <summary>The euro became Croatia's currency on this day.</summary>
        public static readonly DateTime od2023 = new DateTime(2023, 1, 1);
        /// <summary>Prices had to be shown in both currencies from this day until the end of 2023.</summary>
        public static readonly DateTime odDvojnihCijena = new DateTime(2022, 9, 5);
        public static readonly DateTime doDvojnihCijena = new DateTime(2024, 1, 1);
        /// <summary>E-invoices dated from this day carry the Croatian CIUS 2025 specification.</summary>
        public static readonly DateTime od2025_12_27 = new DateTime(2025, 12, 27);
        /// <summary>Fiskalizacija 2.0: the recipient's OIB on R1/R2 receipts, e-invoices fiscalised through the intermediary.</summary>
        public static readonly DateTime od2026 = new DateTime(2026, 1, 1);

        // Partners whose customers get the partner's name as SERVIS_INFO (izmjene2638: "FISKAL_OIB IN (list)").
        // No partner's customers are known here, so each list holds only 0, which matches no OIB.
        public const string LicenceFennozo = "0";
        public const string LicenceServisiraj = "0";
        public const string LicenceVelsaRen = "0";

        public const string porukePoslovniProstorOd_01_07_2017 =
            "Od 1. srpnja 2017. podaci o poslovnim prostorima i o proizvođaču/održavatelju programa dostavljaju se Poreznoj upravi " +
            "putem servisa e-Porezna. Promjene poslovnog prostora prijavite i ondje; za pomoć se obratite svom knjigovodstvu.";

        public const string EURporukaRazdobljePregleda =
            "Razdoblje pregleda ne može obuhvatiti i 2022. i 2023. godinu jer je 1.1.2023. kuna zamijenjena eurom. " +
            "Izaberite razdoblje unutar jedne godine.";

        public const string EurInfoPoruka =
            "Od 1.1.2023. službena valuta u Hrvatskoj je euro (fiksni tečaj konverzije 1 EUR = 7,53450 kn). " +
            "Računi od tog dana izdaju se u eurima; do 31.12.2023. cijene se prikazuju i u kunama.";

        /// <summary>True when the euro is the main currency of a document of that date: always outside Croatia.</summary>
        public static bool glavnaValutaEuro(DateTime datum)
        {
            return !PodaciOTvrtci.jezikHrvatski || datum >= od2023;
        }

        /// <summary>True while Croatian documents must show amounts in both kuna and euro.</summary>
        public static bool prikazujDvojneCijene(DateTime datum)
        {
            return PodaciOTvrtci.jezikHrvatski && datum >= odDvojnihCijena && datum < doDvojnihCijena;
        }

        /// <summary>The main currency's mark for that date; slovima gives "EUR" instead of the € sign.</summary>
        public static string vratiValutuPoDatumu(DateTime datum, bool slovima)
        {
            return glavnaValutaEuro(datum) ? oznakaEura(slovima) : "kn";
        }

        /// <summary>The other currency of the dual-price period.</summary>
        public static string vratiKontraValutuPoDatumu(DateTime datum, bool slovima)
        {
            return glavnaValutaEuro(datum) ? "kn" : oznakaEura(slovima);
        }

        /// <summary>The ISO currency code that the HUB3 payment barcode carries.</summary>
        public static string vratiValutuPoDatumuHub3(DateTime datum)
        {
            return glavnaValutaEuro(datum) ? "EUR" : "HRK";
        }

        static string oznakaEura(bool slovima)
        {
            return slovima ? "EUR" : "€";
        }

        public static double vratiIznosUeurPoFiksnomTecaju(double iznosKn)
        {
            return iznosKn / fiksniTecaj;
        }

        public static double vratiIznosUeurPoFiksnomTecajuNaDvijeDecimale(double iznosKn)
        {
            return Math.Round(iznosKn / fiksniTecaj, 2, MidpointRounding.AwayFromZero);
        }

        public static double vratiIznosUknPoFiksnomTecaju(double iznosEur)
        {
            return iznosEur * fiksniTecaj;
        }

        public static string tecajTekstKonverzije(bool slovima)
        {
            return "Fiksni tečaj konverzije: 1 " + oznakaEura(slovima) + " = 7,53450 kn";
        }

        /// <summary>
        /// The Croatian deposit on one drink container (povratna naknada) on that date: 0,50 kn until the euro,
        /// 0,07 EUR in 2023 and 2024, 0,10 EUR from 2025.
        /// </summary>
        public static double povratnaNaknadaPojedinacno(DateTime datumDokumenta)
        {
            if (datumDokumenta < od2023)
                return 0.50;
            if (datumDokumenta < new DateTime(2025, 1, 1))
                return 0.07;
            return 0.10;
        }

        /// <summary>The day whose prices are the anchor prices that labels must show (Croatia, 2 May 2025).</summary>
        public static DateTime SidreniDatum()
        {
            return new DateTime(2025, 5, 2);
        }

        /// <summary>The second anchor day, for the items marked SidrenaCijenaObavezna_10_09_2026.</summary>
        public static DateTime SidreniDatum_10_09_2026()
        {
            return new DateTime(2026, 9, 10);
        }

        /// <summary>Anchor prices are printed on Croatian labels from the anchor day on.</summary>
        public static bool prikazSidrenihCijena()
        {
            return PodaciOTvrtci.jezikHrvatski && DateTime.Today >= SidreniDatum();
        }
    }
}
