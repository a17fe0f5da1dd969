/*
 * On-screen keypad that edits one text box. All key buttons are made in a loop in
 * InitializeComponent and share one click handler that appends, clears or deletes. OK or Enter
 * copies the trimmed box text into text and sets DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// On-screen number keypad for touch screens: digits, decimal comma, C (clear) and ← (delete
    /// last). After OK (or Enter) text holds what was keyed in. A caller may keep one and show it
    /// again: setirajText sets the starting value each time.
    /// </summary>
    public class FormTipkovnicaNumericna : FormParent
    {
        public string text { get; private set; } = string.Empty;

        public FormTipkovnicaNumericna()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // The keys are narrow: the two buttons show their text only.
            userControlButtonOK1.buttonOK.Image = null;
            userControlButtonCancel1.buttonCancel.Image = null;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(true);
        }

        public void setirajHeader(string header)
        {
            labelHeader.Text = header;
        }

        public void setirajText(string tekst)
        {
            textBoxUnos.Text = tekst ?? string.Empty;
        }

        /// <summary>
        /// For a password the keyed-in digits show as dots.
        /// </summary>
        public void setirajVrstuZaPassword(bool password)
        {
            textBoxUnos.UseSystemPasswordChar = password;
        }

        private void buttonTipka_Click(object sender, EventArgs e)
        {
            // The key's caption decides the action, so changing a caption in InitializeComponent
            // changes what that key does.
            string tipka = ((Button)sender).Text;
            if (tipka == "C")
            {
                textBoxUnos.Text = string.Empty;
            }
            else if (tipka == "←")
            {
                if (textBoxUnos.Text.Length > 0)
                {
                    textBoxUnos.Text = textBoxUnos.Text.Substring(0, textBoxUnos.Text.Length - 1);
                }
            }
            else if (tipka != "," || !textBoxUnos.Text.Contains(","))
            {
                textBoxUnos.Text += tipka;
            }
            // Focus goes back to the box with the caret at the end, so keyboard typing continues
            // after the last character.
            textBoxUnos.Focus();
            textBoxUnos.SelectionStart = textBoxUnos.Text.Length;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only OK sets text, so after Cancel a reused form still holds the value from its last
            // OK.
            text = textBoxUnos.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                // SuppressKeyPress keeps Enter from reaching the box as a key press once the form
                // is accepted.
                e.SuppressKeyPress = true;
                buttonOK_Click(sender, e);
            }
            else
            {
                base.FormParent_KeyDown(sender, e);
            }
        }

        private void FormTipkovnicaNumericna_Load(object sender, EventArgs e)
        {
            ActiveControl = textBoxUnos;
            textBoxUnos.SelectionStart = textBoxUnos.Text.Length;
        }

        #region Designer
        private TextBox textBoxUnos;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;

        /// <summary>
        /// The key loop runs one step past the 12 captions. That last step, i = 12, makes the ← key
        /// in the right column, two rows tall (116 = 2 × 56 + 4). The others fill a 3-wide grid: i
        /// = 7 ('2') lands in column 1, row 2, at (92, 205).
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxUnos = new TextBox();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.SuspendLayout();
            // 
            // textBoxUnos
            // 
            this.textBoxUnos.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold);
            this.textBoxUnos.Location = new Point(12, 40);
            this.textBoxUnos.Name = "textBoxUnos";
            this.textBoxUnos.Size = new Size(236, 35);
            this.textBoxUnos.TabIndex = 0;
            this.textBoxUnos.TextAlign = HorizontalAlignment.Right;
            this.Controls.Add(this.textBoxUnos);
            // 
            // tipke: 7 8 9 / 4 5 6 / 1 2 3 / C 0 , and ← beside them
            // 
            string[] tipke = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "C", "0", "," };
            for (int i = 0; i <= tipke.Length; i++)
            {
                Button tipka = new Button();
                tipka.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
                tipka.Text = i < tipke.Length ? tipke[i] : "←";
                tipka.Name = "buttonTipka" + i;
                tipka.Location = i < tipke.Length ? new Point(12 + (i % 3) * 80, 85 + (i / 3) * 60) : new Point(252, 85);
                tipka.Size = i < tipke.Length ? new Size(76, 56) : new Size(76, 116);
                tipka.TabStop = false;
                tipka.UseVisualStyleBackColor = true;
                tipka.Click += new EventHandler(this.buttonTipka_Click);
                this.Controls.Add(tipka);
                this.Controls.SetChildIndex(tipka, 0);
            }
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new Point(252, 205);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new Size(76, 56);
            this.userControlButtonOK1.TabIndex = 1;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new Point(252, 265);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new Size(76, 56);
            this.userControlButtonCancel1.TabIndex = 2;
            // 
            // FormTipkovnicaNumericna
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 330);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormTipkovnicaNumericna";
            this.Text = "TIPKOVNICA";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormTipkovnicaNumericna_Load);
            this.Controls.SetChildIndex(this.textBoxUnos, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
