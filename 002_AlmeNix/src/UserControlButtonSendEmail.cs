/*
 * Wraps one image button in a user control, exposed as a public field so the host form can handle
 * its clicks; layout and text come from localized resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    public class UserControlButtonSendEmail : UserControl
    {
        public System.Windows.Forms.Button buttonSend;
        private System.ComponentModel.IContainer components = null;

        public UserControlButtonSendEmail()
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

        /// <summary>
        /// Image is assigned after ApplyResources, so it replaces any image the resource file sets.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlButtonSendEmail));
            this.buttonSend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSend
            // 
            resources.ApplyResources(this.buttonSend, "buttonSend");
            this.buttonSend.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSend.Image = global::AlmeNix.Properties.Resources.sendemail;
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.UseVisualStyleBackColor = true;
            // 
            // UserControlButtonSendEmail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSend);
            this.Name = "UserControlButtonSendEmail";
            this.ResumeLayout(false);
        }
    }
}
