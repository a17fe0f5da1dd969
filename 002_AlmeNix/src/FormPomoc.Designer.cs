namespace AlmeNix
{
    partial class FormPomoc
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBoxPomoc = new System.Windows.Forms.TextBox();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.SuspendLayout();
            // 
            // textBoxPomoc
            // 
            this.textBoxPomoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPomoc.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPomoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.textBoxPomoc.Location = new System.Drawing.Point(12, 40);
            this.textBoxPomoc.Multiline = true;
            this.textBoxPomoc.Name = "textBoxPomoc";
            this.textBoxPomoc.ReadOnly = true;
            this.textBoxPomoc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxPomoc.Size = new System.Drawing.Size(736, 440);
            this.textBoxPomoc.TabIndex = 0;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlButtonOK1.Location = new System.Drawing.Point(658, 490);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 1;
            // 
            // FormPomoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 545);
            this.Controls.Add(this.textBoxPomoc);
            this.Controls.Add(this.userControlButtonOK1);
            this.Name = "FormPomoc";
            this.Text = "Pomoć";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxPomoc;
        private UserControlButtonOK userControlButtonOK1;
    }
}
