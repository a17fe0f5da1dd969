using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Print button: prints the document. The form hooks buttonPrint.Click; its size and place come from the form's designer.
    /// </summary>
    public class UserControlButtonPrint : UserControl
    {
        public System.Windows.Forms.Button buttonPrint;
        private System.ComponentModel.IContainer components = null;

        public UserControlButtonPrint()
        {
            InitializeComponent();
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
            this.buttonPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonPrint
            // 
            this.buttonPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPrint.Image = global::AlmeNix.Properties.Resources.icon_print;
            this.buttonPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Text = "ISPIS";
            this.buttonPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonPrint.UseVisualStyleBackColor = true;
            // 
            // UserControlButtonPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonPrint);
            this.Name = "UserControlButtonPrint";
            this.Size = new System.Drawing.Size(90, 45);
            this.ResumeLayout(false);
        }
    }
}
