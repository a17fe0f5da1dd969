/*
 * Checks the entered user name and password against the employees ZaposleniManager returns. On
 * success it sets the logged-in employee and role flags in Posrednik, records the login and closes
 * with OK. Wrong attempts are counted across clicks and Enter presses; the third one closes the
 * window with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Prijava u program korisničkim imenom i lozinkom iz KORISNICI (kako ih čita ZaposleniManager). Uspjela prijava
    /// postavlja prijavljenog zaposlenog i njegove ovlasti u Posrednik, bilježi se u PRIJAVA_U_PROGRAM i zatvara prozor s
    /// OK; nakon tri pogrešna pokušaja prozor se zatvara s Cancel.
    /// </summary>
    public partial class FormPrijava : FormParent
    {
        private const int najviseBrojPokusaja = 3;
        /// <summary>
        /// Counts failed attempts for the whole life of this window and is never reset.
        /// </summary>
        private int brojPogresnihPokusaja = 0;

        public FormPrijava()
        {
            InitializeComponent();
            labelHeader.Text = Konstante.GetTranslation("LoginInAlmeNix");
            labelTvrtka.Text = PodaciOTvrtci.Naziv;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            textBoxKorisnickoIme.Click += new EventHandler(textBox_Click);
            textBoxLozinka.Click += new EventHandler(textBox_Click);
            disableResizing();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The user name is trimmed, but the password is used exactly as typed.
            string greska = prijava(textBoxKorisnickoIme.Text.Trim(), textBoxLozinka.Text);
            if (greska == "")
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // The password field is cleared after every failed attempt.
            textBoxLozinka.Text = "";
            // The counter is incremented before the comparison. Attempts 1 and 2 show the error,
            // and attempt 3 shows only the three-times message and cancels.
            if (++brojPogresnihPokusaja >= najviseBrojPokusaja)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageWrongPassword3Times"));
                DialogResult = DialogResult.Cancel;
                return;
            }
            Konstante.porukaUpozorenja(greska);
            textBoxLozinka.Focus();
        }

        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password field submits the login. SuppressKeyPress keeps the key out of
            // the text box, and every other key goes to the base handling.
            if (Konstante.enterKeyDown(e) && ActiveControl == textBoxLozinka)
            {
                e.SuppressKeyPress = true;
                buttonOK_Click(sender, e);
                return;
            }
            base.FormParent_KeyDown(sender, e);
        }

        /// <summary>
        /// Provjerava korisnika; kad je ispravan i aktivan, postavlja Posrednik.defaultZaposleni i ovlasti (gazda po
        /// KORISNICI.GAZDA, administrator, voditelj i voditelj7 po RAZINA_PRISTUPA) i bilježi prijavu. Vraća "" ili poruku
        /// o grešci.
        /// </summary>
        public string prijava(string korisnickoIme, string lozinka)
        {
            if (string.IsNullOrEmpty(korisnickoIme) || string.IsNullOrEmpty(lozinka))
                return Konstante.GetTranslation("MessageUsernameOrPasswordCannotBeEmpty");

            ZaposleniManager zm = new ZaposleniManager();
            Zaposleni[] korisnici = zm.VratiZaposleneKaoObjekte();
            if (korisnici.Length == 0)
                return Konstante.GetTranslation("YouDontHaveAnyUserInBase");
            // The user name match ignores case, but the password must match exactly. The first
            // matching employee is taken.
            Zaposleni korisnik = korisnici.FirstOrDefault(k => string.Equals(k.korisnickoIme, korisnickoIme, StringComparison.OrdinalIgnoreCase) && k.korisnickaLozinka == lozinka);
            if (korisnik == null)
                return Konstante.GetTranslation("MessageWrongUserNameOrPassword");
            if (!korisnik.aktivni)
                return Konstante.GetTranslation("MessageInactiveUser");

            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT RAZINA_PRISTUPA FROM KORISNICI WHERE KORISNIK = @KORISNIK", "KORISNICI",
                new List<SqlParameter> { new SqlParameter("@KORISNIK", korisnik.korisnickoIme) });
            // The access level is read by user name. A missing row or a NULL level falls back to
            // Default.
            int razina = dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value ? Convert.ToInt32(dt.Rows[0][0]) : (int)UserLevelEnum.Default;

            Posrednik.defaultZaposleni = zm.vratiZaposlenog(korisnik.Id, true);
            Posrednik.gazdaUlogiran = korisnik.korisnikGazda;
            // Razine su one koje upisuje ZaposleniManager.unosKorisnickihPodataka: 5 voditelj, 7 voditelj7, 10 vlasnik/administrator.
            Posrednik.adminUlogiran = razina >= (int)UserLevelEnum.Admin;
            // The manager flags need exact levels 5 and 7, while admin covers Admin and above.
            Posrednik.voditeljUlogiran = razina == 5;
            Posrednik.voditelj7Ulogiran = razina == 7;
            // The login is recorded only after all Posrednik fields are set.
            zm.prijavaUProgram();
            Konstante.loggerAlmeNix.Debug("FormPrijava: prijavljen " + korisnik.korisnickoIme + ", razina " + razina);
            return "";
        }
    }
}
