namespace AlmeNix
{
    partial class FormUnosTecaja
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelValuta = new System.Windows.Forms.Label();
            this.textBoxValuta = new System.Windows.Forms.TextBox();
            this.labelTecaj = new System.Windows.Forms.Label();
            this.textBoxTecaj = new System.Windows.Forms.TextBox();
            this.buttonTecajHNB = new System.Windows.Forms.Button();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.SuspendLayout();
            // 
            // labelValuta
            // 
            this.labelValuta.Location = new System.Drawing.Point(20, 48);
            this.labelValuta.Name = "labelValuta";
            this.labelValuta.AutoSize = true;
            this.labelValuta.TabIndex = 0;
            this.labelValuta.Text = "Valuta:";
            // 
            // textBoxValuta
            // 
            this.textBoxValuta.Location = new System.Drawing.Point(110, 45);
            this.textBoxValuta.Name = "textBoxValuta";
            this.textBoxValuta.Size = new System.Drawing.Size(80, 20);
            this.textBoxValuta.TabIndex = 1;
            this.textBoxValuta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxValuta.MaxLength = 3;
            // 
            // labelTecaj
            // 
            this.labelTecaj.Location = new System.Drawing.Point(20, 78);
            this.labelTecaj.Name = "labelTecaj";
            this.labelTecaj.AutoSize = true;
            this.labelTecaj.TabIndex = 2;
            this.labelTecaj.Text = "Tečaj:";
            // 
            // textBoxTecaj
            // 
            this.textBoxTecaj.Location = new System.Drawing.Point(110, 75);
            this.textBoxTecaj.Name = "textBoxTecaj";
            this.textBoxTecaj.Size = new System.Drawing.Size(80, 20);
            this.textBoxTecaj.TabIndex = 3;
            // 
            // buttonTecajHNB
            // 
            this.buttonTecajHNB.Location = new System.Drawing.Point(200, 73);
            this.buttonTecajHNB.Name = "buttonTecajHNB";
            this.buttonTecajHNB.Size = new System.Drawing.Size(110, 24);
            this.buttonTecajHNB.TabIndex = 4;
            this.buttonTecajHNB.Text = "Tečaj HNB (EUR)";
            this.buttonTecajHNB.Click += new System.EventHandler(this.buttonTecajHNB_Click);
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(60, 110);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 5;
            this.userControlButtonOK1.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new System.Drawing.Point(180, 110);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 6;
            this.userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormUnosTecaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 170);
            this.Controls.Add(this.labelValuta);
            this.Controls.Add(this.textBoxValuta);
            this.Controls.Add(this.labelTecaj);
            this.Controls.Add(this.textBoxTecaj);
            this.Controls.Add(this.buttonTecajHNB);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormUnosTecaja";
            this.Text = "Tečaj i valuta";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelValuta;
        private System.Windows.Forms.TextBox textBoxValuta;
        private System.Windows.Forms.Label labelTecaj;
        private System.Windows.Forms.TextBox textBoxTecaj;
        private System.Windows.Forms.Button buttonTecajHNB;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;
    }
}
