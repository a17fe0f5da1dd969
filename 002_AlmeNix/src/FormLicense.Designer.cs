namespace AlmeNix
{
    partial class FormLicense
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
            this.labelStanje = new System.Windows.Forms.Label();
            this.labelKod = new System.Windows.Forms.Label();
            this.textBoxKod = new System.Windows.Forms.TextBox();
            this.buttonAktiviraj = new System.Windows.Forms.Button();
            this.buttonZatvori = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelStanje
            // 
            this.labelStanje.Location = new System.Drawing.Point(20, 60);
            this.labelStanje.Name = "labelStanje";
            this.labelStanje.Size = new System.Drawing.Size(420, 90);
            this.labelStanje.TabIndex = 0;
            // 
            // labelKod
            // 
            this.labelKod.AutoSize = true;
            this.labelKod.Location = new System.Drawing.Point(20, 163);
            this.labelKod.Name = "labelKod";
            this.labelKod.TabIndex = 1;
            this.labelKod.Text = "Aktivacijski kod:";
            // 
            // textBoxKod
            // 
            this.textBoxKod.Location = new System.Drawing.Point(130, 160);
            this.textBoxKod.Name = "textBoxKod";
            this.textBoxKod.Size = new System.Drawing.Size(200, 22);
            this.textBoxKod.TabIndex = 2;
            // 
            // buttonAktiviraj
            // 
            this.buttonAktiviraj.Location = new System.Drawing.Point(340, 158);
            this.buttonAktiviraj.Name = "buttonAktiviraj";
            this.buttonAktiviraj.Size = new System.Drawing.Size(100, 27);
            this.buttonAktiviraj.TabIndex = 3;
            this.buttonAktiviraj.Text = "Aktiviraj";
            this.buttonAktiviraj.Click += new System.EventHandler(this.buttonAktiviraj_Click);
            // 
            // buttonZatvori
            // 
            this.buttonZatvori.Location = new System.Drawing.Point(340, 200);
            this.buttonZatvori.Name = "buttonZatvori";
            this.buttonZatvori.Size = new System.Drawing.Size(100, 27);
            this.buttonZatvori.TabIndex = 4;
            this.buttonZatvori.Text = "Zatvori";
            this.buttonZatvori.Click += new System.EventHandler(this.buttonZatvori_Click);
            // 
            // FormLicense
            // 
            this.ClientSize = new System.Drawing.Size(460, 245);
            this.Controls.Add(this.labelStanje);
            this.Controls.Add(this.labelKod);
            this.Controls.Add(this.textBoxKod);
            this.Controls.Add(this.buttonAktiviraj);
            this.Controls.Add(this.buttonZatvori);
            this.Name = "FormLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Licenca";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLicense_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelStanje;
        private System.Windows.Forms.Label labelKod;
        private System.Windows.Forms.TextBox textBoxKod;
        private System.Windows.Forms.Button buttonAktiviraj;
        private System.Windows.Forms.Button buttonZatvori;
    }
}
