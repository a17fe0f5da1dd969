/*
 * Asks a question and returns the answer through DialogResult. setPoruka writes the text, button
 * labels and icons before each ShowDialog, and the two click handlers set DialogResult, which ends
 * the modal dialog. The constructor saves the buttons' designer images once, so setPoruka can hide
 * them and later restore them on the same reused instance. The form's close button goes through
 * the cancel handler, so closing it answers No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Question dialog with the message and two buttons. Konstante keeps one and shows it again
    /// for each question: the confirming button gives DialogResult.OK, the other one (and ESC) No.
    /// </summary>
    public class FormPorukeUpozorenjaUpit : FormParent
    {
        /// <summary>
        /// Copies of the designer images; setPoruka sets the button images to null when icons are
        /// off, and without these copies a later call could not bring them back.
        /// </summary>
        private Image slikaOK;
        private Image slikaCancel;

        public FormPorukeUpozorenjaUpit()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // Read after InitializeComponent, because the buttons only exist once it has run.
            slikaOK = userControlButtonOK1.buttonOK.Image;
            slikaCancel = userControlButtonCancel1.buttonCancel.Image;
            // The buttons sit inside user controls, so their handlers are attached here rather
            // than in InitializeComponent.
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(true);
        }

        /// <summary>
        /// Sets the message for the next ShowDialog. With yesNoDialog the buttons read textYes and
        /// textNo, otherwise they keep their own texts; iconOnButtons shows or hides their images.
        /// </summary>
        public void setPoruka(string poruka, bool yesNoDialog, bool iconOnButtons, string textYes, string textNo)
        {
            labelPoruka.Text = poruka;
            // Without yesNoDialog the constants put back the default texts, which matters because
            // the instance is reused and an earlier call may have left other texts.
            userControlButtonOK1.buttonOK.Text = yesNoDialog ? textYes : tekstOK;
            userControlButtonCancel1.buttonCancel.Text = yesNoDialog ? textNo : tekstCancel;
            userControlButtonOK1.buttonOK.Image = iconOnButtons ? slikaOK : null;
            userControlButtonCancel1.buttonCancel.Image = iconOnButtons ? slikaCancel : null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return this value.
            DialogResult = DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        protected override void buttonCloseForm_Click(object sender, EventArgs e)
        {
            buttonPrekid_Click(sender, e);
        }

        private void FormPorukeUpozorenjaUpit_Load(object sender, EventArgs e)
        {
            // Focus starts on the confirming button, so pressing Enter confirms.
            ActiveControl = userControlButtonOK1.buttonOK;
        }

        #region Designer
        private const string tekstOK = "POTVRDI";
        private const string tekstCancel = "ODUSTANI";
        private Label labelPoruka;
        private PictureBox pictureBox1;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.labelPoruka = new Label();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.userControlButtonOK1 = new UserControlButtonOK();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AlmeNix.Properties.Resources.question3transl1;
            this.pictureBox1.Location = new Point(12, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 48);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // labelPoruka
            // 
            this.labelPoruka.AutoEllipsis = true;
            this.labelPoruka.Font = new Font("Microsoft Sans Serif", 10F);
            this.labelPoruka.Location = new Point(72, 40);
            this.labelPoruka.Name = "labelPoruka";
            this.labelPoruka.Size = new Size(306, 90);
            this.labelPoruka.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new Point(190, 140);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.TabIndex = 0;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new Point(288, 140);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.TabIndex = 1;
            // 
            // FormPorukeUpozorenjaUpit
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(390, 197);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelPoruka);
            this.Name = "FormPorukeUpozorenjaUpit";
            this.Text = "UPIT";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormPorukeUpozorenjaUpit_Load);
            this.Controls.SetChildIndex(this.labelPoruka, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
