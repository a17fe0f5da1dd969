/*
 * Saves one business premises record as a new POSLOVNI_PROSTOR row. The parameterless constructor
 * sets up the form for the language in use: the OIB default, the Slovenian-only fields and the
 * form's height. The other two constructors build on it and pre-fill the fields from existing
 * values. postaviVrstu enables either the address fields or the other-kind fields, depending on
 * the check box. buttonOK_Click validates the input, inserts the row with a fresh GUID, and closes
 * the form only when the insert succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace AlmeNix.Fiskalizacija
{
    /// <summary>
    /// Entry of a business premises record (POSLOVNI_PROSTOR): its mark, working hours and address,
    /// or another kind of premises without an address. A change is a new record with its own date
    /// of application, so every constructor saves a new row; the old values only fill the fields.
    /// The new row's ID is left in guid for the caller.
    /// </summary>
    public partial class FormPoslovniProstorSifrant : FormParent
    {
        public string guid;

        /// <summary>A new premises with an address; the other kind can be chosen with the check box.</summary>
        public FormPoslovniProstorSifrant()
        {
            InitializeComponent();
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            this.labelHeader.Text = this.Text;
            // The fiscal OIB is preferred; the company's general OIB is used only when no fiscal
            // OIB is set.
            textBoxOIB.Text = string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OIB) ? PodaciOTvrtci.OIB : PodaciOTvrtci.FISKAL_OIB;
            // The Slovenian premises alone carry the land-register data and the kind of a movable premises.
            bool slo = PodaciOTvrtci.jezikSlovenski;
            labelKatastarskaOpcina.Visible = textBoxKatastarskaOpcina.Visible = slo;
            labelBrojZgrade.Visible = textBoxBrojZgrade.Visible = slo;
            labelBrojDijelaZgrade.Visible = textBoxBrojDijelaZgrade.Visible = slo;
            labelVrstaPokretnogPP.Visible = comboBoxVrstaPokretnogPP.Visible = slo;
            // The client height shrinks by the distance from the bottom of textBoxOpcina to the
            // bottom of comboBoxVrstaPokretnogPP, so the hidden Slovenian fields leave no empty
            // band.
            if (!slo)
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - (comboBoxVrstaPokretnogPP.Bottom - textBoxOpcina.Bottom));
            // Index 0 is the default kind; the third constructor replaces it only with a value the
            // list contains.
            comboBoxVrstaPokretnogPP.SelectedIndex = 0;
            // The fields start enabled or disabled to match the check box's initial state.
            postaviVrstu();
            disableResizing();
        }

        /// <summary>A premises with an address, the fields filled from an existing record.</summary>
        public FormPoslovniProstorSifrant(string radnoVrijeme, string oznakaPoslovnogProstora, string ulica, string kucniBroj, string dodatakKucnomBroju,
            string brojPoste, string naselje, string opcina, string katastarskaOpcina, string brojZgrade, string brojDijelaZgrade)
            : this()
        {
            // The chained this() has already run, so these values overwrite its defaults. The date
            // of application is not among the parameters and still comes from the date picker.
            textBoxRadnoVrijeme.Text = radnoVrijeme;
            textBoxOPP.Text = oznakaPoslovnogProstora;
            textBoxUlica.Text = ulica;
            textBoxKucniBroj.Text = kucniBroj;
            textBoxDodatakKB.Text = dodatakKucnomBroju;
            textBoxBrojPoste.Text = brojPoste;
            textBoxNaselje.Text = naselje;
            textBoxOpcina.Text = opcina;
            textBoxKatastarskaOpcina.Text = katastarskaOpcina;
            textBoxBrojZgrade.Text = brojZgrade;
            textBoxBrojDijelaZgrade.Text = brojDijelaZgrade;
        }

        /// <summary>Another kind of premises (no address), the fields filled from an existing record.</summary>
        public FormPoslovniProstorSifrant(bool ostaliTipovi, string ostaliTipoviPoslovnogProstora, string vrstaPokretnogPoslovnogProstora)
            : this()
        {
            checkBoxOstaliTipovi.Checked = ostaliTipovi;
            textBoxOstaliTipovi.Text = ostaliTipoviPoslovnogProstora;
            // A kind that is not in the list leaves the default chosen by the base constructor.
            if (comboBoxVrstaPokretnogPP.Items.Contains(vrstaPokretnogPoslovnogProstora))
                comboBoxVrstaPokretnogPP.SelectedItem = vrstaPokretnogPoslovnogProstora;
        }

        private void checkBoxOstaliTipovi_CheckedChanged(object sender, EventArgs e)
        {
            postaviVrstu();
        }

        /// <summary>Either the address fields or those of the other kind of premises are open.</summary>
        void postaviVrstu()
        {
            bool ostali = checkBoxOstaliTipovi.Checked;
            // The land-register fields count as part of the address, so they are closed together
            // with the street and post fields.
            foreach (TextBox t in new TextBox[] { textBoxUlica, textBoxKucniBroj, textBoxDodatakKB, textBoxBrojPoste, textBoxNaselje, textBoxOpcina,
                textBoxKatastarskaOpcina, textBoxBrojZgrade, textBoxBrojDijelaZgrade })
                t.Enabled = !ostali;
            textBoxOstaliTipovi.Enabled = ostali;
            comboBoxVrstaPokretnogPP.Enabled = ostali;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form; guid keeps whatever value it had.
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The checks run in this order, and the first failure shows its message and returns
            // without saving. The OIB must be exactly 8 characters in Slovenia or 11 otherwise,
            // after trimming; only the length is checked.
            bool ostali = checkBoxOstaliTipovi.Checked;
            int duljinaOIB = PodaciOTvrtci.jezikSlovenski ? 8 : 11;
            if (textBoxOIB.Text.Trim().Length != duljinaOIB)
            {
                Konstante.porukaKriviFormatUpisa(labelOIB.Text);
                return;
            }
            if (string.IsNullOrEmpty(textBoxOPP.Text.Trim()))
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno(labelOPP.Text);
                return;
            }
            // The description of the other kind is required only when that kind is chosen.
            if (ostali && string.IsNullOrEmpty(textBoxOstaliTipovi.Text.Trim()))
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno(labelOstaliTipovi.Text);
                return;
            }

            // guid is set before the insert because the same value is the row's ID.
            guid = Guid.NewGuid().ToString();
            // FISKALIZIRAN, SYNC_WITH_SERVER and AKTIVNI are written as 0, so a new row starts
            // unfiscalized, unsynced and inactive.
            string sql = "INSERT INTO POSLOVNI_PROSTOR (ID, DATUM_PRIMJENE, RADNO_VRIJEME, OIB, OPP, ULICA, KUCNI_BROJ, DODATAK_KB, BROJ_POSTE, NASELJE, OPCINA, " +
                "OSTALI_TIPOVI_PP, OZNAKA_ZATVARANJA, FISKALIZIRAN, SYNC_WITH_SERVER, AKTIVNI, KATASTARSKA_OPCINA, BROJ_ZGRADE, BROJ_DIJELA_ZGRADE, VRSTA_POKRETNOG_PP) " +
                "VALUES (@id, @datum, @radnoVrijeme, @oib, @opp, @ulica, @kb, @dodatak, @posta, @naselje, @opcina, @ostali, @zatvaranje, 0, 0, 0, @katastarska, @zgrada, @dioZgrade, @vrsta)";
            // Whichever group of fields is closed is stored as empty strings, whatever text the
            // boxes still hold. @vrsta is filled only for another kind of premises in Slovenia; a
            // Croatian premises of another kind stores "" even though the combo box has index 0
            // selected.
            List<SqlParameter> parametri = new List<SqlParameter> {
                new SqlParameter("@id", guid),
                new SqlParameter("@datum", dateTimePickerDatumPrimjene.Value.Date),
                new SqlParameter("@radnoVrijeme", textBoxRadnoVrijeme.Text.Trim()),
                new SqlParameter("@oib", textBoxOIB.Text.Trim()),
                new SqlParameter("@opp", textBoxOPP.Text.Trim()),
                new SqlParameter("@ulica", ostali ? "" : textBoxUlica.Text.Trim()),
                new SqlParameter("@kb", ostali ? "" : textBoxKucniBroj.Text.Trim()),
                new SqlParameter("@dodatak", ostali ? "" : textBoxDodatakKB.Text.Trim()),
                new SqlParameter("@posta", ostali ? "" : textBoxBrojPoste.Text.Trim()),
                new SqlParameter("@naselje", ostali ? "" : textBoxNaselje.Text.Trim()),
                new SqlParameter("@opcina", ostali ? "" : textBoxOpcina.Text.Trim()),
                new SqlParameter("@ostali", ostali ? textBoxOstaliTipovi.Text.Trim() : ""),
                new SqlParameter("@zatvaranje", checkBoxOznakaZatvaranja.Checked),
                new SqlParameter("@katastarska", ostali ? "" : textBoxKatastarskaOpcina.Text.Trim()),
                new SqlParameter("@zgrada", ostali ? "" : textBoxBrojZgrade.Text.Trim()),
                new SqlParameter("@dioZgrade", ostali ? "" : textBoxBrojDijelaZgrade.Text.Trim()),
                new SqlParameter("@vrsta", ostali && PodaciOTvrtci.jezikSlovenski ? comboBoxVrstaPokretnogPP.Text : "") };
            // If the insert fails, guid goes back to null so the caller sees no new ID, and the
            // form stays open for another try.
            if (!DataManager.ExecuteNonQueryParam(Konstante.connString, sql, "POSLOVNI_PROSTOR", parametri))
            {
                guid = null;
                return;
            }
            // OK is returned only after a successful insert, so a caller that gets OK can use
            // guid.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Forwards clicks on the text boxes to the shared handler in FormParent.
        /// </summary>
        private void textBox_Click_1(object sender, EventArgs e)
        {
            base.textBox_Click(sender, e);
        }
    }
}
