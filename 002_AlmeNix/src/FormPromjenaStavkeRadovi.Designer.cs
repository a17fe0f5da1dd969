namespace AlmeNix
{
    partial class FormPromjenaStavkeRadovi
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
            this.labelRad = new System.Windows.Forms.Label();
            this.textBoxIzaberiRad = new System.Windows.Forms.TextBox();
            this.buttonIzaberiRad = new System.Windows.Forms.Button();
            this.labelJedinicaMjere = new System.Windows.Forms.Label();
            this.textBoxJedinicaMjereRada = new System.Windows.Forms.TextBox();
            this.labelKolicina = new System.Windows.Forms.Label();
            this.textBoxKolicinaRada = new System.Windows.Forms.TextBox();
            this.labelCijena = new System.Windows.Forms.Label();
            this.textBoxCijenaRada = new System.Windows.Forms.TextBox();
            this.labelPopust = new System.Windows.Forms.Label();
            this.textBoxPopustRad = new System.Windows.Forms.TextBox();
            this.labelBezPDV = new System.Windows.Forms.Label();
            this.textBoxCijenaUkupnoBezPDVRad = new System.Windows.Forms.TextBox();
            this.labelSPDV = new System.Windows.Forms.Label();
            this.textBoxCijenaSPDVRad = new System.Windows.Forms.TextBox();
            this.labelUkupno = new System.Windows.Forms.Label();
            this.textBoxCijenaUkupnoRad = new System.Windows.Forms.TextBox();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.SuspendLayout();
            // 
            // labelRad
            // 
            this.labelRad.Location = new System.Drawing.Point(12, 48);
            this.labelRad.Name = "labelRad";
            this.labelRad.AutoSize = true;
            this.labelRad.TabIndex = 0;
            this.labelRad.Text = "Usluga:";
            // 
            // textBoxIzaberiRad
            // 
            this.textBoxIzaberiRad.Location = new System.Drawing.Point(70, 45);
            this.textBoxIzaberiRad.Name = "textBoxIzaberiRad";
            this.textBoxIzaberiRad.Size = new System.Drawing.Size(300, 22);
            this.textBoxIzaberiRad.TabIndex = 1;
            this.textBoxIzaberiRad.ReadOnly = true;
            this.textBoxIzaberiRad.BackColor = System.Drawing.Color.Lavender;
            this.textBoxIzaberiRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // buttonIzaberiRad
            // 
            this.buttonIzaberiRad.Location = new System.Drawing.Point(374, 44);
            this.buttonIzaberiRad.Name = "buttonIzaberiRad";
            this.buttonIzaberiRad.Size = new System.Drawing.Size(28, 24);
            this.buttonIzaberiRad.TabIndex = 2;
            this.buttonIzaberiRad.Text = "...";
            this.buttonIzaberiRad.Click += new System.EventHandler(this.buttonIzaberiRad_Click);
            // 
            // labelJedinicaMjere
            // 
            this.labelJedinicaMjere.Location = new System.Drawing.Point(410, 48);
            this.labelJedinicaMjere.Name = "labelJedinicaMjere";
            this.labelJedinicaMjere.AutoSize = true;
            this.labelJedinicaMjere.TabIndex = 3;
            this.labelJedinicaMjere.Text = "JM:";
            // 
            // textBoxJedinicaMjereRada
            // 
            this.textBoxJedinicaMjereRada.Location = new System.Drawing.Point(436, 45);
            this.textBoxJedinicaMjereRada.Name = "textBoxJedinicaMjereRada";
            this.textBoxJedinicaMjereRada.Size = new System.Drawing.Size(50, 20);
            this.textBoxJedinicaMjereRada.TabIndex = 4;
            this.textBoxJedinicaMjereRada.ReadOnly = true;
            this.textBoxJedinicaMjereRada.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelKolicina
            // 
            this.labelKolicina.Location = new System.Drawing.Point(12, 78);
            this.labelKolicina.Name = "labelKolicina";
            this.labelKolicina.AutoSize = true;
            this.labelKolicina.TabIndex = 5;
            this.labelKolicina.Text = "Količina:";
            // 
            // textBoxKolicinaRada
            // 
            this.textBoxKolicinaRada.Location = new System.Drawing.Point(70, 75);
            this.textBoxKolicinaRada.Name = "textBoxKolicinaRada";
            this.textBoxKolicinaRada.Size = new System.Drawing.Size(60, 20);
            this.textBoxKolicinaRada.TabIndex = 6;
            this.textBoxKolicinaRada.TextChanged += new System.EventHandler(this.textBoxVrijednost_TextChanged);
            this.textBoxKolicinaRada.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxKolicinaRada_KeyDown);
            this.textBoxKolicinaRada.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBoxKolicinaRada.Click += new System.EventHandler(this.textBox_Click);
            // 
            // labelCijena
            // 
            this.labelCijena.Location = new System.Drawing.Point(138, 78);
            this.labelCijena.Name = "labelCijena";
            this.labelCijena.AutoSize = true;
            this.labelCijena.TabIndex = 7;
            this.labelCijena.Text = "Cijena:";
            // 
            // textBoxCijenaRada
            // 
            this.textBoxCijenaRada.Location = new System.Drawing.Point(185, 75);
            this.textBoxCijenaRada.Name = "textBoxCijenaRada";
            this.textBoxCijenaRada.Size = new System.Drawing.Size(80, 20);
            this.textBoxCijenaRada.TabIndex = 8;
            this.textBoxCijenaRada.TextChanged += new System.EventHandler(this.textBoxVrijednost_TextChanged);
            this.textBoxCijenaRada.Leave += new System.EventHandler(this.textBoxCijenaRada_Leave);
            this.textBoxCijenaRada.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBoxCijenaRada.Click += new System.EventHandler(this.textBox_Click);
            // 
            // labelPopust
            // 
            this.labelPopust.Location = new System.Drawing.Point(272, 78);
            this.labelPopust.Name = "labelPopust";
            this.labelPopust.AutoSize = true;
            this.labelPopust.TabIndex = 9;
            this.labelPopust.Text = "Popust %:";
            // 
            // textBoxPopustRad
            // 
            this.textBoxPopustRad.Location = new System.Drawing.Point(332, 75);
            this.textBoxPopustRad.Name = "textBoxPopustRad";
            this.textBoxPopustRad.Size = new System.Drawing.Size(45, 20);
            this.textBoxPopustRad.TabIndex = 10;
            this.textBoxPopustRad.TextChanged += new System.EventHandler(this.textBoxVrijednost_TextChanged);
            this.textBoxPopustRad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPopustRad_KeyDown);
            this.textBoxPopustRad.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBoxPopustRad.Click += new System.EventHandler(this.textBox_Click);
            // 
            // labelBezPDV
            // 
            this.labelBezPDV.Location = new System.Drawing.Point(385, 78);
            this.labelBezPDV.Name = "labelBezPDV";
            this.labelBezPDV.AutoSize = true;
            this.labelBezPDV.TabIndex = 11;
            this.labelBezPDV.Text = "Bez PDV-a:";
            // 
            // textBoxCijenaUkupnoBezPDVRad
            // 
            this.textBoxCijenaUkupnoBezPDVRad.Location = new System.Drawing.Point(450, 75);
            this.textBoxCijenaUkupnoBezPDVRad.Name = "textBoxCijenaUkupnoBezPDVRad";
            this.textBoxCijenaUkupnoBezPDVRad.Size = new System.Drawing.Size(85, 20);
            this.textBoxCijenaUkupnoBezPDVRad.TabIndex = 12;
            this.textBoxCijenaUkupnoBezPDVRad.ReadOnly = true;
            this.textBoxCijenaUkupnoBezPDVRad.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelSPDV
            // 
            this.labelSPDV.Location = new System.Drawing.Point(542, 78);
            this.labelSPDV.Name = "labelSPDV";
            this.labelSPDV.AutoSize = true;
            this.labelSPDV.TabIndex = 13;
            this.labelSPDV.Text = "S PDV-om:";
            // 
            // textBoxCijenaSPDVRad
            // 
            this.textBoxCijenaSPDVRad.Location = new System.Drawing.Point(605, 75);
            this.textBoxCijenaSPDVRad.Name = "textBoxCijenaSPDVRad";
            this.textBoxCijenaSPDVRad.Size = new System.Drawing.Size(85, 20);
            this.textBoxCijenaSPDVRad.TabIndex = 14;
            this.textBoxCijenaSPDVRad.ReadOnly = true;
            this.textBoxCijenaSPDVRad.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelUkupno
            // 
            this.labelUkupno.Location = new System.Drawing.Point(542, 104);
            this.labelUkupno.Name = "labelUkupno";
            this.labelUkupno.AutoSize = true;
            this.labelUkupno.TabIndex = 15;
            this.labelUkupno.Text = "Ukupno:";
            // 
            // textBoxCijenaUkupnoRad
            // 
            this.textBoxCijenaUkupnoRad.Location = new System.Drawing.Point(605, 101);
            this.textBoxCijenaUkupnoRad.Name = "textBoxCijenaUkupnoRad";
            this.textBoxCijenaUkupnoRad.Size = new System.Drawing.Size(95, 22);
            this.textBoxCijenaUkupnoRad.TabIndex = 16;
            this.textBoxCijenaUkupnoRad.ReadOnly = true;
            this.textBoxCijenaUkupnoRad.BackColor = System.Drawing.Color.Lavender;
            this.textBoxCijenaUkupnoRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBoxCijenaUkupnoRad.ForeColor = System.Drawing.Color.Red;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(300, 100);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 17;
            this.userControlButtonOK1.buttonOK.Click += new System.EventHandler(this.buttonPotvrdiPromjene_Click);
            // 
            // FormPromjenaStavkeRadovi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 150);
            this.Controls.Add(this.labelRad);
            this.Controls.Add(this.textBoxIzaberiRad);
            this.Controls.Add(this.buttonIzaberiRad);
            this.Controls.Add(this.labelJedinicaMjere);
            this.Controls.Add(this.textBoxJedinicaMjereRada);
            this.Controls.Add(this.labelKolicina);
            this.Controls.Add(this.textBoxKolicinaRada);
            this.Controls.Add(this.labelCijena);
            this.Controls.Add(this.textBoxCijenaRada);
            this.Controls.Add(this.labelPopust);
            this.Controls.Add(this.textBoxPopustRad);
            this.Controls.Add(this.labelBezPDV);
            this.Controls.Add(this.textBoxCijenaUkupnoBezPDVRad);
            this.Controls.Add(this.labelSPDV);
            this.Controls.Add(this.textBoxCijenaSPDVRad);
            this.Controls.Add(this.labelUkupno);
            this.Controls.Add(this.textBoxCijenaUkupnoRad);
            this.Controls.Add(this.userControlButtonOK1);
            this.Name = "FormPromjenaStavkeRadovi";
            this.Text = "Promjena usluge na računu";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelRad;
        private System.Windows.Forms.TextBox textBoxIzaberiRad;
        private System.Windows.Forms.Button buttonIzaberiRad;
        private System.Windows.Forms.Label labelJedinicaMjere;
        private System.Windows.Forms.TextBox textBoxJedinicaMjereRada;
        private System.Windows.Forms.Label labelKolicina;
        private System.Windows.Forms.TextBox textBoxKolicinaRada;
        private System.Windows.Forms.Label labelCijena;
        private System.Windows.Forms.TextBox textBoxCijenaRada;
        private System.Windows.Forms.Label labelPopust;
        private System.Windows.Forms.TextBox textBoxPopustRad;
        private System.Windows.Forms.Label labelBezPDV;
        private System.Windows.Forms.TextBox textBoxCijenaUkupnoBezPDVRad;
        private System.Windows.Forms.Label labelSPDV;
        private System.Windows.Forms.TextBox textBoxCijenaSPDVRad;
        private System.Windows.Forms.Label labelUkupno;
        private System.Windows.Forms.TextBox textBoxCijenaUkupnoRad;
        private UserControlButtonOK userControlButtonOK1;
    }
}
