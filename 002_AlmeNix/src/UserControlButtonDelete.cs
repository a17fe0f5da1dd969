using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Delete button: removes the selected item. The form hooks buttonDelete.Click; its size and place come from the form's designer.
    /// </summary>
    public class UserControlButtonDelete : UserControl
    {
        public System.Windows.Forms.Button buttonDelete;
        private System.ComponentModel.IContainer components = null;

        public UserControlButtonDelete()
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
            this.buttonDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonDelete
            // 
            this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDelete.Image = global::AlmeNix.Properties.Resources.delete_icon;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Text = "OBRIŠI";
            this.buttonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonDelete.UseVisualStyleBackColor = true;
            // 
            // UserControlButtonDelete
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonDelete);
            this.Name = "UserControlButtonDelete";
            this.Size = new System.Drawing.Size(90, 45);
            this.ResumeLayout(false);
        }
    }
}
