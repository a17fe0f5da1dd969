/*
 * Builds an input form at run time from calls made before it is shown. Each dodaj* call appends a
 * row to tableLayoutPanelPolja and records the control under its name, along with its label text
 * and whether it is required or numeric. On Load the combo boxes are set to their starting values,
 * the window is sized to the rows, and the first editable field gets focus. The spremi callback
 * reads the values back by name through tekst, broj, kvacica and izbor, so every field has to be
 * added before ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Dialog for adding or changing one master-data record: the window that opens it lays out one labelled
    /// field per value (text, number, check box, choice from a table) and passes spremi, which writes the record
    /// through its manager. OK first refuses an empty required field or a number that is not one, then calls
    /// spremi; the dialog closes with DialogResult.OK only when spremi returns true (a duplicate it reports keeps
    /// the dialog open for a correction).
    /// </summary>
    public partial class FormUnosZapisa : FormParent
    {
        /// <summary>
        /// Receives this dialog so it can read the fields; its return value alone decides whether
        /// the dialog closes.
        /// </summary>
        private readonly Func<FormUnosZapisa, bool> spremi;
        /// <summary>
        /// Adding the same name twice replaces the lookup entry, but both rows stay on screen.
        /// </summary>
        private readonly Dictionary<string, Control> polja = new Dictionary<string, Control>();
        /// <summary>
        /// Label text without the " *" marker, shown in the validation messages.
        /// </summary>
        private readonly Dictionary<Control, string> labele = new Dictionary<Control, string>();
        /// <summary>
        /// Starting value for each combo box, applied in Load after data binding has filled its
        /// items.
        /// </summary>
        private readonly Dictionary<ComboBox, object> pocetniIzbori = new Dictionary<ComboBox, object>();
        /// <summary>
        /// Kept in the order added, so validation stops at the first empty required field.
        /// </summary>
        private readonly List<Control> obavezna = new List<Control>();
        private readonly List<Control> brojevi = new List<Control>();

        public FormUnosZapisa(string naslov, Func<FormUnosZapisa, bool> spremi)
        {
            InitializeComponent();
            Text = naslov;
            labelHeader.Text = naslov;
            this.spremi = spremi;
            // OK and Cancel are buttons inside user controls, so their Click events are wired here
            // rather than in the designer.
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
        }

        /// <summary>
        /// Puts the label in column 0 and the control in column 1 of a new row; the row index
        /// doubles as tab index, so Tab follows the order of adding. With RowCount 3 the field goes
        /// to row 3 and RowCount becomes 4.
        /// </summary>
        private T dodaj<T>(string naziv, string labela, T kontrola, bool obavezno) where T : Control
        {
            int red = tableLayoutPanelPolja.RowCount;
            tableLayoutPanelPolja.RowCount = red + 1;
            tableLayoutPanelPolja.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            Label label = new Label();
            label.Text = labela + (obavezno ? " *" : "") + ":";
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            kontrola.Name = naziv;
            kontrola.Dock = DockStyle.Fill;
            kontrola.TabIndex = red;
            tableLayoutPanelPolja.Controls.Add(label, 0, red);
            tableLayoutPanelPolja.Controls.Add(kontrola, 1, red);
            polja[naziv] = kontrola;
            labele[kontrola] = labela;
            if (obavezno)
                obavezna.Add(kontrola);
            return kontrola;
        }

        public TextBox dodajTekst(string naziv, string labela, string vrijednost, bool obavezno = false)
        {
            TextBox textBox = new TextBox();
            // A null value gives an empty box.
            textBox.Text = vrijednost == null ? "" : vrijednost.Trim();
            textBox.Click += new EventHandler(textBox_Click);
            return dodaj(naziv, labela, textBox, obavezno);
        }

        public TextBox dodajBroj(string naziv, string labela, double vrijednost, bool obavezno = false)
        {
            // Shown as vrijednost.ToString() in the current culture and checked for a number on
            // OK.
            TextBox textBox = dodajTekst(naziv, labela, vrijednost.ToString(), obavezno);
            brojevi.Add(textBox);
            return textBox;
        }

        public CheckBox dodajKvacicu(string naziv, string labela, bool vrijednost)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Checked = vrijednost;
            return dodaj(naziv, labela, checkBox, false);
        }

        /// <summary>A choice among the rows of izvor: shows prikazStupac, gives vrijednostStupac.</summary>
        public ComboBox dodajIzbor(string naziv, string labela, DataTable izvor, string vrijednostStupac, string prikazStupac, object vrijednost, bool obavezno = false)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            dodaj(naziv, labela, comboBox, obavezno);
            comboBox.DisplayMember = prikazStupac;
            comboBox.ValueMember = vrijednostStupac;
            comboBox.DataSource = izvor;
            // Only stored here; Load does the selecting.
            pocetniIzbori[comboBox] = vrijednost;
            return comboBox;
        }

        public Control polje(string naziv)
        {
            // An unknown name throws KeyNotFoundException; the same holds for every reader below.
            return polja[naziv];
        }

        public string tekst(string naziv)
        {
            return polja[naziv].Text.Trim();
        }

        public double broj(string naziv)
        {
            double d;
            // OK has already refused text that does not parse, and empty text reads as 0.
            procitajBroj(polja[naziv].Text, out d);
            return d;
        }

        public bool kvacica(string naziv)
        {
            // Throws InvalidCastException when the field is not a check box.
            return ((CheckBox)polja[naziv]).Checked;
        }

        /// <summary>The chosen row's value, or null when none is chosen.</summary>
        public object izbor(string naziv)
        {
            ComboBox comboBox = (ComboBox)polja[naziv];
            return comboBox.SelectedIndex < 0 ? null : comboBox.SelectedValue;
        }

        /// <summary>Numbers as the user types them: "12,5" or "12.5".</summary>
        private static bool procitajBroj(string tekst, out double d)
        {
            // Null or blank is accepted as 0, so an optional number may be left empty.
            tekst = (tekst ?? "").Trim();
            if (tekst == "")
            {
                d = 0;
                return true;
            }
            // The current culture is tried first, then commas are turned into dots under the
            // invariant culture, so "12,5" reads as 12.5 either way.
            return double.TryParse(tekst, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
                || double.TryParse(tekst.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        private void FormUnosZapisa_Load(object sender, EventArgs e)
        {
            // The value is found by its text, so an entity's long matches the table's int.
            foreach (KeyValuePair<ComboBox, object> par in pocetniIzbori)
            {
                // Cleared first so that a null or unmatched value leaves nothing chosen instead of
                // the row binding picked.
                par.Key.SelectedIndex = -1;
                for (int i = 0; par.Value != null && i < par.Key.Items.Count; i++)
                {
                    DataRowView drv = par.Key.Items[i] as DataRowView;
                    if (drv != null && drv[par.Key.ValueMember].ToString() == par.Value.ToString())
                    {
                        par.Key.SelectedIndex = i;
                        break;
                    }
                }
            }
            // If the header is 40 and the buttons 50 high, 10 rows give 40 + 320 + 50 + 20 = 430.
            int visina = labelHeader.Height + tableLayoutPanelPolja.RowCount * 32 + panelGumbi.Height + 20;
            // Height is clamped to 200..660 and the width is kept.
            ClientSize = new System.Drawing.Size(ClientSize.Width, Math.Min(Math.Max(visina, 200), 660));
            // Focus goes to the first enabled, non-read-only field in polja's enumeration order.
            foreach (Control kontrola in polja.Values)
            {
                if (kontrola.Enabled && !(kontrola is TextBox && ((TextBox)kontrola).ReadOnly))
                {
                    ActiveControl = kontrola;
                    break;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            foreach (Control kontrola in obavezna)
            {
                // A combo box is empty when nothing is chosen, any other control when its trimmed
                // text is empty; check boxes never appear here because dodajKvacicu passes false.
                bool prazno = kontrola is ComboBox ? ((ComboBox)kontrola).SelectedIndex < 0 : kontrola.Text.Trim() == "";
                if (prazno)
                {
                    Konstante.porukaPoljeNeSmijeBitiPrazno(labele[kontrola]);
                    ActiveControl = kontrola;
                    return;
                }
            }
            // Numbers are checked only after every required field has passed.
            foreach (Control kontrola in brojevi)
            {
                double d;
                if (!procitajBroj(kontrola.Text, out d))
                {
                    Konstante.porukaStavkaMoraBitiBroj(labele[kontrola]);
                    ActiveControl = kontrola;
                    return;
                }
            }
            // On false the dialog stays open with the typed values kept, so the user can correct
            // them.
            if (spremi(this))
                DialogResult = DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
