namespace AlmeNix
{
    partial class FormAdmin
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
            this.groupBoxKorisnici = new System.Windows.Forms.GroupBox();
            this.dataGridViewKorisnici = new System.Windows.Forms.DataGridView();
            this.ColumnKorisnickoIme = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImePrezime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGazda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAktivan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelZaposleni = new System.Windows.Forms.Label();
            this.comboBoxZaposleni = new System.Windows.Forms.ComboBox();
            this.labelKorisnickoIme = new System.Windows.Forms.Label();
            this.textBoxKorisnickoIme = new System.Windows.Forms.TextBox();
            this.labelLozinka = new System.Windows.Forms.Label();
            this.textBoxLozinka = new System.Windows.Forms.TextBox();
            this.checkBoxGazda = new System.Windows.Forms.CheckBox();
            this.checkBoxVoditelj = new System.Windows.Forms.CheckBox();
            this.userControlButtonAdd1 = new AlmeNix.UserControlButtonAdd();
            this.userControlButtonDelete1 = new AlmeNix.UserControlButtonDelete();
            this.buttonPostavke = new System.Windows.Forms.Button();
            this.buttonArhiva = new System.Windows.Forms.Button();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.groupBoxKorisnici.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewKorisnici)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxKorisnici
            // 
            this.groupBoxKorisnici.Controls.Add(this.dataGridViewKorisnici);
            this.groupBoxKorisnici.Controls.Add(this.labelZaposleni);
            this.groupBoxKorisnici.Controls.Add(this.comboBoxZaposleni);
            this.groupBoxKorisnici.Controls.Add(this.labelKorisnickoIme);
            this.groupBoxKorisnici.Controls.Add(this.textBoxKorisnickoIme);
            this.groupBoxKorisnici.Controls.Add(this.labelLozinka);
            this.groupBoxKorisnici.Controls.Add(this.textBoxLozinka);
            this.groupBoxKorisnici.Controls.Add(this.checkBoxGazda);
            this.groupBoxKorisnici.Controls.Add(this.checkBoxVoditelj);
            this.groupBoxKorisnici.Controls.Add(this.userControlButtonAdd1);
            this.groupBoxKorisnici.Controls.Add(this.userControlButtonDelete1);
            this.groupBoxKorisnici.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.groupBoxKorisnici.Location = new System.Drawing.Point(12, 40);
            this.groupBoxKorisnici.Name = "groupBoxKorisnici";
            this.groupBoxKorisnici.Size = new System.Drawing.Size(676, 385);
            this.groupBoxKorisnici.TabIndex = 0;
            this.groupBoxKorisnici.TabStop = false;
            this.groupBoxKorisnici.Text = "Korisnici programa";
            // 
            // dataGridViewKorisnici
            // 
            this.dataGridViewKorisnici.AllowUserToAddRows = false;
            this.dataGridViewKorisnici.AllowUserToDeleteRows = false;
            this.dataGridViewKorisnici.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewKorisnici.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewKorisnici.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnKorisnickoIme,
            this.ColumnImePrezime,
            this.ColumnGazda,
            this.ColumnAktivan});
            this.dataGridViewKorisnici.Location = new System.Drawing.Point(10, 25);
            this.dataGridViewKorisnici.MultiSelect = false;
            this.dataGridViewKorisnici.Name = "dataGridViewKorisnici";
            this.dataGridViewKorisnici.ReadOnly = true;
            this.dataGridViewKorisnici.RowHeadersVisible = false;
            this.dataGridViewKorisnici.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewKorisnici.Size = new System.Drawing.Size(656, 200);
            this.dataGridViewKorisnici.TabIndex = 0;
            // 
            // ColumnKorisnickoIme
            // 
            this.ColumnKorisnickoIme.HeaderText = "Korisničko ime";
            this.ColumnKorisnickoIme.Name = "ColumnKorisnickoIme";
            // 
            // ColumnImePrezime
            // 
            this.ColumnImePrezime.FillWeight = 160F;
            this.ColumnImePrezime.HeaderText = "Zaposleni";
            this.ColumnImePrezime.Name = "ColumnImePrezime";
            // 
            // ColumnGazda
            // 
            this.ColumnGazda.FillWeight = 50F;
            this.ColumnGazda.HeaderText = "Vlasnik";
            this.ColumnGazda.Name = "ColumnGazda";
            // 
            // ColumnAktivan
            // 
            this.ColumnAktivan.FillWeight = 50F;
            this.ColumnAktivan.HeaderText = "Aktivan";
            this.ColumnAktivan.Name = "ColumnAktivan";
            // 
            // labelZaposleni
            // 
            this.labelZaposleni.Location = new System.Drawing.Point(10, 238);
            this.labelZaposleni.Name = "labelZaposleni";
            this.labelZaposleni.Size = new System.Drawing.Size(115, 20);
            this.labelZaposleni.TabIndex = 1;
            this.labelZaposleni.Text = "Zaposleni:";
            // 
            // comboBoxZaposleni
            // 
            this.comboBoxZaposleni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZaposleni.Location = new System.Drawing.Point(130, 235);
            this.comboBoxZaposleni.Name = "comboBoxZaposleni";
            this.comboBoxZaposleni.Size = new System.Drawing.Size(300, 24);
            this.comboBoxZaposleni.TabIndex = 2;
            // 
            // labelKorisnickoIme
            // 
            this.labelKorisnickoIme.Location = new System.Drawing.Point(10, 272);
            this.labelKorisnickoIme.Name = "labelKorisnickoIme";
            this.labelKorisnickoIme.Size = new System.Drawing.Size(115, 20);
            this.labelKorisnickoIme.TabIndex = 3;
            this.labelKorisnickoIme.Text = "Korisničko ime:";
            // 
            // textBoxKorisnickoIme
            // 
            this.textBoxKorisnickoIme.Location = new System.Drawing.Point(130, 269);
            this.textBoxKorisnickoIme.Name = "textBoxKorisnickoIme";
            this.textBoxKorisnickoIme.Size = new System.Drawing.Size(200, 22);
            this.textBoxKorisnickoIme.TabIndex = 4;
            // 
            // labelLozinka
            // 
            this.labelLozinka.Location = new System.Drawing.Point(10, 306);
            this.labelLozinka.Name = "labelLozinka";
            this.labelLozinka.Size = new System.Drawing.Size(115, 20);
            this.labelLozinka.TabIndex = 5;
            this.labelLozinka.Text = "Lozinka:";
            // 
            // textBoxLozinka
            // 
            this.textBoxLozinka.Location = new System.Drawing.Point(130, 303);
            this.textBoxLozinka.Name = "textBoxLozinka";
            this.textBoxLozinka.Size = new System.Drawing.Size(200, 22);
            this.textBoxLozinka.TabIndex = 6;
            this.textBoxLozinka.UseSystemPasswordChar = true;
            // 
            // checkBoxGazda
            // 
            this.checkBoxGazda.Location = new System.Drawing.Point(350, 269);
            this.checkBoxGazda.Name = "checkBoxGazda";
            this.checkBoxGazda.Size = new System.Drawing.Size(300, 24);
            this.checkBoxGazda.TabIndex = 7;
            this.checkBoxGazda.Text = "Vlasnik (administrator)";
            // 
            // checkBoxVoditelj
            // 
            this.checkBoxVoditelj.Location = new System.Drawing.Point(350, 303);
            this.checkBoxVoditelj.Name = "checkBoxVoditelj";
            this.checkBoxVoditelj.Size = new System.Drawing.Size(300, 24);
            this.checkBoxVoditelj.TabIndex = 8;
            this.checkBoxVoditelj.Text = "Voditelj";
            // 
            // userControlButtonAdd1
            // 
            this.userControlButtonAdd1.Location = new System.Drawing.Point(130, 332);
            this.userControlButtonAdd1.Name = "userControlButtonAdd1";
            this.userControlButtonAdd1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonAdd1.TabIndex = 9;
            // 
            // userControlButtonDelete1
            // 
            this.userControlButtonDelete1.Location = new System.Drawing.Point(576, 332);
            this.userControlButtonDelete1.Name = "userControlButtonDelete1";
            this.userControlButtonDelete1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonDelete1.TabIndex = 10;
            // 
            // buttonPostavke
            // 
            this.buttonPostavke.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonPostavke.Location = new System.Drawing.Point(12, 435);
            this.buttonPostavke.Name = "buttonPostavke";
            this.buttonPostavke.Size = new System.Drawing.Size(200, 45);
            this.buttonPostavke.TabIndex = 1;
            this.buttonPostavke.Text = "PODACI O TVRTCI I POSTAVKE";
            this.buttonPostavke.UseVisualStyleBackColor = true;
            this.buttonPostavke.Click += new System.EventHandler(this.buttonPostavke_Click);
            // 
            // buttonArhiva
            // 
            this.buttonArhiva.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonArhiva.Location = new System.Drawing.Point(220, 435);
            this.buttonArhiva.Name = "buttonArhiva";
            this.buttonArhiva.Size = new System.Drawing.Size(200, 45);
            this.buttonArhiva.TabIndex = 2;
            this.buttonArhiva.Text = "ARHIVIRANJE PODATAKA";
            this.buttonArhiva.UseVisualStyleBackColor = true;
            this.buttonArhiva.Click += new System.EventHandler(this.buttonArhiva_Click);
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new System.Drawing.Point(598, 435);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 3;
            // 
            // FormAdmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 492);
            this.Controls.Add(this.groupBoxKorisnici);
            this.Controls.Add(this.buttonPostavke);
            this.Controls.Add(this.buttonArhiva);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormAdmin";
            this.Text = "Administracija";
            this.Load += new System.EventHandler(this.FormAdmin_Load);
            this.groupBoxKorisnici.ResumeLayout(false);
            this.groupBoxKorisnici.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewKorisnici)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxKorisnici;
        private System.Windows.Forms.DataGridView dataGridViewKorisnici;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKorisnickoIme;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnImePrezime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGazda;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAktivan;
        private System.Windows.Forms.Label labelZaposleni;
        private System.Windows.Forms.ComboBox comboBoxZaposleni;
        private System.Windows.Forms.Label labelKorisnickoIme;
        private System.Windows.Forms.TextBox textBoxKorisnickoIme;
        private System.Windows.Forms.Label labelLozinka;
        private System.Windows.Forms.TextBox textBoxLozinka;
        private System.Windows.Forms.CheckBox checkBoxGazda;
        private System.Windows.Forms.CheckBox checkBoxVoditelj;
        private UserControlButtonAdd userControlButtonAdd1;
        private UserControlButtonDelete userControlButtonDelete1;
        private System.Windows.Forms.Button buttonPostavke;
        private System.Windows.Forms.Button buttonArhiva;
        private UserControlButtonCancel userControlButtonCancel1;
    }
}
