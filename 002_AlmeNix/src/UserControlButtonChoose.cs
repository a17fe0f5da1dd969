using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Choose button: takes the selected row. The form hooks buttonChoose.Click; its size and place come from the form's designer.
    /// </summary>
    public class UserControlButtonChoose : UserControl
    {
        public System.Windows.Forms.Button buttonChoose;
        private System.ComponentModel.IContainer components = null;

        public UserControlButtonChoose()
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
            this.buttonChoose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonChoose
            // 
            this.buttonChoose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonChoose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonChoose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonChoose.Image = global::AlmeNix.Properties.Resources.ACCEPT;
            this.buttonChoose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonChoose.Name = "buttonChoose";
            this.buttonChoose.Text = "IZABERI";
            this.buttonChoose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonChoose.UseVisualStyleBackColor = true;
            // 
            // UserControlButtonChoose
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonChoose);
            this.Name = "UserControlButtonChoose";
            this.Size = new System.Drawing.Size(90, 45);
            this.ResumeLayout(false);
        }
    }
}
