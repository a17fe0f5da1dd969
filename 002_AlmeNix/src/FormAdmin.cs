/*
 * Lets an administrator or owner give active employees login credentials, list existing accounts
 * and delete them, and opens the company settings and database archive dialogs. On load, the form
 * closes itself unless one of the two login flags in Posrednik is set; otherwise it fills the
 * employee combo box and the account grid. The korisnici array and the grid rows are rebuilt
 * together by osvjeziKorisnike, so a grid row index is also an index into the array. Every add or
 * delete calls it afterwards to keep the two aligned.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Administracija (samo za prijavljenog administratora ili vlasnika): korisnici programa (prijavni podaci
    /// zaposlenih u KORISNICI), podaci o tvrtci i postavke, arhiviranje podataka.
    /// </summary>
    public partial class FormAdmin : FormParent
    {
        private readonly ZaposleniManager zaposleniManager = new ZaposleniManager();
        /// <summary>
        /// Accounts shown in the grid, row for row; it starts as an empty array rather than null
        /// until osvjeziKorisnike fills it.
        /// </summary>
        private Zaposleni[] korisnici = new Zaposleni[0];

        public FormAdmin()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            userControlButtonAdd1.buttonAdd.Click += new EventHandler(buttonDodaj_Click);
            userControlButtonDelete1.buttonDelete.Click += new EventHandler(buttonIzbrisi_Click);
            userControlButtonCancel1.buttonCancel.Click += (s, e) => Close();
            textBoxKorisnickoIme.Click += new EventHandler(textBox_Click);
            textBoxLozinka.Click += new EventHandler(textBox_Click);
        }

        private void FormAdmin_Load(object sender, EventArgs e)
        {
            if (!(Posrednik.adminUlogiran || Posrednik.gazdaUlogiran))
            {
                Konstante.porukaUpozorenja("Administracija je dostupna samo administratoru ili vlasniku.");
                // Close is queued with BeginInvoke rather than called directly, so it runs after
                // this Load handler has returned.
                BeginInvoke(new MethodInvoker(Close));
                return;
            }
            string[,] zaposleni = zaposleniManager.VratiIdIImeIPrezimeOIBAktivinih();
            // Column 0 of each returned row is converted to the item id, and columns 1 and 2 are
            // joined with a space as the shown name; a null result leaves the combo box empty.
            for (int i = 0; zaposleni != null && i < zaposleni.GetLength(0); i++)
                comboBoxZaposleni.Items.Add(new Konstante.ComboboxItem(Convert.ToInt64(zaposleni[i, 0]), zaposleni[i, 1] + " " + zaposleni[i, 2]));
            if (comboBoxZaposleni.Items.Count > 0)
                comboBoxZaposleni.SelectedIndex = 0;
            osvjeziKorisnike();
        }

        private void osvjeziKorisnike()
        {
            // The manager's cache is reloaded first so that the array reflects accounts just added
            // or deleted.
            zaposleniManager.OsvjeziZaposlenUCachuZaposleneKaoObjekte();
            korisnici = zaposleniManager.VratiZaposleneKaoObjekte();
            dataGridViewKorisnici.Rows.Clear();
            foreach (Zaposleni z in korisnici)
                dataGridViewKorisnici.Rows.Add(z.korisnickoIme, z.Ime + " " + z.Prezime, z.korisnikGazda ? "DA" : "NE", z.aktivni ? "DA" : "NE");
        }

        /// <summary>
        /// Prijavni podaci za zaposlenog; korisničko ime i lozinka moraju biti jedinstveni (lozinka je i šifra konobara).
        /// Vraća "" ili poruku o grešci.
        /// </summary>
        public string dodajKorisnika(long zaposleniId, string korisnickoIme, string lozinka, bool gazda, bool voditelj)
        {
            // Validation returns at the first failure: first an empty username or password, then a
            // username or password already in use. Only when both checks pass are the credentials
            // stored and an empty string returned.
            if (string.IsNullOrEmpty(korisnickoIme) || string.IsNullOrEmpty(lozinka))
                return Konstante.GetTranslation("MessageUsernameOrPasswordCannotBeEmpty");
            if (zaposleniManager.korisnickoImeIliPasswordSeVecKoristi(korisnickoIme, lozinka))
                return "Korisničko ime ili lozinka već se koristi.";
            zaposleniManager.unosKorisnickihPodataka(korisnickoIme, lozinka, zaposleniId, gazda, voditelj, false);
            return "";
        }

        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            Konstante.ComboboxItem zaposleni = comboBoxZaposleni.SelectedItem as Konstante.ComboboxItem;
            if (zaposleni == null)
            {
                Konstante.porukaUpozorenja("Izaberite zaposlenog.");
                return;
            }
            // The username is trimmed but the password is passed as typed, so surrounding spaces
            // stay part of the password.
            string greska = dodajKorisnika((long)zaposleni.Value, textBoxKorisnickoIme.Text.Trim(), textBoxLozinka.Text, checkBoxGazda.Checked, checkBoxVoditelj.Checked);
            if (greska != "")
            {
                Konstante.porukaUpozorenja(greska);
                return;
            }
            textBoxKorisnickoIme.Text = textBoxLozinka.Text = "";
            osvjeziKorisnike();
        }

        private void buttonIzbrisi_Click(object sender, EventArgs e)
        {
            if (dataGridViewKorisnici.CurrentRow == null)
                return;
            // This lookup is valid only because osvjeziKorisnike fills korisnici and the grid rows
            // in the same order.
            Zaposleni z = korisnici[dataGridViewKorisnici.CurrentRow.Index];
            // The account is compared by username with the logged-in employee, so the current user
            // cannot remove their own login.
            if (z.korisnickoIme == Posrednik.defaultZaposleni.korisnickoIme)
            {
                Konstante.porukaUpozorenja("Ne možete izbrisati korisnika s kojim ste prijavljeni.");
                return;
            }
            if (Konstante.porukaUpozorenjaYes_No("Izbrisati prijavne podatke korisnika " + z.korisnickoIme + "?") == DialogResult.OK)
            {
                // The account is identified by both its username and its password as loaded into
                // korisnici.
                zaposleniManager.brisanjeKorisnickihPodataka(z.korisnickoIme, z.korisnickaLozinka);
                osvjeziKorisnike();
            }
        }

        private void buttonPostavke_Click(object sender, EventArgs e)
        {
            new Adminstracija.FormAdministrcijaPodaciOTvtrciPostavke().ShowDialog();
        }

        private void buttonArhiva_Click(object sender, EventArgs e)
        {
            new FormArhivaPodataka().ShowDialog();
        }
    }
}
