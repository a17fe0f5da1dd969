/*
 * The grid's add, change, delete and pick actions run through the overrides below, and all of them
 * reach the database only through the shared ZaposleniManager. Adding and changing both go to
 * uredi, which fills a FormUnosZapisa and passes spremi as its save callback. spremi runs all
 * checks before it writes anything, saves the employee row first and only then rewrites the login
 * row. Deleting removes the login before the employee.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Staff (ZAPOSLENI through ZaposleniManager) with their login (KORISNICI: user name, password, access level).
    /// Added and changed in FormUnosZapisa (first and last name required, an OIB has 11 digits, user name and
    /// password go together and neither may be one another user has), deleted except the default employee and
    /// those who issued an invoice; a caller waiting with ShowDialog gets the chosen one in Posrednik.zaposleni.
    /// </summary>
    public partial class FormZaposleni : FormSifrarnik
    {
        /// <summary>
        /// One manager instance serves every override and the save callback.
        /// </summary>
        private ZaposleniManager zm = new ZaposleniManager();

        public FormZaposleni()
        {
            InitializeComponent();
            // Each pair is a result column and its header. JMBG is shown under the OIB header
            // because spremi stores the OIB there.
            stupci = new string[,] { { "ID", "Šifra" }, { "IME", "Ime" }, { "PREZIME", "Prezime" }, { "JMBG", "OIB" }, { "ULICA", "Ulica" },
                { "KUCNI_BROJ", "Kbr." }, { "POSTA_BROJ", "Pošta" }, { "POSTA_IME", "Mjesto" }, { "TELEFON1", "Telefon" }, { "MOBITEL1", "Mobitel" },
                { "EMAIL1", "E-mail" }, { "AKTIVNI", "Aktivan" } };
            sortiranje = "PREZIME, IME";
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            // The search text is matched against first name, last name and JMBG, which holds the
            // OIB.
            return zm.vratiZaposlenePretrazivanje(new[] { uvjetLike(trazi, "ZAPOSLENI.IME", "ZAPOSLENI.PREZIME", "ZAPOSLENI.JMBG") });
        }

        protected override object dodaj()
        {
            // A new Zaposleni has no Id yet; spremi assigns it only when the save goes through.
            return uredi(new Zaposleni(), true);
        }

        protected override object promijeni(DataRow red)
        {
            return uredi(zm.vratiZaposlenog(Convert.ToInt64(red["ID"]), true), false);
        }

        private object uredi(Zaposleni z, bool novi)
        {
            // A new employee starts at level 0. For an existing one, Math.Max turns a negative
            // result into 0, so -1 becomes 0.
            long razina = novi ? 0 : Math.Max(DataManager.SelectInt("SELECT RAZINA_PRISTUPA FROM KORISNICI WHERE ZAPOSLENI_ID = " + z.Id), 0);
            // The chosen ID is the access level, and spremi turns it into three flags: 10, 5 and 7
            // each set their own flag, and 0 sets none.
            DataTable razine = new DataTable();
            razine.Columns.Add("ID", typeof(long));
            razine.Columns.Add("NAZIV", typeof(string));
            razine.Rows.Add(0L, "Zaposlenik");
            razine.Rows.Add(5L, "Voditelj");
            razine.Rows.Add(7L, "Voditelj (razina 7)");
            razine.Rows.Add(10L, "Vlasnik (gazda)");

            // The old level is captured here so spremi can tell whether the level field changed.
            FormUnosZapisa f = new FormUnosZapisa(novi ? "Novi zaposlenik" : "Izmjena zaposlenika", u => spremi(u, z, novi, razina));
            f.dodajTekst("IME", "Ime", z.Ime, true);
            f.dodajTekst("PREZIME", "Prezime", z.Prezime, true);
            f.dodajTekst("OIB", "OIB", z.OIB);
            f.dodajTekst("ULICA", "Ulica", z.Ulica);
            f.dodajTekst("KUCNI_BROJ", "Kućni broj", z.KucniBroj);
            f.dodajIzbor("POSTA", "Pošta", tablicaPosta(), "ID", "PRIKAZ", z.Posta);
            f.dodajTekst("TELEFON1", "Telefon", z.Tel1);
            f.dodajTekst("TELEFON2", "Telefon 2", z.Tel2);
            f.dodajTekst("MOBITEL1", "Mobitel", z.Mob1);
            f.dodajTekst("EMAIL1", "E-mail", z.Email1);
            f.dodajKvacicu("AKTIVNI", "Aktivan", z.aktivni);
            f.dodajTekst("KORISNIK", "Korisničko ime", z.korisnickoIme);
            f.dodajTekst("LOZINKA", "Lozinka", z.korisnickaLozinka).UseSystemPasswordChar = true;
            f.dodajIzbor("RAZINA", "Razina pristupa", razine, "ID", "NAZIV", razina);
            // The caller gets the Id on OK and null otherwise.
            return f.ShowDialog() == DialogResult.OK ? (object)z.Id : null;
        }

        private bool spremi(FormUnosZapisa u, Zaposleni z, bool novi, long staraRazina)
        {
            string oib = u.tekst("OIB");
            // An invalid OIB stops the save before any field is read or written.
            if (!oibIspravan(oib))
                return false;
            string korisnik = u.tekst("KORISNIK"), lozinka = u.tekst("LOZINKA");
            long razina = u.izbor("RAZINA") == null ? 0 : Convert.ToInt64(u.izbor("RAZINA"));
            // Exactly one empty field is rejected. Both empty is accepted and means the employee
            // has no login.
            if ((korisnik == "") != (lozinka == ""))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageUsernameOrPasswordCannotBeEmpty"));
                return false;
            }
            // Comparing with the current name keeps an unchanged name from being flagged as taken
            // by this employee. The password check below works the same way.
            if (korisnik != "" && korisnik != z.korisnickoIme && zm.korisnickoImeSeVecKoristi(korisnik))
            {
                Konstante.porukaStavkaVecUnesenaUBazu(korisnik);
                return false;
            }
            if (lozinka != "" && lozinka != z.korisnickaLozinka && zm.passwordSeVecKoristi(lozinka))
            {
                Konstante.porukaStavkaVecUnesenaUBazu("Lozinka");
                return false;
            }
            z.Ime = u.tekst("IME");
            z.Prezime = u.tekst("PREZIME");
            z.OIB = oib;
            // The OIB is copied into Jmbg as well, which is why the search on JMBG finds it.
            z.Jmbg = oib;
            z.Ulica = u.tekst("ULICA");
            z.KucniBroj = u.tekst("KUCNI_BROJ");
            z.Posta = u.izbor("POSTA") == null ? 0 : Convert.ToInt32(u.izbor("POSTA"));
            z.Tel1 = u.tekst("TELEFON1");
            z.Tel2 = u.tekst("TELEFON2");
            z.Mob1 = u.tekst("MOBITEL1");
            z.Email1 = u.tekst("EMAIL1");
            z.aktivni = u.kvacica("AKTIVNI");
            if (novi)
            {
                // The Id is set before the insert so that the login row written below can refer to
                // it.
                z.Id = zm.vratiSljedeciRedniBrojZaposlenog();
                zm.unosZaposlenog(z);
            }
            else
            {
                zm.izmjenaZaposlenog(z);
            }
            // The old login is deleted and a new one written. Example: with an unchanged name and
            // password but the level going from 5 to 7, the row is still rewritten, with the flags
            // false, false, true.
            if (korisnik != z.korisnickoIme || lozinka != z.korisnickaLozinka || razina != staraRazina)
            {
                if (z.korisnickoIme != "")
                    zm.brisanjeKorisnickihPodataka(z.korisnickoIme, z.korisnickaLozinka);
                if (korisnik != "")
                    zm.unosKorisnickihPodataka(korisnik, lozinka, z.Id, razina == 10, razina == 5, razina == 7);
                // Updating z keeps a repeated save comparing against what is now stored.
                z.korisnickoIme = korisnik;
                z.korisnickaLozinka = lozinka;
            }
            return true;
        }

        protected override bool izbrisi(DataRow red)
        {
            long id = Convert.ToInt64(red["ID"]);
            // ID 1 is the predefined record.
            if (id == 1)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThisIsAPredefinedRecordAndCanNotBeDeletedButYouCanModifyIt"));
                return false;
            }
            if (zm.zaposleniJeIzdaoRacun(id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheItemYouWantToDeleteIsLocatedOnAtLeastOneLinkedDocument"));
                return false;
            }
            Zaposleni z = zm.vratiZaposlenog(id, true);
            // The login goes first, while its name and password can still be read from the
            // employee.
            if (z.korisnickoIme != "")
                zm.brisanjeKorisnickihPodataka(z.korisnickoIme, z.korisnickaLozinka);
            zm.izbrisiZaposlenog(id);
            return true;
        }

        protected override void izaberi(DataRow red)
        {
            Posrednik.zaposleni = zm.vratiZaposlenog(Convert.ToInt64(red["ID"]));
        }
    }
}
