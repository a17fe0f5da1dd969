using System;
using System.Windows.Forms;

namespace AlmeNix
{
    partial class FormPorukeUpozorenjaUpitVelika
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPorukeUpozorenjaUpitVelika));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelPoruka = new System.Windows.Forms.Label();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::AlmeNix.Properties.Resources.question3transl1;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelPoruka
            // 
            resources.ApplyResources(this.labelPoruka, "labelPoruka");
            this.labelPoruka.AutoEllipsis = true;
            this.labelPoruka.Name = "labelPoruka";
            // 
            // userControlButtonCancel1
            // 
            resources.ApplyResources(this.userControlButtonCancel1, "userControlButtonCancel1");
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            // 
            // userControlButtonOK1
            // 
            resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            // 
            // FormPorukeUpozorenjaUpitVelika
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelPoruka);
            this.Name = "FormPorukeUpozorenjaUpitVelika";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormPorukeUpozorenjaUpit_Load);
            this.Controls.SetChildIndex(this.labelPoruka, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelPoruka;
        private System.Windows.Forms.PictureBox pictureBox1;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;
    }
}
