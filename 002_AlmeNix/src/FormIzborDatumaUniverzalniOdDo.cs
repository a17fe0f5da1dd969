/*
 * Lets the user pick a from/to date range in a modal dialog and hands it back through the public
 * datumOd and datumDo fields. Both constructors build the layout, wire the OK and Cancel button
 * clicks to handlers and lock the size; the second also preloads both pickers. OK checks the date
 * order and may show a warning instead of closing, while Enter and Esc reuse the same handlers
 * through KeyPreview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlmeNix.Properties;

namespace AlmeNix
{
    public class FormIzborDatumaUniverzalniOdDo : FormParent
    {
        /// <summary>
        /// Assigned only when OK passes validation, so callers should read these after the dialog
        /// returns DialogResult.OK.
        /// </summary>
        public DateTime datumOd;
        public DateTime datumDo;
        private DateTimePicker dateTimePickerDatumOd;
        private Label label1;
        private Label label2;
        private DateTimePicker dateTimePickerDatumDo;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;
        /// <summary>
        /// When true, the warning for ranges running from 2022 or earlier into 2023 or later is
        /// skipped.
        /// </summary>
        private bool ignorirajUvodjenjeEurRazdoblja = false;
        private IContainer components = null;

        public FormIzborDatumaUniverzalniOdDo(bool ignorirajUvodjenjeEurRazdoblja = false)
        {
            InitializeComponent();

            this.ignorirajUvodjenjeEurRazdoblja = ignorirajUvodjenjeEurRazdoblja;

            // Copies the form title into the header label; this must follow InitializeComponent,
            // which applies the title from resources.
            labelHeader.Text = this.Text;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);

            disableResizing();
            hideAllButtons(false);
        }

        public FormIzborDatumaUniverzalniOdDo(DateTime pocetniOd, DateTime pocetniDo, bool ignorirajUvodjenjeEurRazdoblja = false)
        {
            InitializeComponent();

            this.ignorirajUvodjenjeEurRazdoblja = ignorirajUvodjenjeEurRazdoblja;

            labelHeader.Text = this.Text;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);

            disableResizing();
            hideAllButtons(false);

            this.dateTimePickerDatumOd.Value = pocetniOd;
            this.dateTimePickerDatumDo.Value= pocetniDo;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            var poc = dateTimePickerDatumOd.Value;
            poc = poc.Date;
            // Compares calendar dates only, so 5 Mar 14:00 to 5 Mar 09:00 counts as the same day
            // and is accepted.
            if (poc.CompareTo(dateTimePickerDatumDo.Value.Date) > 0)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("FirstDateHasToBeGreaterThenSecond"));
            }
            else
            {
                datumOd = Konstante.vratiDatumPocetakDana(dateTimePickerDatumOd.Value);
                datumDo = Konstante.vratiDatumKrajDana(dateTimePickerDatumDo.Value);

                // Example: 15 Dec 2022 to 10 Jan 2023 with jezikHrvatski true shows the warning
                // and leaves the dialog open; 2023 to 2023 closes with OK.
                if(!ignorirajUvodjenjeEurRazdoblja && PodaciOTvrtci.jezikHrvatski && datumOd.Year<=2022 && datumDo.Year>=2023)
                {
                    Konstante.porukaUpozorenjaVelika(Common.Constants.EURporukaRazdobljePregleda, false, false, "", false);
                }
                else
                    DialogResult = DialogResult.OK;
            }
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            // Disposes the form without setting DialogResult to OK, so datumOd and datumDo are not
            // assigned by this path.
            Dispose();
        }

        private void FormIzborDatumaUniverzalniOdDo_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e)) { buttonPrekid_Click(sender, e); }
            else if (Konstante.enterKeyDown(e))
            {
                // Moves focus to the OK button, then runs the same validation a click would.
                this.ActiveControl = userControlButtonOK1.buttonOK;
                buttonOK_Click(sender, e);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormIzborDatumaUniverzalniOdDo));
            this.label2 = new Label();
            this.dateTimePickerDatumDo = new DateTimePicker();
            this.label1 = new Label();
            this.dateTimePickerDatumOd = new DateTimePicker();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateTimePickerDatumDo
            // 
            resources.ApplyResources(this.dateTimePickerDatumDo, "dateTimePickerDatumDo");
            this.dateTimePickerDatumDo.Format = DateTimePickerFormat.Short;
            this.dateTimePickerDatumDo.Name = "dateTimePickerDatumDo";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dateTimePickerDatumOd
            // 
            resources.ApplyResources(this.dateTimePickerDatumOd, "dateTimePickerDatumOd");
            this.dateTimePickerDatumOd.Format = DateTimePickerFormat.Short;
            this.dateTimePickerDatumOd.Name = "dateTimePickerDatumOd";
            // 
            // userControlButtonCancel1
            // 
            resources.ApplyResources(this.userControlButtonCancel1, "userControlButtonCancel1");
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            // 
            // userControlButtonOK1
            // 
            resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            // 
            // FormIzborDatumaUniverzalniOdDo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerDatumDo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerDatumOd);
            this.KeyPreview = true;
            this.Name = "FormIzborDatumaUniverzalniOdDo";
            this.KeyDown += new KeyEventHandler(this.FormIzborDatumaUniverzalniOdDo_KeyDown);
            this.Controls.SetChildIndex(this.dateTimePickerDatumOd, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.dateTimePickerDatumDo, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
