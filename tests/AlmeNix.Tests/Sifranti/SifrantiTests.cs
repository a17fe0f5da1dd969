using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AlmeNix;
using Xunit;
using static AlmeNix.Tests.Prozori;

namespace AlmeNix.Tests
{
    /// <summary>
    /// The master-data windows, each opened as GlavniForm's handler opens it: a record added through the window
    /// is listed and then deleted; the pickers hand the chosen record to their caller; the editor's and the
    /// windows' checks refuse a wrong record; a record still in use stays.
    /// </summary>
    [Collection("Baza")]
    public class SifrantiTests
    {
        /// <summary>Adds a record through the window's editor and finds it listed (and marked).</summary>
        static void Dodaj(FormSifrarnik f, string stupac, string vrijednost, params object[] polja)
        {
            // The field values are set up before the click that opens the editor.
            Unos(polja);
            Klik(f, "buttonDodaj_Click");
            // Pairs alternate column name and value. The first two arguments only name the row to
            // look for.
            Assert.True(Ima(f, stupac, vrijednost), vrijednost + " not listed");
        }

        static void IzbrisiIZatvori(FormSifrarnik f, string stupac, string vrijednost)
        {
            // Deleting must remove the row from the list before the window is closed.
            Izbrisi(f, stupac, vrijednost);
            Assert.False(Ima(f, stupac, vrijednost), vrijednost + " still listed");
            Gotovo();
            f.Close();
        }

        /// <summary>
        /// Single throws unless exactly one row matches, compared by ToString.
        /// </summary>
        static DataRowView Red(FormSifrarnik f, string stupac, string vrijednost) =>
            Lista(f).Cast<DataRowView>().Single(r => r[stupac].ToString() == vrijednost);

        [Fact]
        public void Stranka()
        {
            Baza("AlmeNixTestSifStranka");
            var f = Otvori(new FormStranka());
            Dodaj(f, "PREZIME", "Anić", "IME", "Ana", "PREZIME", "Anić", "OIB", "12345678903");
            IzbrisiIZatvori(f, "PREZIME", "Anić");
        }

        [Fact]
        public void Materijal()
        {
            Baza("AlmeNixTestSifMaterijal");
            var f = Otvori(new FormMaterijali(true, -1));
            // The price is typed with a decimal comma. The list shows it with 25 % VAT: 2.40 ×
            // 1.25 = 3.00.
            Dodaj(f, "MaterijalID", "A1", "MaterijalID", "A1", "Materijal", "Sok od naranče", "StupanjPDV", "25", "CIJENA", "2,40");
            // the price goes into the price list, shown with its VAT
            Assert.Equal(3.0, Convert.ToDouble(Red(f, "MaterijalID", "A1")["CIJENA_S_PDV"]), 3);
            Assert.True(f.izmjenaIliDodajNoviKliknut);
            IzbrisiIZatvori(f, "MaterijalID", "A1");
        }

        [Fact]
        public void KategorijaMaterijala()
        {
            Baza("AlmeNixTestSifKatMat");
            var f = Otvori(new FormKategorijaMaterijala());
            Dodaj(f, "Kategorija", "Pića", "Kategorija", "Pića");
            IzbrisiIZatvori(f, "Kategorija", "Pića");
        }

        [Fact]
        public void Rad()
        {
            Baza("AlmeNixTestSifRad");
            var f = Otvori(new FormRadovi());
            // The price is stored as typed, 20, without adding VAT.
            Dodaj(f, "Opis", "Zamjena ulja", "Opis", "Zamjena ulja", "StupanjPDV", "25", "CIJENA", "20");
            Assert.Equal(20.0, Convert.ToDouble(Red(f, "Opis", "Zamjena ulja")["CIJENA"]));
            IzbrisiIZatvori(f, "Opis", "Zamjena ulja");
        }

        [Fact]
        public void KategorijaRadova()
        {
            Baza("AlmeNixTestSifKatRad");
            var f = Otvori(new FormKategorijaRadova());
            Dodaj(f, "Kategorija", "Servis", "Kategorija", "Servis");
            IzbrisiIZatvori(f, "Kategorija", "Servis");
        }

        [Fact]
        public void Posta()
        {
            Baza("AlmeNixTestSifPosta");
            var f = Otvori(new FormPoste(false));
            // The handler is registered before the click because the postal code editor opens as a
            // modal dialog.
            Kad<FormPosteSifrant>(p =>
            {
                p.Controls.Find("textBoxBroj", true)[0].Text = "21000";
                p.Controls.Find("textBoxMjestoGrad", true)[0].Text = "Split";
                p.Controls.Find("textBoxDrzava", true)[0].Text = "HR";
                // A message is expected when OK is pressed, so it is set up before the click.
                Poruka();
                Klik(p, "buttonOK_Click");
            });
            Klik(f, "buttonDodaj_Click");
            Assert.True(Ima(f, "IME", "Split"));
            IzbrisiIZatvori(f, "IME", "Split");
        }

        [Fact]
        public void Skladiste()
        {
            Baza("AlmeNixTestSifSkladiste");
            var f = Otvori(new FormSkladista());
            Dodaj(f, "IME", "Trgovina 2", "IME", "Trgovina 2");
            // A fresh database holds warehouse 1, so the new warehouse gets ID 2.
            Assert.Equal("2", Red(f, "IME", "Trgovina 2")["ID"].ToString());
            IzbrisiIZatvori(f, "IME", "Trgovina 2");
        }

        [Fact]
        public void Zaposleni()
        {
            Baza("AlmeNixTestSifZaposleni");
            var f = Otvori(new FormZaposleni());
            // level "Voditelj" is stored as access level 5 with the login
            Dodaj(f, "PREZIME", "Marić", "IME", "Marko", "PREZIME", "Marić", "KORISNIK", "marko", "LOZINKA", "1234", "RAZINA", 1);
            Assert.Equal(5L, DataManager.SelectInt("SELECT RAZINA_PRISTUPA FROM KORISNICI WHERE KORISNIK = 'marko' AND LOZINKA = '1234'"));
            IzbrisiIZatvori(f, "PREZIME", "Marić");
            // Deleting the employee must also delete the login.
            Assert.Equal(0L, DataManager.SelectInt("SELECT COUNT(*) FROM KORISNICI WHERE KORISNIK = 'marko'"));
        }

        [Fact]
        public void Dobavljac()
        {
            Baza("AlmeNixTestSifDobavljac");
            var f = Otvori(new FormDobavljaci());
            Dodaj(f, "NAZIV", "Veletrgovina d.d.", "NAZIV", "Veletrgovina d.d.", "OIB", "22222222222");
            IzbrisiIZatvori(f, "NAZIV", "Veletrgovina d.d.");
        }

        [Fact]
        public void PoreznaGrupa()
        {
            Baza("AlmeNixTestSifPorGrupa");
            var f = Otvori(new FormPorezneGrupe());
            Dodaj(f, "IME", "PDV 10", "IME", "PDV 10", "PDV", "10");
            // In a fresh database the new group gets ID 5, and its VAT must read back as 10.
            Assert.Equal(10.0, new PoreznaGrupaManager().vratiPoreznuGrupu(5).Pdv);
            IzbrisiIZatvori(f, "IME", "PDV 10");
        }

        /// <summary>The invoice window's vehicle choice adds one through FormVozila and gets it back ticked; a later change keeps its power.</summary>
        [Fact]
        public void VoziloIzIzboraVozila()
        {
            Baza("AlmeNixTestSifVozilo");
            var vozila = new List<Vozilo>();
            var izbor = new FormIzboVozilaCheckbox(vozila);
            // The handlers are nested because FormVozila opens from inside the modal vehicle
            // choice.
            Kad<FormIzboVozilaCheckbox>(x =>
            {
                Kad<FormVozila>(v =>
                {
                    Dodaj(v, "REGISTRACIJA", "ZG-123-AB", "REGISTRACIJA", "ZG-123-AB", "MARKA", "Škoda", "KW", "85");
                    Klik(v, "buttonIzaberi_Click");
                });
                Klik(x, "buttonUnos_Click");
                Klik(x, "buttonOK_Click");
            });
            Assert.Equal(DialogResult.OK, izbor.ShowDialog());
            // The vehicle picked in FormVozila must end up in the list passed to the choice
            // window.
            Assert.Equal("ZG-123-AB", vozila.Single().registracija);
            var f = Otvori(new FormVozila());
            // a change of colour keeps the power the editor opens with
            Oznaci(f, "REGISTRACIJA", "ZG-123-AB");
            Unos("BOJA", "Crvena");
            Klik(f, "buttonPromijeni_Click");
            Assert.Equal("85", Red(f, "REGISTRACIJA", "ZG-123-AB")["KW"].ToString());
            IzbrisiIZatvori(f, "REGISTRACIJA", "ZG-123-AB");
        }

        [Fact]
        public void OdnosArtikalaIUsluga()
        {
            Baza("AlmeNixTestSifGraf");
            int g = DateTime.Now.Year;
            // The invoice totals 400, with 300 for items and 100 for work: 300/400 is 75,0 % and
            // 100/400 is 25,0 %.
            DataManager.ExecuteNonQuery(Konstante.connString, "INSERT INTO RACUN (ID, GODINA, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, UKUPNO, UKUPNO_MATERIJAL, UKUPNO_RADOVI) " +
                "VALUES (1, " + g + ", 1, 0, 1, '" + g + "-03-05', 400, 300, 100)", true);
            using (var f = Otvori(new FormOdnosRadaIMaterijala()))
            {
                string ukupno = f.Controls.Find("labelUkupno", true)[0].Text;
                // The percentages are shown with a decimal comma.
                Assert.Contains("75,0 %", ukupno);
                Assert.Contains("25,0 %", ukupno);
            }
        }

        /// <summary>A customer, an item in category 1 with tax group 1, a service with tax group 2.</summary>
        static void Podaci(params string[] josSql)
        {
            // The customer gets ID 5, which the offer rows use. Item A1 has tax group 1 and
            // service 1 has tax group 2, as the picker test checks.
            Assert.True(DataManager.ExecuteNonQuery(Konstante.connString, new[] {
                "INSERT INTO FIZICKA (ID, PRAVNA, NAZIV, IME_PREZIME_NAZIV, OIB, POSTA) VALUES (5, 1, 'Kupac d.o.o.', 'Kupac d.o.o.', '12345678903', 1)",
                "INSERT INTO KATEGORIJA_MATERIJALA (KategorijaID, SifraKategorije, Kategorija) VALUES (1, 1, 'Pića')",
                "INSERT INTO MATERIJALI (MaterijalID, Materijal, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID) VALUES ('A1', 'Sok od jabuke', 'kom', 1, 25, 1)",
                "INSERT INTO RADOVI (RadoviID, Opis, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID) VALUES (1, 'Zamjena ulja', 'h', 1, 25, 2)" }.Concat(josSql).ToArray(), true) > 0);
        }

        static void Izaberi(FormSifrarnik f, string stupac, string vrijednost)
        {
            // The handler marks the row and picks it. The dialog must close with OK and hand the
            // record over through Posrednik.
            Kad<FormSifrarnik>(x => { Oznaci(x, stupac, vrijednost); Klik(x, "buttonIzaberi_Click"); });
            Assert.Equal(DialogResult.OK, f.ShowDialog());
        }

        [Fact]
        public void IzborVracaZapisPozivatelju()
        {
            Baza("AlmeNixTestSifIzbor");
            Podaci();
            // FormIzradaRacuna/FormIzradaPonude open the list searched by what was typed
            var m = new FormMaterijali("jabuk");
            Izaberi(m, "MaterijalID", "A1");
            // The search "jabuk" leaves only A1 listed.
            Assert.Single(Lista(m));
            Assert.Equal("Sok od jabuke", Posrednik.materijal.MaterijalOpis);
            Izaberi(new FormRadovi("1"), "Opis", "Zamjena ulja");
            Assert.Equal(2L, Posrednik.rad.PoreznaGrupaID);
            // A fresh database already holds Zagreb 10000, the warehouse with ID 1 and the
            // employee Admin with ID 1.
            Izaberi(new FormPoste(false), "IME", "Zagreb");
            Assert.Equal("10000", Posrednik.posta.Broj);
            Izaberi(new FormSkladista(), "ID", "1");
            Assert.Equal(1, Posrednik.skladiste.Id);
            Izaberi(new FormZaposleni(), "ID", "1");
            Assert.Equal("Admin", Posrednik.zaposleni.Ime);
            // Enter in the search box of a picker with one match picks it (GlavniForm's "Izrada ponude" picker)
            Posrednik.fizicka = null;
            var s = new FormStranka(true);
            Kad<FormStranka>(x =>
            {
                var trazi = x.Controls.Find("textBoxTrazi", true)[0];
                trazi.Text = "Kupac";
                x.ActiveControl = trazi;
                // A key-down message for Enter, handed to ProcessCmdKey as a real key press would
                // be. The one match "Kupac d.o.o." must be picked.
                Message msg = Message.Create(x.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
                Klik(x, "ProcessCmdKey", msg, Keys.Enter);
            });
            Assert.Equal(DialogResult.OK, s.ShowDialog());
            Assert.Equal("12345678903", Posrednik.fizicka.OIB);
            Gotovo();
        }

        /// <summary>The editor's OK with these values is refused with a message; its text.</summary>
        static string Odbij(FormSifrarnik f, params object[] polja)
        {
            // The editor's OK is refused, and the last message shown is returned.
            UnosOdbijen(polja);
            Klik(f, "buttonDodaj_Click");
            return poruke.Last();
        }

        [Fact]
        public void PogresanZapisSeOdbija()
        {
            Baza("AlmeNixTestSifGreske");
            Podaci();
            var m = Otvori(new FormMaterijali(true, -1));
            Assert.Contains("Naziv", Odbij(m, "MaterijalID", "A2"));                         // required name empty
            Assert.Contains("A1", Odbij(m, "MaterijalID", "A1", "Materijal", "Isti"));        // code already there
            Assert.Contains("Masa", Odbij(m, "MaterijalID", "A3", "Materijal", "X", "MASA", "abc"));
            // Refused entries add nothing: only A1 stays listed.
            Assert.Single(Lista(m));
            m.Close();

            var s = Otvori(new FormStranka(true));
            Assert.Contains("Naziv", Odbij(s, "OIB", "11111111111"));                         // a legal person needs its name
            // An OIB of 3 digits is refused, with a message naming the 11 digits required.
            Assert.Contains("11", Odbij(s, "NAZIV", "Krivi OIB", "OIB", "123"));
            Assert.Single(Lista(s));
            s.Close();

            var z = Otvori(new FormZaposleni());
            Odbij(z, "IME", "Marko", "PREZIME", "Marić", "KORISNIK", "marko");                 // user name without password
            Odbij(z, "IME", "Marko", "PREZIME", "Marić", "KORISNIK", "marko", "LOZINKA", "admin"); // another user's password
            // Only the default employee stays listed.
            Assert.Single(Lista(z));
            z.Close();
            Gotovo();
        }

        [Fact]
        public void ZapisKojiSeKoristiSeNeBrise()
        {
            Baza("AlmeNixTestSifKoristi");
            // Offer 1 refers to customer 5, item A1 and service 1, so each of them is in use.
            Podaci("INSERT INTO PONUDA (ID, REDNI_BROJ, STRANKA, ZAPOSLENI) VALUES (1, 1, 5, 1)",
                "INSERT INTO PONUDA_POSTAVKA_MATERIJALI (ID, PONUDA, MATERIJALI_ID, KOLICINA) VALUES (1, 1, 'A1', 1)",
                "INSERT INTO PONUDA_POSTAVKA_RADOVI (ID, PONUDA, RADOVI_ID, KOLICINA) VALUES (1, 1, 1, 1)");
            var zapisi = new List<Tuple<FormSifrarnik, string, string>> {
                Tuple.Create((FormSifrarnik)new FormStranka(true), "ID", "5"),             // on an offer
                Tuple.Create((FormSifrarnik)new FormMaterijali(true, -1), "MaterijalID", "A1"),
                Tuple.Create((FormSifrarnik)new FormRadovi(), "RadoviID", "1"),
                Tuple.Create((FormSifrarnik)new FormKategorijaMaterijala(), "KategorijaID", "1"), // holds the item
                Tuple.Create((FormSifrarnik)new FormPorezneGrupe(), "ID", "1"),           // the item's tax group
                Tuple.Create((FormSifrarnik)new FormPoste(false), "IME", "Zagreb"),       // employee 1 lives there
                Tuple.Create((FormSifrarnik)new FormSkladista(), "ID", "1"),              // the default warehouse
                Tuple.Create((FormSifrarnik)new FormZaposleni(), "ID", "1") };            // the default employee
            foreach (var z in zapisi)
            {
                Otvori(z.Item1);
                Izbrisi(z.Item1, z.Item2, z.Item3, true);
                // After the delete attempt the record must still be listed.
                Assert.True(Ima(z.Item1, z.Item2, z.Item3), z.Item1.GetType().Name + " deleted " + z.Item3);
                z.Item1.Close();
            }
            Gotovo();
        }
    }
}
