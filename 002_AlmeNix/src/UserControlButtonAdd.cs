using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Add button: adds a new item. The form hooks buttonAdd.Click; its size and place come from the form's designer.
    /// </summary>
    public class UserControlButtonAdd : UserControl
    {
        public System.Windows.Forms.Button buttonAdd;
        private System.ComponentModel.IContainer components = null;

        public UserControlButtonAdd()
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
            this.buttonAdd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonAdd
            // 
            this.buttonAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAdd.Image = global::AlmeNix.Properties.Resources.add_icon;
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Text = "DODAJ";
            this.buttonAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // UserControlButtonAdd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonAdd);
            this.Name = "UserControlButtonAdd";
            this.Size = new System.Drawing.Size(90, 45);
            this.ResumeLayout(false);
        }
    }
}
