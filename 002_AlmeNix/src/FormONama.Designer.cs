namespace AlmeNix
{
    partial class FormONama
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
            this.labelNaziv = new System.Windows.Forms.Label();
            this.labelVerzija = new System.Windows.Forms.Label();
            this.labelLicenca = new System.Windows.Forms.Label();
            this.labelTvrtka = new System.Windows.Forms.Label();
            this.labelPodrska = new System.Windows.Forms.Label();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.SuspendLayout();
            // 
            // labelNaziv
            // 
            this.labelNaziv.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.labelNaziv.Location = new System.Drawing.Point(12, 42);
            this.labelNaziv.Name = "labelNaziv";
            this.labelNaziv.Size = new System.Drawing.Size(416, 36);
            this.labelNaziv.TabIndex = 0;
            this.labelNaziv.Text = "AlmeNix";
            this.labelNaziv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelVerzija
            // 
            this.labelVerzija.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelVerzija.Location = new System.Drawing.Point(12, 80);
            this.labelVerzija.Name = "labelVerzija";
            this.labelVerzija.Size = new System.Drawing.Size(416, 20);
            this.labelVerzija.TabIndex = 1;
            this.labelVerzija.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLicenca
            // 
            this.labelLicenca.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelLicenca.Location = new System.Drawing.Point(12, 110);
            this.labelLicenca.Name = "labelLicenca";
            this.labelLicenca.Size = new System.Drawing.Size(416, 20);
            this.labelLicenca.TabIndex = 2;
            this.labelLicenca.Text = "Program koristi:";
            // 
            // labelTvrtka
            // 
            this.labelTvrtka.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelTvrtka.Location = new System.Drawing.Point(12, 132);
            this.labelTvrtka.Name = "labelTvrtka";
            this.labelTvrtka.Size = new System.Drawing.Size(416, 72);
            this.labelTvrtka.TabIndex = 3;
            // 
            // labelPodrska
            // 
            this.labelPodrska.Location = new System.Drawing.Point(12, 210);
            this.labelPodrska.Name = "labelPodrska";
            this.labelPodrska.Size = new System.Drawing.Size(416, 40);
            this.labelPodrska.TabIndex = 4;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(175, 258);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 5;
            // 
            // FormONama
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 315);
            this.Controls.Add(this.labelNaziv);
            this.Controls.Add(this.labelVerzija);
            this.Controls.Add(this.labelLicenca);
            this.Controls.Add(this.labelTvrtka);
            this.Controls.Add(this.labelPodrska);
            this.Controls.Add(this.userControlButtonOK1);
            this.Name = "FormONama";
            this.Text = "O programu";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelNaziv;
        private System.Windows.Forms.Label labelVerzija;
        private System.Windows.Forms.Label labelLicenca;
        private System.Windows.Forms.Label labelTvrtka;
        private System.Windows.Forms.Label labelPodrska;
        private UserControlButtonOK userControlButtonOK1;
    }
}
