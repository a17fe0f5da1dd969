/*
 * Dialog that records one field-allowance entry. The constructor pre-fills document, place and
 * employee and sets the day count to 1. OK checks the two numbers and the employee, then hands
 * every field to IzvjestajiManager.unosTerenskogDodatka. The dialog closes with OK only when that
 * call returns true; otherwise it stays open with the input kept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Upis terenskog dodatka za dokument (npr. "Račun 2024-15"): datum, djelatnik, mjesto rada,
    /// broj dana i iznos. Sprema se u TERENSKI_DODATAK i ulazi u izvještaj terenskog dodatka.
    /// </summary>
    public class FormTerenskiDodatakUnos : FormParent
    {
        /// <summary>
        /// Used when only the document is known; place and employee start empty.
        /// </summary>
        public FormTerenskiDodatakUnos(string dokument)
            : this(dokument, "", "")
        {
        }

        public FormTerenskiDodatakUnos(string dokument, string mjesto, string djelatnik)
        {
            InitializeComponent();
            // Text is already set by InitializeComponent, so the header repeats the window title.
            labelHeader.Text = Text;
            textBoxDokument.Text = dokument;
            textBoxMjesto.Text = mjesto;
            textBoxDjelatnik.Text = djelatnik;
            textBoxBrojDana.Text = "1";
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            disableResizing();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double brojDana, iznos;
            // Dots become commas before parsing, so under a comma-decimal culture both 1.5 and 1,5
            // give one and a half.
            if (!double.TryParse(textBoxBrojDana.Text.Replace('.', ','), out brojDana) || !double.TryParse(textBoxIznos.Text.Replace('.', ','), out iznos))
            {
                Konstante.porukaKriviFormatUpisa();
                return;
            }
            // Only the employee is required; place, document and description may be empty.
            if (textBoxDjelatnik.Text.Trim() == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno(labelDjelatnik.Text);
                return;
            }
            // All text fields are trimmed and the amount is rounded with Konstante.zaokruzi before
            // saving; the day count is passed as parsed.
            if (new IzvjestajiManager().unosTerenskogDodatka(dateTimePickerDatum.Value, textBoxDjelatnik.Text.Trim(), textBoxMjesto.Text.Trim(),
                textBoxDokument.Text.Trim(), textBoxOpis.Text.Trim(), brojDana, Konstante.zaokruzi(iznos)))
            {
                Konstante.porukaUnosUspjesan();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Designer
        private Label labelDatum, labelDjelatnik, labelMjesto, labelDokument, labelOpis, labelBrojDana, labelIznos;
        private DateTimePicker dateTimePickerDatum;
        private TextBox textBoxDjelatnik, textBoxMjesto, textBoxDokument, textBoxOpis, textBoxBrojDana, textBoxIznos;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;

        private Label oznaka(string tekst, int y)
        {
            // Labels are placed 3 pixels below the given y, which is the row's field position.
            return new Label { Text = tekst, Location = new Point(12, y + 3), Size = new Size(110, 20) };
        }

        private TextBox polje(string ime, int y, int tab)
        {
            // Every field gets the same textBox_Click handler.
            TextBox t = new TextBox { Name = ime, Location = new Point(125, y), Size = new Size(260, 20), TabIndex = tab };
            t.Click += new EventHandler(this.textBox_Click);
            return t;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelDatum = oznaka("Datum:", 42);
            this.dateTimePickerDatum = new DateTimePicker { Name = "dateTimePickerDatum", Format = DateTimePickerFormat.Short, Location = new Point(125, 42), Size = new Size(110, 20), TabIndex = 0 };
            this.labelDjelatnik = oznaka("Djelatnik:", 70);
            this.textBoxDjelatnik = polje("textBoxDjelatnik", 70, 1);
            this.labelMjesto = oznaka("Mjesto rada:", 98);
            this.textBoxMjesto = polje("textBoxMjesto", 98, 2);
            this.labelDokument = oznaka("Dokument:", 126);
            this.textBoxDokument = polje("textBoxDokument", 126, 3);
            this.labelOpis = oznaka("Opis:", 154);
            this.textBoxOpis = polje("textBoxOpis", 154, 4);
            this.labelBrojDana = oznaka("Broj dana:", 182);
            this.textBoxBrojDana = polje("textBoxBrojDana", 182, 5);
            this.textBoxBrojDana.Width = 80;
            this.labelIznos = oznaka("Iznos ukupno:", 210);
            this.textBoxIznos = polje("textBoxIznos", 210, 6);
            this.textBoxIznos.Width = 80;
            this.userControlButtonOK1 = new UserControlButtonOK { Name = "userControlButtonOK1", Location = new Point(197, 245), TabIndex = 7 };
            this.userControlButtonCancel1 = new UserControlButtonCancel { Name = "userControlButtonCancel1", Location = new Point(295, 245), TabIndex = 8 };
            this.ClientSize = new Size(400, 300);
            this.Controls.AddRange(new Control[] { this.labelDatum, this.dateTimePickerDatum, this.labelDjelatnik, this.textBoxDjelatnik, this.labelMjesto,
                this.textBoxMjesto, this.labelDokument, this.textBoxDokument, this.labelOpis, this.textBoxOpis, this.labelBrojDana, this.textBoxBrojDana,
                this.labelIznos, this.textBoxIznos, this.userControlButtonOK1, this.userControlButtonCancel1 });
            this.Name = "FormTerenskiDodatakUnos";
            this.Text = "TERENSKI DODATAK - UNOS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
