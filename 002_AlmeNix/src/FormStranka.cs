/*
 * Customer window on FormSifrarnik that switches between natural and legal persons with the radio
 * buttons. That choice sets the grid columns and sort (postaviStupce) and decides which manager
 * search runs. Add and change open FormUnosZapisa through uredi; its confirm callback spremi
 * checks the input and writes it to the same Stranka object before the dialog closes. Afterwards
 * uredi switches the list to the record's kind so the base can mark it by key. Deleting first
 * checks three document tables for references, and choosing reloads the full customer from the
 * manager.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Customers (FIZICKA through StrankaManager), natural or legal persons as the radio buttons choose; the
    /// constructor's flag says which are listed first. Added and changed in FormUnosZapisa (a legal person needs
    /// its name, a natural one a first or last name; an OIB has 11 digits; a second customer with the same OIB
    /// only after the user agrees; the manager refuses a customer card already given), deleted while no invoice
    /// or offer names them; a caller waiting with ShowDialog gets the chosen one in Posrednik.fizicka.
    /// </summary>
    public partial class FormStranka : FormSifrarnik
    {
        private StrankaManager sm = new StrankaManager();

        public FormStranka() : this(false)
        {
        }

        public FormStranka(bool pravna)
        {
            InitializeComponent();
            // Setting Checked raises radioButtonPravne_CheckedChanged only when pravna is true,
            // since the button starts unchecked. The window is not visible yet, so only the
            // columns are set.
            radioButtonPravne.Checked = pravna;
            radioButtonFizicke.Checked = !pravna;
            // Needed for the natural-person case, where no CheckedChanged fires.
            postaviStupce();
        }

        private void postaviStupce()
        {
            if (radioButtonPravne.Checked)
            {
                stupci = new string[,] { { "ID", "Šifra" }, { "NAZIV", "Naziv" }, { "NAZIV_DODATNO", "Naziv dodatno" }, { "OIB", "OIB" }, { "VAT_ID", "PDV ID" },
                    { "ULICA", "Ulica" }, { "KUCNI_BROJ", "Kbr." }, { "POSTA_BROJ", "Pošta" }, { "POSTA_IME", "Mjesto" }, { "TELEFON1", "Telefon" },
                    { "EMAIL1", "E-mail" }, { "KONTAKT_OSOBA", "Kontakt osoba" }, { "KARTICA_KUPCA", "Kartica kupca" } };
                sortiranje = "NAZIV";
            }
            else
            {
                stupci = new string[,] { { "ID", "Šifra" }, { "IME", "Ime" }, { "PREZIME", "Prezime" }, { "OIB", "OIB" }, { "ULICA", "Ulica" },
                    { "KUCNI_BROJ", "Kbr." }, { "POSTA_BROJ", "Pošta" }, { "POSTA_IME", "Mjesto" }, { "TELEFON1", "Telefon" }, { "MOBITEL1", "Mobitel" },
                    { "EMAIL1", "E-mail" }, { "KARTICA_KUPCA", "Kartica kupca" } };
                sortiranje = "PREZIME, IME";
            }
        }

        /// <summary>
        /// Only this button has a handler. The two share a panel, so checking either one changes
        /// radioButtonPravne and raises this.
        /// </summary>
        private void radioButtonPravne_CheckedChanged(object sender, EventArgs e)
        {
            postaviStupce();
            // Refreshes only while shown; before that, OnVisibleChanged in the base fills the
            // list.
            if (Visible)
                osvjezi();
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            // Builds one condition that ORs five columns together. An empty search gives an empty
            // condition, so every customer of the kind is listed.
            string[] uvjeti = { uvjetLike(trazi, "FIZICKA.IME_PREZIME_NAZIV", "FIZICKA.OIB", "FIZICKA.VAT_ID", "FIZICKA.KARTICA_KUPCA", "POSTA.IME") };
            return radioButtonPravne.Checked ? sm.vratiPravnePretrazivanje(uvjeti) : sm.vratiFizickePretrazivanje(uvjeti);
        }

        protected override object dodaj()
        {
            Stranka s = new Stranka();
            // A new customer starts as the kind currently listed, and the user can change it with
            // the PRAVNA checkbox.
            s.Pravna = radioButtonPravne.Checked;
            return uredi(s, true);
        }

        protected override object promijeni(DataRow red)
        {
            // The whole customer is read again by key, so the form gets every field rather than
            // only the listed columns.
            return uredi(sm.vratiFizicku(Convert.ToInt64(red["ID"])), false);
        }

        private object uredi(Stranka s, bool nova)
        {
            // spremi runs when the user confirms and writes into s, which is why s.Pravna and s.Id
            // read below are the saved values.
            FormUnosZapisa f = new FormUnosZapisa(nova ? "Nova stranka" : "Izmjena stranke", u => spremi(u, s, nova));
            f.dodajKvacicu("PRAVNA", "Pravna osoba", s.Pravna);
            f.dodajTekst("NAZIV", "Naziv", s.Naziv);
            f.dodajTekst("NAZIV_DODATNO", "Naziv dodatno", s.NazivDodatno);
            f.dodajTekst("IME", "Ime", s.Ime);
            f.dodajTekst("PREZIME", "Prezime", s.Prezime);
            f.dodajTekst("OIB", "OIB", s.OIB);
            f.dodajTekst("VAT_ID", "PDV ID (VAT ID)", s.VAT_ID);
            f.dodajTekst("MBG", "Matični broj", s.MBG);
            f.dodajTekst("ULICA", "Ulica", s.Ulica);
            f.dodajTekst("KUCNI_BROJ", "Kućni broj", s.KucniBroj);
            // tablicaPosta makes sure the post with ID 0 exists, which spremi relies on when no
            // post is picked.
            f.dodajIzbor("POSTA", "Pošta", tablicaPosta(), "ID", "PRIKAZ", s.Posta);
            f.dodajTekst("KONTAKT_OSOBA", "Kontakt osoba", s.KontaktOsoba);
            f.dodajTekst("TELEFON1", "Telefon", s.Tel1);
            f.dodajTekst("TELEFON2", "Telefon 2", s.Tel2);
            f.dodajTekst("FAX", "Fax", s.Fax);
            f.dodajTekst("MOBITEL1", "Mobitel", s.Mob1);
            f.dodajTekst("MOBITEL2", "Mobitel 2", s.Mob2);
            f.dodajTekst("EMAIL1", "E-mail", s.Email1);
            f.dodajTekst("EMAIL2", "E-mail 2", s.Email2);
            f.dodajTekst("WWW", "Web", s.Www);
            f.dodajTekst("KARTICA_KUPCA", "Kartica kupca", s.KarticaKupca);
            f.dodajBroj("KARTICA_KUPCA_POPUST", "Popust kartice kupca (%)", s.KarticaKupcaPopust);
            f.dodajTekst("GLN", "GLN", s.GLN);
            f.dodajTekst("SIFRA_POSLOVNE_JEDINICE", "Šifra poslovne jedinice", s.SifraPoslovneJedinice);
            f.dodajKvacicu("B2B", "Prima eRačune (B2B)", s.b2b);
            f.dodajTekst("ADRESA_DOSTAVA_NAZIV", "Dostava: naziv", s.AdresaDostavaNaziv);
            f.dodajTekst("ADRESA_DOSTAVA_ULICA", "Dostava: ulica", s.AdresaDostavaUlica);
            f.dodajTekst("ADRESA_DOSTAVA_KBR", "Dostava: kućni broj", s.AdresaDostavaKucniBroj);
            f.dodajIzbor("ADRESA_DOSTAVA_POSTA_ID", "Dostava: pošta", tablicaPosta(), "ID", "PRIKAZ", s.AdresaDostavaPostaId);
            if (f.ShowDialog() != DialogResult.OK)
                return null;
            // A customer moved between natural and legal persons is shown in its new list.
            radioButtonPravne.Checked = s.Pravna;
            // Changing the kind fires CheckedChanged, which resets the columns and refreshes. The
            // base then refreshes again and marks s.Id.
            radioButtonFizicke.Checked = !s.Pravna;
            // For a new customer this is the number taken in spremi.
            return s.Id;
        }

        private bool spremi(FormUnosZapisa u, Stranka s, bool nova)
        {
            s.Pravna = u.kvacica("PRAVNA");
            s.Naziv = u.tekst("NAZIV");
            s.NazivDodatno = u.tekst("NAZIV_DODATNO");
            s.Ime = u.tekst("IME");
            s.Prezime = u.tekst("PREZIME");
            // A legal person needs Naziv. A natural person passes with either a first or a last
            // name, e.g. only a last name.
            if (s.Pravna ? s.Naziv == "" : u.tekst("IME") + u.tekst("PREZIME") == "")
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno(s.Pravna ? "Naziv" : "Ime i prezime");
                return false;
            }
            s.OIB = u.tekst("OIB");
            // These checks come before any database work, so a refusal leaves nothing written.
            if (!oibIspravan(s.OIB))
                return false;
            // A duplicate OIB is checked only for new customers, and only when an OIB was given.
            // The user may still accept the duplicate.
            if (nova && s.OIB != "" && sm.oibJeVecUbazi(s.OIB)
                && Konstante.porukaUpozorenjaYes_No(string.Format(Konstante.GetTranslation("MessageItemIsAlreadyInsertedInDB"), "OIB " + s.OIB) + " " + Konstante.GetTranslation("MessageDoYouWantToProceed")) != DialogResult.OK)
                return false;
            PosteManager pm = new PosteManager();
            s.VAT_ID = u.tekst("VAT_ID");
            s.MBG = u.tekst("MBG");
            s.Ulica = u.tekst("ULICA");
            s.KucniBroj = u.tekst("KUCNI_BROJ");
            // No post chosen means post 0, whose country is still looked up.
            s.Posta = u.izbor("POSTA") == null ? 0 : Convert.ToInt32(u.izbor("POSTA"));
            s.Drzava = pm.vratiPostuPoID(s.Posta).Drzava;
            s.KontaktOsoba = u.tekst("KONTAKT_OSOBA");
            s.Tel1 = u.tekst("TELEFON1");
            s.Tel2 = u.tekst("TELEFON2");
            s.Fax = u.tekst("FAX");
            s.Mob1 = u.tekst("MOBITEL1");
            s.Mob2 = u.tekst("MOBITEL2");
            s.Email1 = u.tekst("EMAIL1");
            s.Email2 = u.tekst("EMAIL2");
            s.Www = u.tekst("WWW");
            s.KarticaKupca = u.tekst("KARTICA_KUPCA");
            s.KarticaKupcaPopust = u.broj("KARTICA_KUPCA_POPUST");
            s.GLN = u.tekst("GLN");
            s.SifraPoslovneJedinice = u.tekst("SIFRA_POSLOVNE_JEDINICE");
            s.b2b = u.kvacica("B2B");
            s.AdresaDostavaNaziv = u.tekst("ADRESA_DOSTAVA_NAZIV");
            s.AdresaDostavaUlica = u.tekst("ADRESA_DOSTAVA_ULICA");
            s.AdresaDostavaKucniBroj = u.tekst("ADRESA_DOSTAVA_KBR");
            s.AdresaDostavaPostaId = u.izbor("ADRESA_DOSTAVA_POSTA_ID") == null ? 0 : Convert.ToInt32(u.izbor("ADRESA_DOSTAVA_POSTA_ID"));
            // For delivery post 0 the country is left empty instead of being looked up.
            s.AdresaDostavaDrzava = s.AdresaDostavaPostaId == 0 ? "" : pm.vratiPostuPoID(s.AdresaDostavaPostaId).Drzava;

            string greska;
            if (nova)
            {
                // The number is taken just before inserting, after every check has passed.
                s.Id = sm.vratiSljedeciRedniBrojStranke();
                sm.unosStranke(s, out greska);
            }
            else
            {
                sm.izmjenaFizicku(s, out greska);
            }
            // Any error text from the manager is shown and false is returned.
            if (!string.IsNullOrEmpty(greska))
            {
                Konstante.porukaUpozorenja(greska);
                return false;
            }
            return true;
        }

        protected override bool izbrisi(DataRow red)
        {
            long id = Convert.ToInt64(red["ID"]);
            // || stops at the first table that still names the customer: invoices, then offers,
            // then hospitality invoices.
            if (postoji("SELECT COUNT(*) FROM RACUN WHERE STRANKA = " + id) || postoji("SELECT COUNT(*) FROM PONUDA WHERE STRANKA = " + id)
                || postoji("SELECT COUNT(*) FROM RACUN_UGOSTITELJSTVO WHERE STRANKA = " + id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheItemYouWantToDeleteIsLocatedOnAtLeastOneLinkedDocument"));
                return false;
            }
            // Reached only when none of the three counts is above zero.
            sm.izbrisiFizicku(id);
            return true;
        }

        protected override void izaberi(DataRow red)
        {
            // The full customer is loaded for the caller, not just the listed row, and the base
            // then closes with OK.
            Posrednik.fizicka = sm.vratiFizicku(Convert.ToInt64(red["ID"]));
        }
    }
}
