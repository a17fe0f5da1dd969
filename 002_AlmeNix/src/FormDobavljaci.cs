/*
 * Each supplier action is a FormSifrarnik hook that goes through the one DobavljaciManager.
 * vratiPodatke turns the search text into a single LIKE condition over four columns. dodaj and
 * promijeni both end in uredi, which fills a FormUnosZapisa with the supplier's fields and gives
 * it spremi as the save callback. spremi checks the OIB, refuses duplicates only for new records,
 * copies every field back into the same Dobavljac, and inserts it with a fresh ID or updates it.
 * uredi then reports that object's Id to the base form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Suppliers (DOBAVLJACI through DobavljaciManager), searched by name, OIB, VAT ID or place. Added and changed
    /// in FormUnosZapisa (name required, an OIB has 11 digits, a new supplier with an OIB or VAT ID already in the
    /// base is refused), deleted while no goods receipt names them; a caller waiting with ShowDialog gets the chosen
    /// one in Posrednik.dobavljac.
    /// </summary>
    public partial class FormDobavljaci : FormSifrarnik
    {
        private DobavljaciManager dm = new DobavljaciManager();

        public FormDobavljaci()
        {
            InitializeComponent();
            // Each pair is a data column and its grid header; the MBG column is shown under the
            // OIB header, and the search also runs over MBG.
            stupci = new string[,] { { "ID", "Šifra" }, { "NAZIV", "Naziv" }, { "MBG", "OIB" }, { "VAT_ID", "PDV ID" }, { "ULICA", "Ulica" },
                { "KUCNI_BROJ", "Kbr." }, { "POSTA_BROJ", "Pošta" }, { "POSTA_IME", "Mjesto" }, { "TELEFON1", "Telefon" }, { "EMAIL1", "E-mail" },
                { "KONTAKT_OSOBA", "Kontakt osoba" } };
            sortiranje = "NAZIV";
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            // The four columns are passed to one uvjetLike call, so the array holds a single
            // condition that matches the text in any of them.
            return dm.vratiDobavljacePretrazivanje(new[] { uvjetLike(trazi, "DOBAVLJACI.NAZIV", "DOBAVLJACI.MBG", "DOBAVLJACI.VAT_ID", "POSTA.IME") });
        }

        protected override object dodaj()
        {
            return uredi(new Dobavljac(), true);
        }

        protected override object promijeni(DataRow red)
        {
            // The supplier is reloaded from the base by the row's ID, so the edit starts from the
            // stored record rather than from the grid values.
            return uredi(dm.vratiDobavljaca(Convert.ToInt64(red["ID"])), false);
        }

        private object uredi(Dobavljac d, bool novi)
        {
            // The lambda captures d and novi, so spremi writes into the same object whose Id uredi
            // returns after the dialog closes.
            FormUnosZapisa f = new FormUnosZapisa(novi ? "Novi dobavljač" : "Izmjena dobavljača", u => spremi(u, d, novi));
            f.dodajTekst("NAZIV", "Naziv", d.Naziv, true);
            f.dodajTekst("NAZIV_DODATNO", "Naziv dodatno", d.NazivDodatno);
            f.dodajTekst("OIB", "OIB", d.OIB);
            f.dodajTekst("VAT_ID", "PDV ID (VAT ID)", d.VAT_ID);
            f.dodajTekst("ULICA", "Ulica", d.Ulica);
            f.dodajTekst("KUCNI_BROJ", "Kućni broj", d.KucniBroj);
            // Post offices are offered by ID with their PRIKAZ text, and d.Posta is preselected.
            f.dodajIzbor("POSTA", "Pošta", tablicaPosta(), "ID", "PRIKAZ", d.Posta);
            f.dodajTekst("KONTAKT_OSOBA", "Kontakt osoba", d.KontaktOsoba);
            f.dodajTekst("TELEFON1", "Telefon", d.Tel1);
            f.dodajTekst("TELEFON2", "Telefon 2", d.Tel2);
            f.dodajTekst("FAX", "Fax", d.Fax);
            f.dodajTekst("MOBITEL1", "Mobitel", d.Mob1);
            f.dodajTekst("MOBITEL2", "Mobitel 2", d.Mob2);
            f.dodajTekst("EMAIL1", "E-mail", d.Email1);
            f.dodajTekst("EMAIL2", "E-mail 2", d.Email2);
            f.dodajTekst("WWW", "Web", d.Www);
            // For a new supplier the Id is assigned inside spremi, so OK returns the new ID. The
            // cast to object lets the conditional pair a long with null, which is returned on
            // cancel.
            return f.ShowDialog() == DialogResult.OK ? (object)d.Id : null;
        }

        private bool spremi(FormUnosZapisa u, Dobavljac d, bool novi)
        {
            // Both values are read once because they are used for the checks and also stored.
            string oib = u.tekst("OIB"), vatId = u.tekst("VAT_ID");
            if (!oibIspravan(oib))
                return false;
            // The duplicate check runs only when adding; an edit does not compare the OIB or VAT
            // ID with other suppliers.
            if (novi && dm.dobavljacJeVecUBazi(oib, vatId))
            {
                // The message names the OIB when it was entered and otherwise the VAT ID.
                Konstante.porukaStavkaVecUnesenaUBazu(oib != "" ? oib : vatId);
                return false;
            }
            d.Naziv = u.tekst("NAZIV");
            d.NazivDodatno = u.tekst("NAZIV_DODATNO");
            d.OIB = oib;
            d.VAT_ID = vatId;
            d.Ulica = u.tekst("ULICA");
            d.KucniBroj = u.tekst("KUCNI_BROJ");
            // With no post office chosen, 0 is stored.
            d.Posta = u.izbor("POSTA") == null ? 0 : Convert.ToInt32(u.izbor("POSTA"));
            d.KontaktOsoba = u.tekst("KONTAKT_OSOBA");
            d.Tel1 = u.tekst("TELEFON1");
            d.Tel2 = u.tekst("TELEFON2");
            d.Fax = u.tekst("FAX");
            d.Mob1 = u.tekst("MOBITEL1");
            d.Mob2 = u.tekst("MOBITEL2");
            d.Email1 = u.tekst("EMAIL1");
            d.Email2 = u.tekst("EMAIL2");
            d.Www = u.tekst("WWW");
            if (novi)
            {
                // The ID is taken from the manager just before the insert, and d keeps it for
                // uredi's return value.
                d.Id = dm.vratiSljedeciID();
                dm.unosDobavljaca(d);
            }
            else
            {
                // The update relies on d.Id, which still holds the ID loaded in promijeni.
                dm.izmjenaDobavljaca(d);
            }
            return true;
        }

        protected override bool izbrisi(DataRow red)
        {
            // When the manager refuses the delete, the user sees a failure message and the base
            // form is told that nothing was removed.
            if (!dm.izbrisiDobavljaca(Convert.ToInt64(red["ID"])))
            {
                Konstante.porukaBrisanjeNeuspjesno();
                return false;
            }
            return true;
        }

        protected override void izaberi(DataRow red)
        {
            // The full supplier is reloaded by ID so the caller receives a complete record, not
            // only the grid columns.
            Posrednik.dobavljac = dm.vratiDobavljaca(Convert.ToInt64(red["ID"]));
        }
    }
}
