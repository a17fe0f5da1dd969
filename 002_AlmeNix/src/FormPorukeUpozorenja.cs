/*
 * Shows a warning message with an alert image and a single OK button. The caller sets the text
 * through setPoruka and shows the form; clicking OK closes it with DialogResult.OK. The
 * constructor wires up controls only after InitializeComponent has created them.
 */
namespace AlmeNix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class FormPorukeUpozorenja : FormParent
    {
        private IContainer components = null;
        private System.Windows.Forms.Label labelPoruka;
        private System.Windows.Forms.PictureBox pictureBox1;
        private UserControlButtonOK userControlButtonOK1;

        public FormPorukeUpozorenja()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because the form's Text is only loaded there, from
            // the "$this" resources.
            this.labelHeader.Text = this.Text;
            this.userControlButtonOK1.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.disableResizing();
            this.hideAllButtons(true);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormPorukeUpozorenja_Load(object sender, EventArgs e)
        {
            // Gives the OK button focus when the form loads, so the keyboard acts on it straight
            // away.
            base.ActiveControl = this.userControlButtonOK1.buttonOK;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPorukeUpozorenja));
            this.pictureBox1 = new PictureBox();
            this.labelPoruka = new System.Windows.Forms.Label();
            this.userControlButtonOK1 = new UserControlButtonOK();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.labelHeader, "labelHeader");
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = Properties.Resources.alert1trans;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            resources.ApplyResources(this.labelPoruka, "labelPoruka");
            this.labelPoruka.AutoEllipsis = true;
            this.labelPoruka.Name = "labelPoruka";
            resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.userControlButtonOK1);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.labelPoruka);
            base.Name = "FormPorukeUpozorenja";
            base.TopMost = true;
            base.Load += new EventHandler(this.FormPorukeUpozorenja_Load);
            base.Controls.SetChildIndex(this.labelPoruka, 0);
            base.Controls.SetChildIndex(this.pictureBox1, 0);
            base.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The label uses AutoEllipsis, so text too long for its size is cut off and ends in an
        /// ellipsis.
        /// </summary>
        public void setPoruka(string poruka)
        {
            this.labelPoruka.Text = poruka;
        }
    }
}
