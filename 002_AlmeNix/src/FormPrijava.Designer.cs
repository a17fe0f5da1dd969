namespace AlmeNix
{
    partial class FormPrijava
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
            this.labelTvrtka = new System.Windows.Forms.Label();
            this.labelKorisnickoIme = new System.Windows.Forms.Label();
            this.textBoxKorisnickoIme = new System.Windows.Forms.TextBox();
            this.labelLozinka = new System.Windows.Forms.Label();
            this.textBoxLozinka = new System.Windows.Forms.TextBox();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.SuspendLayout();
            // 
            // labelTvrtka
            // 
            this.labelTvrtka.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelTvrtka.Location = new System.Drawing.Point(12, 42);
            this.labelTvrtka.Name = "labelTvrtka";
            this.labelTvrtka.Size = new System.Drawing.Size(376, 26);
            this.labelTvrtka.TabIndex = 0;
            this.labelTvrtka.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelKorisnickoIme
            // 
            this.labelKorisnickoIme.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelKorisnickoIme.Location = new System.Drawing.Point(12, 85);
            this.labelKorisnickoIme.Name = "labelKorisnickoIme";
            this.labelKorisnickoIme.Size = new System.Drawing.Size(130, 26);
            this.labelKorisnickoIme.TabIndex = 1;
            this.labelKorisnickoIme.Text = "Korisničko ime:";
            // 
            // textBoxKorisnickoIme
            // 
            this.textBoxKorisnickoIme.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxKorisnickoIme.Location = new System.Drawing.Point(148, 82);
            this.textBoxKorisnickoIme.Name = "textBoxKorisnickoIme";
            this.textBoxKorisnickoIme.Size = new System.Drawing.Size(240, 26);
            this.textBoxKorisnickoIme.TabIndex = 2;
            // 
            // labelLozinka
            // 
            this.labelLozinka.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelLozinka.Location = new System.Drawing.Point(12, 122);
            this.labelLozinka.Name = "labelLozinka";
            this.labelLozinka.Size = new System.Drawing.Size(130, 26);
            this.labelLozinka.TabIndex = 3;
            this.labelLozinka.Text = "Lozinka:";
            // 
            // textBoxLozinka
            // 
            this.textBoxLozinka.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxLozinka.Location = new System.Drawing.Point(148, 119);
            this.textBoxLozinka.Name = "textBoxLozinka";
            this.textBoxLozinka.Size = new System.Drawing.Size(240, 26);
            this.textBoxLozinka.TabIndex = 4;
            this.textBoxLozinka.UseSystemPasswordChar = true;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(200, 162);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 5;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new System.Drawing.Point(298, 162);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 6;
            // 
            // FormPrijava
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.Controls.Add(this.labelTvrtka);
            this.Controls.Add(this.labelKorisnickoIme);
            this.Controls.Add(this.textBoxKorisnickoIme);
            this.Controls.Add(this.labelLozinka);
            this.Controls.Add(this.textBoxLozinka);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormPrijava";
            this.ShowInTaskbar = true;
            this.Text = "Prijava";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTvrtka;
        private System.Windows.Forms.Label labelKorisnickoIme;
        private System.Windows.Forms.TextBox textBoxKorisnickoIme;
        private System.Windows.Forms.Label labelLozinka;
        private System.Windows.Forms.TextBox textBoxLozinka;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;
    }
}
