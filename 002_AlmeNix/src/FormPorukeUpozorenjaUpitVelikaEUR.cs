/*
 * Shows a topmost warning dialog with a resource image and a message supplied through setPoruka.
 * The constructor builds the controls, hooks the embedded OK button and locks resizing. On load,
 * focus moves to OK, and clicking it sets DialogResult.OK, which closes the form when it is shown
 * modally.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public class FormPorukeUpozorenjaUpitVelikaEUR : FormParent
    {
        #region Fields (4)

		private System.Windows.Forms.Label labelPoruka;
		private System.Windows.Forms.PictureBox pictureBox1;
		private UserControlButtonOK userControlButtonOK1;

        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Constructors (1)

        public FormPorukeUpozorenjaUpitVelikaEUR()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so Text already holds its resource value when
            // it is copied to the header.
            labelHeader.Text = Text;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            disableResizing();
            hideAllButtons(true);
        }

        #endregion Constructors

        #region Methods (5)

        // Public Methods (1) 
		public void setPoruka(string poruka) {
			labelPoruka.Text = poruka;
		}

        // Event Handlers (2) 

		private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void FormPorukeUpozorenjaUpit_Load(object sender, EventArgs e)
        {
            // Giving OK the focus lets the Enter key confirm the dialog.
            ActiveControl = userControlButtonOK1.buttonOK; 
        }


        // Overridden Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Private Methods (1) 
		private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPorukeUpozorenjaUpitVelikaEUR));
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.labelPoruka = new System.Windows.Forms.Label();
        this.userControlButtonOK1 = new UserControlButtonOK();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
            // labelHeader
        // 
        resources.ApplyResources(this.labelHeader, "labelHeader");
        // 
        // pictureBox1
        // 
            this.pictureBox1.Image = global::AlmeNix.Properties.Resources.euro_upozorenje;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.TabStop = false;
        // 
        // labelPoruka
        // 
        this.labelPoruka.AutoEllipsis = true;
        resources.ApplyResources(this.labelPoruka, "labelPoruka");
        this.labelPoruka.Name = "labelPoruka";
        // 
        // userControlButtonOK1
        // 
        resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
        this.userControlButtonOK1.Name = "userControlButtonOK1";
        // 
        // FormPorukeUpozorenjaUpitVelikaEUR
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.userControlButtonOK1);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.labelPoruka);
        this.Name = "FormPorukeUpozorenjaUpitVelikaEUR";
        this.TopMost = true;
        this.Load += new System.EventHandler(this.FormPorukeUpozorenjaUpit_Load);
        this.Controls.SetChildIndex(this.labelPoruka, 0);
        this.Controls.SetChildIndex(this.pictureBox1, 0);
        this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);

		}
        #endregion Methods
    }
}
