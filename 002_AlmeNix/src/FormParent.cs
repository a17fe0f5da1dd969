using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Base of the program's windows: a header line (labelHeader) with the close button at its
    /// right, ESC closes the window, Enter moves on to the next field, and a click on a text box
    /// opens the on-screen keypad when the settings ask for it.
    /// </summary>
    public class FormParent : Form
    {
        protected Label labelHeader;
        protected Button buttonCloseForm;

        public FormParent()
        {
            this.labelHeader = new Label();
            this.buttonCloseForm = new Button();
            this.SuspendLayout();
            // 
            // buttonCloseForm
            // 
            this.buttonCloseForm.Dock = DockStyle.Right;
            this.buttonCloseForm.FlatStyle = FlatStyle.Flat;
            this.buttonCloseForm.FlatAppearance.BorderSize = 0;
            this.buttonCloseForm.ForeColor = Color.White;
            this.buttonCloseForm.Name = "buttonCloseForm";
            this.buttonCloseForm.TabStop = false;
            this.buttonCloseForm.Text = "X";
            this.buttonCloseForm.Width = 32;
            this.buttonCloseForm.Click += new EventHandler(this.buttonCloseForm_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = Color.SteelBlue;
            this.labelHeader.Controls.Add(this.buttonCloseForm);
            this.labelHeader.Dock = DockStyle.Top;
            this.labelHeader.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.labelHeader.ForeColor = Color.White;
            this.labelHeader.Height = 30;
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new Padding(8, 0, 0, 0);
            this.labelHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FormParent
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelHeader);
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new KeyEventHandler(this.FormParent_KeyDown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Opens the on-screen keypad for the clicked text box when PodaciOTvrtci asks for it, and
        /// puts the confirmed value into the box.
        /// </summary>
        protected virtual void textBox_Click(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (!PodaciOTvrtci.koristiVirtualnuTipkovnicu || textBox == null || textBox.ReadOnly)
            {
                return;
            }
            using (FormTipkovnicaNumericna tipkovnica = new FormTipkovnicaNumericna())
            {
                tipkovnica.setirajHeader(this.labelHeader.Text);
                tipkovnica.setirajVrstuZaPassword(textBox.UseSystemPasswordChar || textBox.PasswordChar != '\0');
                tipkovnica.setirajText(textBox.Text);
                if (tipkovnica.ShowDialog(this) == DialogResult.OK)
                {
                    textBox.Text = tipkovnica.text;
                }
            }
        }

        protected virtual void buttonCloseForm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ESC closes the window once the window's own KeyDown handlers have run and left it open
        /// (many close it themselves on ESC, some on purpose without FormClosing). Enter moves on to
        /// the next field, except on buttons, grids and multi-line boxes, where Enter has its own use.
        /// </summary>
        protected virtual void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(this.zatvoriAkoJeOstaoOtvoren));
                }
            }
            else if (Konstante.enterKeyDown(e) && !e.Control && !e.Alt && !e.Shift)
            {
                Control aktivna = this.ActiveControl;
                while (aktivna is ContainerControl && ((ContainerControl)aktivna).ActiveControl != null)
                {
                    aktivna = ((ContainerControl)aktivna).ActiveControl;
                }
                if (aktivna == null || aktivna is ButtonBase || aktivna is DataGridView || aktivna.Parent is DataGridView
                    || (aktivna is TextBoxBase && ((TextBoxBase)aktivna).Multiline))
                {
                    return;
                }
                if (this.SelectNextControl(aktivna, true, true, true, true))
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        private void zatvoriAkoJeOstaoOtvoren()
        {
            if (!this.IsDisposed && this.Visible && this.DialogResult == DialogResult.None)
            {
                this.buttonCloseForm_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Window that keeps its size: no resizing border and no maximize box.
        /// </summary>
        protected void disableResizing()
        {
            this.MaximizeBox = false;
            if (this.FormBorderStyle == FormBorderStyle.Sizable)
            {
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
            }
            else if (this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            }
        }

        /// <summary>
        /// Hides the header's buttons; with iProzorske also the window's own title-bar buttons, so
        /// that the window is left only through its own buttons (or ESC).
        /// </summary>
        protected void hideAllButtons(bool iProzorske)
        {
            this.buttonCloseForm.Visible = false;
            if (iProzorske)
            {
                this.ControlBox = false;
            }
        }
    }
}
