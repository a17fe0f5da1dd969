using System;
using System.Globalization;
using System.IO;
using System.Linq;
using AlmeNix;

namespace Aktivacija
{
    /// <summary>
    /// Rok licence ovog primjerka: datum1 (istek licence) i datum2 (drugi zapis istog roka), svaki u svom retku datoteke
    /// licenca.txt u AppFolder-u. Zapisuje se samo datum koji je dan; ovdje se licenca ne izdaje ni ne produljuje.
    /// Bez zapisa (ili s neispravnim zapisom) čita se DateTime.MinValue, pa provjera u programu ne prolazi.
    /// </summary>
    public class Activation
    {
        private const string format = "yyyy-MM-dd HH:mm:ss";

        private static string datoteka
        {
            get { return Path.Combine(Konstante.appFolder ?? "", "licenca.txt"); }
        }

        public DateTime readDatum1()
        {
            return procitaj(0);
        }

        public DateTime readDatum2()
        {
            return procitaj(1);
        }

        /// <summary>
        /// Oba zapisa roka dobivaju dani datum.
        /// </summary>
        public void writeDatum(DateTime datum)
        {
            string mapa = Path.GetDirectoryName(datoteka);
            if (!string.IsNullOrEmpty(mapa)) Directory.CreateDirectory(mapa);
            string d = datum.ToString(format, CultureInfo.InvariantCulture);
            File.WriteAllLines(datoteka, new[] { d, d });
        }

        private static DateTime procitaj(int redak)
        {
            try
            {
                string[] redovi = File.Exists(datoteka) ? File.ReadAllLines(datoteka) : new string[0];
                DateTime datum;
                if (redovi.Length > redak && DateTime.TryParseExact(redovi[redak].Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
                    return datum;
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("Activation: čitanje roka licence", ex);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Popis blokiranih sa SyncCloud-a (oznake odvojene s ';'). Kad je na njemu ovaj primjerak (FISKAL_OIB ili CUSTOMER_ID),
        /// licenca prestaje u trenutku datum (raniji zapisani rok ostaje), pa ga sljedeća provjera zaustavlja. Ništa ne odblokira.
        /// </summary>
        public static void provjeraBlokiranosti(string blokirani, DateTime datum)
        {
            string[] ovaj = { (PodaciOTvrtci.FISKAL_OIB ?? "").Trim(), PodaciOTvrtci.CUSTOMER_ID.ToString() };
            bool blokiran = (blokirani ?? "").Split(';').Select(o => o.Trim()).Any(o => o != "" && ovaj.Contains(o));
            if (!blokiran) return;

            Activation aktivacija = new Activation();
            DateTime rok = new[] { datum, aktivacija.readDatum1(), aktivacija.readDatum2() }.Min();
            aktivacija.writeDatum(rok);
            Konstante.loggerAlmeNix.Warn("Primjerak " + string.Join("/", ovaj) + " je na popisu blokiranih; licenca vrijedi do " + rok.ToString(format));
        }
    }
}
