using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Edit button: changes the selected item. The form hooks buttonEdit.Click; its size and place come from the form's designer.
    /// </summary>
    public class UserControlButtonEdit : UserControl
    {
        public System.Windows.Forms.Button buttonEdit;
        private System.ComponentModel.IContainer components = null;

        public UserControlButtonEdit()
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
            this.buttonEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonEdit
            // 
            this.buttonEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonEdit.Image = global::AlmeNix.Properties.Resources.edit_icon;
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Text = "IZMJENA";
            this.buttonEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonEdit.UseVisualStyleBackColor = true;
            // 
            // UserControlButtonEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonEdit);
            this.Name = "UserControlButtonEdit";
            this.Size = new System.Drawing.Size(90, 45);
            this.ResumeLayout(false);
        }
    }
}
