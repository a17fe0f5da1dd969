/*
 * Shows a dialog with two buttons whose captions come from the constructor, and reports the choice
 * through two public flags. Each button sets its own flag and DialogResult.OK. Enter acts like the
 * first button, and Escape disposes the form with both flags left false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlmeNix
{
    public class FormIzborIzmedjuDvijeOpcije : FormParent
    {
        #region Public variables
        /// <summary>
        /// Set only by button1_Click, which Enter also reaches; together with opcija2 it tells the
        /// caller which option was picked.
        /// </summary>
        public bool opcija1 = false; 
        public bool opcija2 = false;
        #endregion

        #region Konstruktor
        public FormIzborIzmedjuDvijeOpcije(string nazivOpcije1, string nazivOpcije2)
        {
            InitializeComponent();
            labelHeader.Text = this.Text;
            disableResizing();
            hideAllButtons(false);
            button1.Text = nazivOpcije1; 
            this.button2.Text = nazivOpcije2;
        }
        #endregion

        #region buttonPrekid_Click
        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            // Escape also ends here, so neither flag is set on this path.
            this.Dispose();
        }
        #endregion

        #region FormIzborDatumaUniverzalniOdDo_KeyDown
        private void FormIzborDatumaUniverzalniOdDo_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                buttonPrekid_Click(sender, e);
            }
            else if (Konstante.enterKeyDown(e))
            {
                button1_Click(sender, e);
            }
        }
        #endregion

        #region button1_Click
        private void button1_Click(object sender, EventArgs e)
        {
            this.opcija1 = true;
            // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region button2_Click
        private void button2_Click(object sender, EventArgs e)
        {
            this.opcija2 = true;
            this.DialogResult = DialogResult.OK;
        }


        #endregion

        #region Designer
        private Button button2;
        private Button button1;
        private IContainer components = null;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormIzborIzmedjuDvijeOpcije));
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // FormIzborIzmedjuDvijeOpcije
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.KeyPreview = true;
            this.Name = "FormIzborIzmedjuDvijeOpcije";
            this.KeyDown += new KeyEventHandler(this.FormIzborDatumaUniverzalniOdDo_KeyDown);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
