/*
 * Single-value input dialog. The constructor sets the prompt, the starting text and masking, and
 * for multi-line use enlarges both box and window. OK or Enter stores the trimmed text in podatak.
 * In multi-line mode only the OK button accepts. On load the starting text is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Asks for one value: the label says what, the box may start with a value. After OK (button
    /// or Enter) podatak holds the trimmed text; Cancel and ESC leave it empty.
    /// </summary>
    public class FormUnosPodatka : FormParent
    {
        public string podatak { get; private set; } = string.Empty;

        /// <summary>
        /// Single-line form with an empty starting value.
        /// </summary>
        public FormUnosPodatka(string opis, bool skriveniUnos)
            : this(opis, string.Empty, skriveniUnos, false)
        {
        }

        /// <param name="skriveniUnos">the typed characters are hidden (codes, passwords)</param>
        /// <param name="viseRedaka">the box takes several lines; Enter then starts a new line</param>
        public FormUnosPodatka(string opis, string pocetnaVrijednost, bool skriveniUnos, bool viseRedaka)
        {
            InitializeComponent();
            labelHeader.Text = Text;
            labelOpis.Text = opis;
            textBoxPodatak.Text = pocetnaVrijednost ?? string.Empty;
            textBoxPodatak.UseSystemPasswordChar = skriveniUnos;
            if (viseRedaka)
            {
                textBoxPodatak.Multiline = true;
                textBoxPodatak.ScrollBars = ScrollBars.Vertical;
                textBoxPodatak.Height = 80;
                // The window grows by 58 pixels while the box goes from 24 to 80 pixels high (56
                // more); the OK and Cancel buttons are anchored to the bottom, so they move down
                // with it.
                ClientSize = new Size(ClientSize.Width, ClientSize.Height + 58);
            }
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            podatak = textBoxPodatak.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            // When the box is multi-line, Enter is not treated as OK and goes to the base handler
            // instead.
            if (Konstante.enterKeyDown(e) && !textBoxPodatak.Multiline)
            {
                e.SuppressKeyPress = true;
                buttonOK_Click(sender, e);
            }
            else
            {
                base.FormParent_KeyDown(sender, e);
            }
        }

        private void FormUnosPodatka_Load(object sender, EventArgs e)
        {
            ActiveControl = textBoxPodatak;
            // The starting value is selected so the first keystroke replaces it.
            textBoxPodatak.SelectAll();
        }

        #region Designer
        private Label labelOpis;
        private TextBox textBoxPodatak;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;

        private void InitializeComponent()
        {
            this.labelOpis = new Label();
            this.textBoxPodatak = new TextBox();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.SuspendLayout();
            // 
            // labelOpis
            // 
            this.labelOpis.AutoEllipsis = true;
            this.labelOpis.Location = new Point(12, 40);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new Size(376, 36);
            this.labelOpis.TextAlign = ContentAlignment.BottomLeft;
            // 
            // textBoxPodatak
            // 
            this.textBoxPodatak.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPodatak.Font = new Font("Microsoft Sans Serif", 11F);
            this.textBoxPodatak.Location = new Point(12, 80);
            this.textBoxPodatak.Name = "textBoxPodatak";
            this.textBoxPodatak.Size = new Size(376, 24);
            this.textBoxPodatak.TabIndex = 0;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.userControlButtonOK1.Location = new Point(200, 118);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.TabIndex = 1;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.userControlButtonCancel1.Location = new Point(298, 118);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.TabIndex = 2;
            // 
            // FormUnosPodatka
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 175);
            this.Controls.Add(this.labelOpis);
            this.Controls.Add(this.textBoxPodatak);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormUnosPodatka";
            this.Text = "UNOS PODATKA";
            this.Load += new EventHandler(this.FormUnosPodatka_Load);
            this.Controls.SetChildIndex(this.labelOpis, 0);
            this.Controls.SetChildIndex(this.textBoxPodatak, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
