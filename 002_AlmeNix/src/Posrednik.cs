/*
 * Holds application-wide shared state as static fields, so any code can read or change them
 * without an instance. This state includes the currently selected record of each entity type, the
 * login role flags, a table number and the last error text. The default employee is loaded from
 * the database through ZaposleniManager the first time defaultZaposleni is read, and is then
 * cached until it is replaced through the setter.
 */
using System;

namespace AlmeNix
{
    public class Posrednik
    {
        public static Posta posta;
        public static Zaposleni zaposleni;
        public static Stranka fizicka;
        public static Dobavljac dobavljac;
        public static Stranka defaultFizicka;
        public static Skladiste skladiste;
        public static KategorijaMaterijala kategorijaMaterijala;
        public static KategorijaRadova kategorijaRadova;
        public static StanjeSkladista stanjeSkladista;
        public static Materijal materijal;
        public static Rad rad;
        public static Racun racun;
        public static Ponuda ponuda;
        public static RacunPostavkaMaterijal racunPostavkaMaterijal;
        public static RacunPostavkaRad racunPostavkaRad;
        public static Vozilo vozilo;
        public static int stol;
        public static Boolean adminUlogiran = false, gazdaUlogiran = false;
        public static Boolean voditeljUlogiran = false, voditelj7Ulogiran = false;
        public static int adminZadnjaSifraNormativa = -1;
        public static string greska = "";

        private static Zaposleni _defaultZaposleni = null;

        public static Zaposleni defaultZaposleni
        {
            get
            {
                // The cache is refilled only when it is empty, so setting the property to null
                // makes the next read query the database again.
                if (_defaultZaposleni == null)
                {
                    Konstante.loggerAlmeNix.Debug("Posrednik: public static Zaposleni defaultZaposleni; _defaultZaposleni = new ZaposleniManager().vratiZaposlenog(1);");
                    // The default is always the employee with id 1.
                    _defaultZaposleni = new ZaposleniManager().vratiZaposlenog(1);
                }
                return _defaultZaposleni;
            }
            set
            {
                _defaultZaposleni = value;
            }
        }

    }
}
