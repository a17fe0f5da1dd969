/*
 * Tests the administration windows the way the main window's menu handlers open them, with Klik
 * entering text, pressing buttons and answering the modal windows that open. Klik.Modalni returns
 * the types of those modal windows in order, which the tests compare with the expected sequence.
 * Each test first calls Baza, which creates the same database name, reads the settings and sets
 * the language. Login state lives in the static Posrednik, so a test logs in with
 * FormPrijava.prijava before opening FormAdmin. The tests cover login refusals, the backup folder
 * setting, adding users and saving the company settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlmeNix;
using AlmeNix.Adminstracija;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Administration through its windows, constructed as GlavniForm's handlers construct them: the login's refusals,
    /// the backup, the program's users and the company settings.
    /// </summary>
    [Collection("Baza")]
    public class AdministracijaTests
    {
        static void Baza()
        {
            // All four tests use this one database name and call this method first.
            Konstante.connString = TestBaza.Nova("AlmeNixTestAdmin", true);
            new PostavkeIPodaciMan().procitajSvePodatke();
            Konstante.setLanguage();
        }

        static FormAdmin OtvoriAdmin()
        {
            // Shown inside Modalni: an empty list means the logged-in administrator got no refusal
            // message. Compare a manager's refusal below.
            var admin = new FormAdmin(); // as toolStripMenuItem2_Click
            Assert.Empty(Klik.Modalni(admin.Show));
            return admin;
        }

        [Fact]
        public void PrijavaOdbijaKrivuLozinkuATreciPutZatvaraProzor()
        {
            Baza();
            // Reset, because the static flag may still be set by another test's login.
            Posrednik.adminUlogiran = false;
            var prijava = new FormPrijava();
            // The password differs only in letter case, and it is refused with the
            // wrong-credentials message.
            Assert.Equal(Konstante.GetTranslation("MessageWrongUserNameOrPassword"), prijava.prijava("admin", "Admin"));
            // An empty password gets its own message instead of the wrong-credentials one.
            Assert.Equal(Konstante.GetTranslation("MessageUsernameOrPasswordCannotBeEmpty"), prijava.prijava("admin", ""));

            bool otvorenPoslijeDrugog = false;
            string lozinka = null;
            DialogResult poTrecem = DialogResult.None;
            // All three attempts happen inside the answer to the login dialog. Each failure shows
            // a message that Klik refuses.
            var prozori = Klik.Modalni(() => prijava.ShowDialog(), ("FormPrijava", f =>
            {
                Klik.Kontrola<TextBox>(f, "textBoxKorisnickoIme").Text = "admin";
                for (int i = 1; i <= 3; i++)
                {
                    Klik.Kontrola<TextBox>(f, "textBoxLozinka").Text = "krivo";
                    Klik.Gumb(f, "buttonOK");
                    if (i == 2)
                    {
                        // After the second failure the dialog is still open (no result) and its
                        // password field has been cleared.
                        otvorenPoslijeDrugog = f.DialogResult == DialogResult.None;
                        lozinka = Klik.Kontrola<TextBox>(f, "textBoxLozinka").Text;
                    }
                }
                poTrecem = f.DialogResult;
            }));
            // One login window followed by one message per failed attempt.
            Assert.Equal(new[] { "FormPrijava", "FormPorukeUpozorenja", "FormPorukeUpozorenja", "FormPorukeUpozorenja" }, prozori);
            Assert.True(otvorenPoslijeDrugog);
            Assert.Equal("", lozinka);
            Assert.Equal(DialogResult.Cancel, poTrecem);
            Assert.False(Posrednik.adminUlogiran);
            // No PRIJAVA_U_PROGRAM row is written for failed attempts.
            Assert.Equal(0L, DataManager.SelectInt("SELECT COUNT(*) FROM PRIJAVA_U_PROGRAM"));
        }

        [Fact]
        public void ArhivaSeZapisujeUIzabranuMapuKojuProgramPamti()
        {
            Baza();
            // A new folder under the temp path for each run, named with a dash-free GUID.
            string mapa = Path.Combine(Path.GetTempPath(), "almenix-arhiva-" + Guid.NewGuid().ToString("N"));
            var arhiva = new FormArhivaPodataka(); // as arhiviranjeToolStripMenuItem_Click
            arhiva.Show();
            Klik.Kontrola<TextBox>(arhiva, "textBoxPutanja").Text = mapa;
            // Pressing OK shows one message. Once the events run, the window hides.
            Assert.Equal(new[] { "FormPorukeUpozorenja" }, Klik.Modalni(() => Klik.Gumb(arhiva, "buttonOK")));
            Application.DoEvents();
            Assert.False(arhiva.Visible);
            string datoteka = Directory.GetFiles(mapa, "AlmeNix_*.bak").Single();
            // The backup is text containing the backtick-quoted korisnici table name, compared
            // without regard to case.
            Assert.Contains("`korisnici`", File.ReadAllText(datoteka), StringComparison.OrdinalIgnoreCase);
            // The chosen folder is stored under the ARHIVA_DRIVE_LETTER setting.
            Assert.Equal(mapa, new PostavkeIPodaciMan().procitajPodatak("ARHIVA_DRIVE_LETTER"));
            // The last-backup time in PodaciOTvrtci is updated to within a minute of now.
            Assert.True(DateTime.Now - PodaciOTvrtci.datumZadnjeArhive < TimeSpan.FromMinutes(1));

            // the next backup offers the same folder; one that cannot be made is refused and the window stays
            using (var druga = new FormArhivaPodataka())
            {
                druga.Show();
                var putanja = Klik.Kontrola<TextBox>(druga, "textBoxPutanja");
                Assert.Equal(mapa, putanja.Text);
                // A path below an existing file cannot become a folder, so this backup fails.
                putanja.Text = Path.Combine(datoteka, "podmapa");
                Assert.Equal(new[] { "FormPorukeUpozorenja" }, Klik.Modalni(() => Klik.Gumb(druga, "buttonOK")));
                Assert.True(druga.Visible);
                // The failed attempt leaves the stored folder as it was.
                Assert.Equal(mapa, new PostavkeIPodaciMan().procitajPodatak("ARHIVA_DRIVE_LETTER"));
            }
            Directory.Delete(mapa, true);
        }

        [Fact]
        public void KorisnikDodanUAdministracijiSePrijavljujeSVlastitomRazinom()
        {
            Baza();
            // An empty string means the login succeeded. The admin window below requires it.
            Assert.Equal("", new FormPrijava().prijava("admin", "admin"));
            using (var admin = OtvoriAdmin())
            {
                var korisnici = Klik.Kontrola<DataGridView>(admin, "dataGridViewKorisnici");
                // The fresh database holds a single user row.
                Assert.Equal(1, korisnici.Rows.Count);
                Klik.Kontrola<TextBox>(admin, "textBoxKorisnickoIme").Text = "pero";
                Klik.Kontrola<TextBox>(admin, "textBoxLozinka").Text = "tajna1";
                Klik.Kontrola<CheckBox>(admin, "checkBoxVoditelj").Checked = true;
                // No message appears, and the new user appears as the second grid row.
                Assert.Empty(Klik.Modalni(() => Klik.Gumb(admin, "buttonAdd")));
                Assert.Equal("pero", korisnici.Rows[1].Cells[0].Value);

                // the password is also the waiter's code: one already in use is refused
                Klik.Kontrola<TextBox>(admin, "textBoxKorisnickoIme").Text = "marko";
                Klik.Kontrola<TextBox>(admin, "textBoxLozinka").Text = "tajna1";
                // The same password used again is refused with a message, and the user count stays
                // 2.
                Assert.Equal(new[] { "FormPorukeUpozorenja" }, Klik.Modalni(() => Klik.Gumb(admin, "buttonAdd")));
                Assert.Equal(2L, DataManager.SelectInt("SELECT COUNT(*) FROM KORISNICI"));
            }

            // The new user logs in with only the manager flag set.
            Assert.Equal("", new FormPrijava().prijava("pero", "tajna1"));
            Assert.True(Posrednik.voditeljUlogiran && !Posrednik.adminUlogiran && !Posrednik.gazdaUlogiran);
            // a manager is no administrator: the window says so and closes
            var odbijen = new FormAdmin();
            // Load runs inside Modalni, through DoEvents, so its one refusal message is caught.
            // The extra DoEvents afterwards lets the window close.
            Assert.Equal(new[] { "FormPorukeUpozorenja" }, Klik.Modalni(() => { odbijen.Show(); Application.DoEvents(); }));
            Application.DoEvents();
            Assert.False(odbijen.Visible);
        }

        [Fact]
        public void PodaciOTvrtciSpremljeniUPostavkamaSeCitajuIPrikazuju()
        {
            Baza();
            Assert.Equal("", new FormPrijava().prijava("admin", "admin"));
            // Fills the seat address, the VAT choices and the plant address on the company tab,
            // then presses OK on the tab's save control.
            Action<Form> upisi = f =>
            {
                Klik.Kontrola<TextBox>(f, "textBoxNaziv").Text = "Nova tvrtka d.o.o.";
                Klik.Kontrola<TextBox>(f, "textBoxUlicaIBrojSjediste").Text = "Ilica";
                Klik.Kontrola<TextBox>(f, "textBoxKucniBrojSjediste").Text = "12";
                Klik.Kontrola<TextBox>(f, "textBoxKucniBrojDodatakSjediste").Text = "a";
                Klik.Kontrola<RadioButton>(f, "radioButtonPDV_da").Checked = true;
                Klik.Kontrola<RadioButton>(f, "radioButtonPdvPoNaplatiDa").Checked = true;
                Klik.Kontrola<TextBox>(f, "textBoxUlicaIBrojPogon").Text = "Vlaška 5";
                Klik.Kontrola<TextBox>(f, "textBoxBrojPostePogon").Text = "10000";
                Klik.Kontrola<TextBox>(f, "textBoxPostaNazivGradPogon").Text = "Zagreb";
                Klik.Gumb(Klik.Kontrola<Control>(f, "userControlButtonSaveOsnovniPodaci"), "buttonOK");
            };
            using (var admin = OtvoriAdmin())
                Assert.Equal(new[] { "FormAdministrcijaPodaciOTvtrciPostavke", "FormPorukeUpozorenjaUpit", "FormPorukeUpozorenja" },
                    Klik.Modalni(() => Prozori.Klik(admin, "buttonPostavke_Click"),
                        ("FormAdministrcijaPodaciOTvtrciPostavke", upisi), ("FormPorukeUpozorenjaUpit", f => Klik.Gumb(f, "buttonOK"))));

            // saved, re-read into PodaciOTvrtci (R-2: in the VAT system, VAT on collection)
            var pip = new PostavkeIPodaciMan();
            Assert.Equal("Nova tvrtka d.o.o.", PodaciOTvrtci.Naziv);
            // The street, house number and addition are saved as one value: "Ilica" + "12" + "a"
            // becomes "Ilica 12a".
            Assert.Equal("Ilica 12a", pip.procitajPodatak("Adresa"));
            // The plant address joins street, post code and town as "Vlaška 5, 10000 Zagreb".
            Assert.Equal("Vlaška 5, 10000 Zagreb", PodaciOTvrtci.AdresaPogon);
            // VAT system plus VAT on collection is stored as R-2.
            Assert.Equal("R-2", PodaciOTvrtci.R1_2original);
            Assert.True(PodaciOTvrtci.objektUSustavuPDVa && PodaciOTvrtci.OBRACUN_PREMA_NAPLACENOJ_NAKNADI);

            // and shown split back into its fields when the window opens again
            using (var postavke = new FormAdministrcijaPodaciOTvtrciPostavke())
            {
                postavke.Show();
                // On reopening, the stored address is split back into its street and addition
                // fields.
                Assert.Equal("Ilica", Klik.Kontrola<TextBox>(postavke, "textBoxUlicaIBrojSjediste").Text);
                Assert.Equal("a", Klik.Kontrola<TextBox>(postavke, "textBoxKucniBrojDodatakSjediste").Text);
                Assert.Equal("Vlaška 5", Klik.Kontrola<TextBox>(postavke, "textBoxUlicaIBrojPogon").Text);
                Assert.Equal("10000", Klik.Kontrola<TextBox>(postavke, "textBoxBrojPostePogon").Text);
                Assert.Equal("Zagreb", Klik.Kontrola<TextBox>(postavke, "textBoxPostaNazivGradPogon").Text);
                Assert.True(Klik.Kontrola<RadioButton>(postavke, "radioButtonPdvPoNaplatiDa").Checked);
            }

            // OK saves all tabs: the phone typed on the company tab outlives the e-invoice tab's copy of it
            Action<Form> telefon = f =>
            {
                // The phone is typed on the company tab, then OK is pressed on the window's other
                // OK control.
                Klik.Kontrola<TextBox>(f, "textBoxTel").Text = "01 2345 678";
                Klik.Gumb(Klik.Kontrola<Control>(f, "userControlButtonOK1"), "buttonOK");
            };
            using (var admin = OtvoriAdmin())
                Klik.Modalni(() => Prozori.Klik(admin, "buttonPostavke_Click"),
                    ("FormAdministrcijaPodaciOTvtrciPostavke", telefon), ("FormPorukeUpozorenjaUpit", f => Klik.Gumb(f, "buttonOK")));
            // The stored phone is the typed one, not the e-invoice tab's earlier copy.
            Assert.Equal("01 2345 678", pip.procitajPodatak("Tel"));
        }
    }
}
