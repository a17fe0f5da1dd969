namespace AlmeNix.eRacunB2G
{
    partial class FormKpdSifrarnik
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPodručja = new System.Windows.Forms.ComboBox();
            this.checkBoxSamoPuneSifre = new System.Windows.Forms.CheckBox();
            this.buttonPretrazi = new System.Windows.Forms.Button();
            this.textBoxKpdSifra = new System.Windows.Forms.TextBox();
            this.textBoxKpdNaziv = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.radioButtonPoCijelojRijeci = new System.Windows.Forms.RadioButton();
            this.radioPoPocetkuRijeci = new System.Windows.Forms.RadioButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.userControlButtonChoose1 = new UserControlButtonChoose();
            this.ColumnKpdSifra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNaziv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNazivEn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBrojRazine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSifraPotpuna = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelHeader.Size = new System.Drawing.Size(867, 32);
            this.labelHeader.Text = "Pregled KPD-a (klasifikacija proizvoda i usluga po djelatnostima)";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.comboBoxPodručja);
            this.groupBox5.Controls.Add(this.checkBoxSamoPuneSifre);
            this.groupBox5.Controls.Add(this.buttonPretrazi);
            this.groupBox5.Controls.Add(this.textBoxKpdSifra);
            this.groupBox5.Controls.Add(this.textBoxKpdNaziv);
            this.groupBox5.Controls.Add(this.label26);
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.radioButtonPoCijelojRijeci);
            this.groupBox5.Controls.Add(this.radioPoPocetkuRijeci);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.groupBox5.Location = new System.Drawing.Point(16, 57);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(1333, 149);
            this.groupBox5.TabIndex = 177;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Pretraga klasifikacije proizvoda  (min 3 slova za pretragu)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(19, 110);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 25);
            this.label1.TabIndex = 182;
            this.label1.Text = "Područje:";
            // 
            // comboBoxPodručja
            // 
            this.comboBoxPodručja.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.comboBoxPodručja.FormattingEnabled = true;
            this.comboBoxPodručja.Location = new System.Drawing.Point(128, 106);
            this.comboBoxPodručja.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPodručja.Name = "comboBoxPodručja";
            this.comboBoxPodručja.Size = new System.Drawing.Size(861, 28);
            this.comboBoxPodručja.TabIndex = 181;
            this.comboBoxPodručja.SelectedIndexChanged += new System.EventHandler(this.comboBoxPodručja_SelectedIndexChanged);
            // 
            // checkBoxSamoPuneSifre
            // 
            this.checkBoxSamoPuneSifre.AutoSize = true;
            this.checkBoxSamoPuneSifre.Location = new System.Drawing.Point(999, 18);
            this.checkBoxSamoPuneSifre.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSamoPuneSifre.Name = "checkBoxSamoPuneSifre";
            this.checkBoxSamoPuneSifre.Size = new System.Drawing.Size(303, 29);
            this.checkBoxSamoPuneSifre.TabIndex = 180;
            this.checkBoxSamoPuneSifre.Text = "samo pune šifre sa 8 znamenki";
            this.checkBoxSamoPuneSifre.UseVisualStyleBackColor = true;
            this.checkBoxSamoPuneSifre.CheckedChanged += new System.EventHandler(this.checkBoxSamoPuneSifre_CheckedChanged);
            // 
            // buttonPretrazi
            // 
            this.buttonPretrazi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPretrazi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPretrazi.Location = new System.Drawing.Point(999, 55);
            this.buttonPretrazi.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPretrazi.Name = "buttonPretrazi";
            this.buttonPretrazi.Size = new System.Drawing.Size(327, 50);
            this.buttonPretrazi.TabIndex = 177;
            this.buttonPretrazi.Text = "Pretraži";
            this.buttonPretrazi.UseVisualStyleBackColor = true;
            this.buttonPretrazi.Click += new System.EventHandler(this.buttonEracunPretragaRegistraJavnihNarucitelja_Click);
            // 
            // textBoxKpdSifra
            // 
            this.textBoxKpdSifra.Location = new System.Drawing.Point(128, 31);
            this.textBoxKpdSifra.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKpdSifra.Name = "textBoxKpdSifra";
            this.textBoxKpdSifra.Size = new System.Drawing.Size(347, 30);
            this.textBoxKpdSifra.TabIndex = 173;
            this.textBoxKpdSifra.TextChanged += new System.EventHandler(this.textBoxKpdSifra_TextChanged);
            // 
            // textBoxKpdNaziv
            // 
            this.textBoxKpdNaziv.Location = new System.Drawing.Point(128, 70);
            this.textBoxKpdNaziv.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKpdNaziv.Name = "textBoxKpdNaziv";
            this.textBoxKpdNaziv.Size = new System.Drawing.Size(861, 30);
            this.textBoxKpdNaziv.TabIndex = 175;
            this.textBoxKpdNaziv.TextChanged += new System.EventHandler(this.textBoxKpdNaziv_TextChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label26.Location = new System.Drawing.Point(13, 31);
            this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(100, 25);
            this.label26.TabIndex = 172;
            this.label26.Text = "KPD šifra:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label27.Location = new System.Drawing.Point(51, 70);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(67, 25);
            this.label27.TabIndex = 174;
            this.label27.Text = "Naziv:";
            // 
            // radioButtonPoCijelojRijeci
            // 
            this.radioButtonPoCijelojRijeci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPoCijelojRijeci.AutoSize = true;
            this.radioButtonPoCijelojRijeci.Checked = true;
            this.radioButtonPoCijelojRijeci.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonPoCijelojRijeci.Location = new System.Drawing.Point(761, 43);
            this.radioButtonPoCijelojRijeci.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPoCijelojRijeci.Name = "radioButtonPoCijelojRijeci";
            this.radioButtonPoCijelojRijeci.Size = new System.Drawing.Size(152, 29);
            this.radioButtonPoCijelojRijeci.TabIndex = 179;
            this.radioButtonPoCijelojRijeci.TabStop = true;
            this.radioButtonPoCijelojRijeci.Text = "po cijeloj riječi";
            this.radioButtonPoCijelojRijeci.UseVisualStyleBackColor = true;
            // 
            // radioPoPocetkuRijeci
            // 
            this.radioPoPocetkuRijeci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioPoPocetkuRijeci.AutoSize = true;
            this.radioPoPocetkuRijeci.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioPoPocetkuRijeci.Location = new System.Drawing.Point(565, 43);
            this.radioPoPocetkuRijeci.Margin = new System.Windows.Forms.Padding(4);
            this.radioPoPocetkuRijeci.Name = "radioPoPocetkuRijeci";
            this.radioPoPocetkuRijeci.Size = new System.Drawing.Size(173, 29);
            this.radioPoPocetkuRijeci.TabIndex = 178;
            this.radioPoPocetkuRijeci.Text = "po početku riječi";
            this.radioPoPocetkuRijeci.UseVisualStyleBackColor = true;
            this.radioPoPocetkuRijeci.CheckedChanged += new System.EventHandler(this.radioPoPocetkuRijeci_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnKpdSifra,
            this.ColumnNaziv,
            this.ColumnNazivEn,
            this.ColumnBrojRazine,
            this.ColumnSifraPotpuna});
            this.dataGridView1.Location = new System.Drawing.Point(16, 228);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1355, 581);
            this.dataGridView1.TabIndex = 178;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // userControlButtonChoose1
            // 
            this.userControlButtonChoose1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlButtonChoose1.Location = new System.Drawing.Point(560, 816);
            this.userControlButtonChoose1.Margin = new System.Windows.Forms.Padding(5);
            this.userControlButtonChoose1.Name = "userControlButtonChoose1";
            this.userControlButtonChoose1.Size = new System.Drawing.Size(141, 55);
            this.userControlButtonChoose1.TabIndex = 179;
            // 
            // ColumnKpdSifra
            // 
            this.ColumnKpdSifra.DataPropertyName = "SIFRA";
            this.ColumnKpdSifra.HeaderText = "KPD Šifra";
            this.ColumnKpdSifra.Name = "ColumnKpdSifra";
            this.ColumnKpdSifra.Width = 78;
            // 
            // ColumnNaziv
            // 
            this.ColumnNaziv.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnNaziv.DataPropertyName = "NAZIV_HR";
            this.ColumnNaziv.HeaderText = "Naziv";
            this.ColumnNaziv.Name = "ColumnNaziv";
            this.ColumnNaziv.ReadOnly = true;
            // 
            // ColumnNazivEn
            // 
            this.ColumnNazivEn.DataPropertyName = "NAZIV_EN";
            this.ColumnNazivEn.HeaderText = "Naziv (EN)";
            this.ColumnNazivEn.Name = "ColumnNazivEn";
            this.ColumnNazivEn.ReadOnly = true;
            // 
            // ColumnBrojRazine
            // 
            this.ColumnBrojRazine.DataPropertyName = "BROJ_RAZINE";
            this.ColumnBrojRazine.HeaderText = "Broj razine";
            this.ColumnBrojRazine.Name = "ColumnBrojRazine";
            this.ColumnBrojRazine.ReadOnly = true;
            this.ColumnBrojRazine.Width = 50;
            // 
            // ColumnSifraPotpuna
            // 
            this.ColumnSifraPotpuna.DataPropertyName = "SIFRA_POTPUNA";
            this.ColumnSifraPotpuna.HeaderText = "Šifra potpuna";
            this.ColumnSifraPotpuna.Name = "ColumnSifraPotpuna";
            this.ColumnSifraPotpuna.ReadOnly = true;
            this.ColumnSifraPotpuna.Width = 80;
            // 
            // FormKpdSifrarnik
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1387, 903);
            this.Controls.Add(this.userControlButtonChoose1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox5);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormKpdSifrarnik";
            this.Text = "Pregled KPD-a (klasifikacija proizvoda i usluga po djelatnostima)";
            this.Load += new System.EventHandler(this.FormKpdSifrarnik_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKpdSifrarnik_KeyDown);
            this.Controls.SetChildIndex(this.groupBox5, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.Controls.SetChildIndex(this.userControlButtonChoose1, 0);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonPretrazi;
        private System.Windows.Forms.TextBox textBoxKpdSifra;
        private System.Windows.Forms.TextBox textBoxKpdNaziv;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DataGridView dataGridView1;
        private UserControlButtonChoose userControlButtonChoose1;
        private System.Windows.Forms.RadioButton radioButtonPoCijelojRijeci;
        private System.Windows.Forms.RadioButton radioPoPocetkuRijeci;
        private System.Windows.Forms.CheckBox checkBoxSamoPuneSifre;
        private System.Windows.Forms.ComboBox comboBoxPodručja;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKpdSifra;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNaziv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNazivEn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBrojRazine;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSifraPotpuna;
    }
}
