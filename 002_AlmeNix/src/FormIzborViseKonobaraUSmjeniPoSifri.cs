/*
 * Asks for a numeric password and identifies the employee who owns it. The constructor loads the
 * employee list once. On load, and after each failed attempt, provjeri focuses the text box and,
 * if the virtual keyboard is enabled, opens it and submits the result. The OK button, Enter, the
 * keyboard dialogs and the text box click all end in buttonPotvrdi_Click. A match fills the public
 * fields and closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using Common;

namespace AlmeNix
{
    public class FormIzborViseKonobaraUSmjeniPoSifri : FormParent
    {
        /// <summary>
        /// These four public fields are set only on a match, so callers should read them only after
        /// DialogResult is OK.
        /// </summary>
        public long zaposleniId;
        public string zaposleniImePrezime;
        public string OIB;
        public bool gazda;
        /// <summary>
        /// This is a snapshot taken in the constructor, so later changes to employees are not seen
        /// here.
        /// </summary>
        private Zaposleni[] zaposleniKorisnici;

        private FormTipkovnicaNumericna tipkovnica = new FormTipkovnicaNumericna();
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSifra;
        private UserControlButtonOK userControlButtonOK1;
        private System.ComponentModel.IContainer components = null;

        public FormIzborViseKonobaraUSmjeniPoSifri(ZaposleniManager zapMan)
        {
            InitializeComponent();

            this.labelHeader.Text = this.Text;
            userControlButtonOK1.buttonOK.Click += new System.EventHandler(buttonPotvrdi_Click);

            disableResizing();

            zaposleniKorisnici = zapMan.VratiZaposleneKaoObjekte();
            tipkovnica.setirajHeader(" " + Konstante.GetTranslation("EnterPassword") + " ");
            tipkovnica.setirajVrstuZaPassword(true);

        }
        private void FormIzborNacinaPlacanja_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                // Esc closes with No rather than Cancel, so callers testing for OK treat it as a
                // refusal.
                this.DialogResult = DialogResult.No;
            }
            else if (Konstante.enterKeyDown(e))
            {
                buttonPotvrdi_Click(sender, e);
            }
        }
        private void FormIzborViseKonobaraUSmjeni_Load(object sender, EventArgs e)
        {
            textBoxSifra.Text = string.Empty;
            provjeri();
        }

        private void provjeri()
        {
            this.ActiveControl = (Control)(this.textBoxSifra);
            // Without the virtual keyboard, the user types in the text box and confirms with Enter
            // or OK.
            if (PodaciOTvrtci.koristiVirtualnuTipkovnicu)
            {
                tipkovnica.setirajText(string.Empty);
                if (tipkovnica.ShowDialog() == DialogResult.OK)
                {

                    this.textBoxSifra.Text = this.tipkovnica.text;
                    buttonPotvrdi_Click(null, null);
                }
            }
        }

        private void buttonPotvrdi_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < zaposleniKorisnici.Length; i++)
            {
                // The first active employee whose stored password equals the trimmed input wins.
                // For example, input " 1234 " matches "1234".
                if ((zaposleniKorisnici[i].aktivni) && (zaposleniKorisnici[i].korisnickaLozinka == textBoxSifra.Text.Trim()))
                {
                    this.zaposleniId = zaposleniKorisnici[i].Id;
                    this.OIB = zaposleniKorisnici[i].OIB;
                    this.zaposleniImePrezime = zaposleniKorisnici[i].Ime + " " + zaposleniKorisnici[i].Prezime;
                    this.gazda = zaposleniKorisnici[i].korisnikGazda;
                    this.DialogResult = DialogResult.OK;
                    break;
                }
            }
            // On failure the box is cleared and provjeri runs again, so the virtual keyboard
            // reopens until a match or a cancel.
            if (this.DialogResult != DialogResult.OK)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageWrongPassword"));
                this.textBoxSifra.Text = string.Empty;
                provjeri();
            }
        }

        protected override void textBox_Click(object sender, EventArgs e)
        {
            if (PodaciOTvrtci.koristiVirtualnuTipkovnicu)
            {
                // A fresh keyboard is used here, and empty input is ignored rather than counted as
                // a wrong password.
                FormTipkovnicaNumericna tipkovnicica = new FormTipkovnicaNumericna();

                tipkovnicica.setirajVrstuZaPassword(true);
                if (tipkovnicica.ShowDialog() == DialogResult.OK)
                {

                    if (string.IsNullOrEmpty(tipkovnicica.text) == false)
                    {

                        this.textBoxSifra.Text = tipkovnicica.text;

                        buttonPotvrdi_Click(null, null);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIzborViseKonobaraUSmjeniPoSifri));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSifra = new System.Windows.Forms.TextBox();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxSifra
            // 
            resources.ApplyResources(this.textBoxSifra, "textBoxSifra");
            this.textBoxSifra.Name = "textBoxSifra";
            this.textBoxSifra.UseSystemPasswordChar = true;
            // 
            // userControlButtonOK1
            // 
            resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            // 
            // FormIzborViseKonobaraUSmjeniPoSifri
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxSifra);
            this.KeyPreview = true;
            this.Name = "FormIzborViseKonobaraUSmjeniPoSifri";
            this.Load += new System.EventHandler(this.FormIzborViseKonobaraUSmjeni_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIzborNacinaPlacanja_KeyDown);
            this.Controls.SetChildIndex(this.textBoxSifra, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
