namespace AlmeNix
{
    partial class FormRacuni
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
            this.labelOd = new System.Windows.Forms.Label();
            this.dateTimePickerOd = new System.Windows.Forms.DateTimePicker();
            this.labelDo = new System.Windows.Forms.Label();
            this.dateTimePickerDo = new System.Windows.Forms.DateTimePicker();
            this.labelTrazi = new System.Windows.Forms.Label();
            this.textBoxTrazi = new System.Windows.Forms.TextBox();
            this.buttonTrazi = new System.Windows.Forms.Button();
            this.labelUkupno = new System.Windows.Forms.Label();
            this.dataGridViewRacuni = new System.Windows.Forms.DataGridView();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBroj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDatum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStranka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUkupno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNacinPlacanja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPlaceno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnJIR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEracun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonNovi = new System.Windows.Forms.Button();
            this.buttonOtvori = new System.Windows.Forms.Button();
            this.userControlButtonPrint1 = new UserControlButtonPrint();
            this.buttonIspisPOS = new System.Windows.Forms.Button();
            this.buttonStorno = new System.Windows.Forms.Button();
            this.buttonPosaljiEracun = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRacuni)).BeginInit();
            this.SuspendLayout();
            // 
            // labelOd
            // 
            this.labelOd.Location = new System.Drawing.Point(12, 45);
            this.labelOd.Name = "labelOd";
            this.labelOd.AutoSize = true;
            this.labelOd.TabIndex = 0;
            this.labelOd.Text = "Od:";
            // 
            // dateTimePickerOd
            // 
            this.dateTimePickerOd.Location = new System.Drawing.Point(40, 42);
            this.dateTimePickerOd.Name = "dateTimePickerOd";
            this.dateTimePickerOd.Size = new System.Drawing.Size(110, 20);
            this.dateTimePickerOd.TabIndex = 1;
            this.dateTimePickerOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelDo
            // 
            this.labelDo.Location = new System.Drawing.Point(160, 45);
            this.labelDo.Name = "labelDo";
            this.labelDo.AutoSize = true;
            this.labelDo.TabIndex = 2;
            this.labelDo.Text = "Do:";
            // 
            // dateTimePickerDo
            // 
            this.dateTimePickerDo.Location = new System.Drawing.Point(188, 42);
            this.dateTimePickerDo.Name = "dateTimePickerDo";
            this.dateTimePickerDo.Size = new System.Drawing.Size(110, 20);
            this.dateTimePickerDo.TabIndex = 3;
            this.dateTimePickerDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelTrazi
            // 
            this.labelTrazi.Location = new System.Drawing.Point(315, 45);
            this.labelTrazi.Name = "labelTrazi";
            this.labelTrazi.AutoSize = true;
            this.labelTrazi.TabIndex = 4;
            this.labelTrazi.Text = "Stranka ili broj:";
            // 
            // textBoxTrazi
            // 
            this.textBoxTrazi.Location = new System.Drawing.Point(410, 42);
            this.textBoxTrazi.Name = "textBoxTrazi";
            this.textBoxTrazi.Size = new System.Drawing.Size(180, 20);
            this.textBoxTrazi.TabIndex = 5;
            this.textBoxTrazi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTrazi_KeyDown);
            // 
            // buttonTrazi
            // 
            this.buttonTrazi.Location = new System.Drawing.Point(598, 40);
            this.buttonTrazi.Name = "buttonTrazi";
            this.buttonTrazi.Size = new System.Drawing.Size(80, 24);
            this.buttonTrazi.TabIndex = 6;
            this.buttonTrazi.Text = "Traži";
            this.buttonTrazi.Click += new System.EventHandler(this.buttonTrazi_Click);
            // 
            // labelUkupno
            // 
            this.labelUkupno.Location = new System.Drawing.Point(690, 45);
            this.labelUkupno.Name = "labelUkupno";
            this.labelUkupno.AutoSize = true;
            this.labelUkupno.TabIndex = 7;
            this.labelUkupno.Text = "";
            this.labelUkupno.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // dataGridViewRacuni
            // 
            this.dataGridViewRacuni.AllowUserToAddRows = false;
            this.dataGridViewRacuni.AllowUserToDeleteRows = false;
            this.dataGridViewRacuni.AutoGenerateColumns = false;
            this.dataGridViewRacuni.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewRacuni.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRacuni.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnID,
            this.ColumnBroj,
            this.ColumnDatum,
            this.ColumnStranka,
            this.ColumnUkupno,
            this.ColumnNacinPlacanja,
            this.ColumnPlaceno,
            this.ColumnJIR,
            this.ColumnEracun});
            this.dataGridViewRacuni.MultiSelect = false;
            this.dataGridViewRacuni.ReadOnly = true;
            this.dataGridViewRacuni.RowHeadersVisible = false;
            this.dataGridViewRacuni.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRacuni.Location = new System.Drawing.Point(12, 72);
            this.dataGridViewRacuni.Name = "dataGridViewRacuni";
            this.dataGridViewRacuni.Size = new System.Drawing.Size(836, 470);
            this.dataGridViewRacuni.TabIndex = 8;
            this.dataGridViewRacuni.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewRacuni.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRacuni_CellDoubleClick);
            // 
            // ColumnID
            // 
            this.ColumnID.DataPropertyName = "ID";
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            this.ColumnID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnID.Visible = false;
            // 
            // ColumnBroj
            // 
            this.ColumnBroj.DataPropertyName = "BROJ";
            this.ColumnBroj.HeaderText = "Broj";
            this.ColumnBroj.Name = "ColumnBroj";
            this.ColumnBroj.ReadOnly = true;
            this.ColumnBroj.Width = 80;
            // 
            // ColumnDatum
            // 
            this.ColumnDatum.DataPropertyName = "DATUM";
            this.ColumnDatum.HeaderText = "Datum";
            this.ColumnDatum.Name = "ColumnDatum";
            this.ColumnDatum.ReadOnly = true;
            this.ColumnDatum.Width = 120;
            this.ColumnDatum.DefaultCellStyle.Format = "g";
            // 
            // ColumnStranka
            // 
            this.ColumnStranka.DataPropertyName = "STRANKA_NAZIV";
            this.ColumnStranka.HeaderText = "Stranka";
            this.ColumnStranka.Name = "ColumnStranka";
            this.ColumnStranka.ReadOnly = true;
            this.ColumnStranka.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // ColumnUkupno
            // 
            this.ColumnUkupno.DataPropertyName = "UKUPNO";
            this.ColumnUkupno.HeaderText = "Ukupno";
            this.ColumnUkupno.Name = "ColumnUkupno";
            this.ColumnUkupno.ReadOnly = true;
            this.ColumnUkupno.Width = 90;
            this.ColumnUkupno.DefaultCellStyle.Format = "N2";
            this.ColumnUkupno.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // ColumnNacinPlacanja
            // 
            this.ColumnNacinPlacanja.DataPropertyName = "NACIN_PLACANJA";
            this.ColumnNacinPlacanja.HeaderText = "Plaćanje";
            this.ColumnNacinPlacanja.Name = "ColumnNacinPlacanja";
            this.ColumnNacinPlacanja.ReadOnly = true;
            this.ColumnNacinPlacanja.Width = 110;
            // 
            // ColumnPlaceno
            // 
            this.ColumnPlaceno.DataPropertyName = "PLACENO_TEKST";
            this.ColumnPlaceno.HeaderText = "Plaćeno";
            this.ColumnPlaceno.Name = "ColumnPlaceno";
            this.ColumnPlaceno.ReadOnly = true;
            this.ColumnPlaceno.Width = 60;
            // 
            // ColumnJIR
            // 
            this.ColumnJIR.DataPropertyName = "JIR";
            this.ColumnJIR.HeaderText = "JIR";
            this.ColumnJIR.Name = "ColumnJIR";
            this.ColumnJIR.ReadOnly = true;
            this.ColumnJIR.Width = 120;
            // 
            // ColumnEracun
            // 
            this.ColumnEracun.DataPropertyName = "E_RACUN_LAST_STATUS";
            this.ColumnEracun.HeaderText = "e-Račun";
            this.ColumnEracun.Name = "ColumnEracun";
            this.ColumnEracun.ReadOnly = true;
            this.ColumnEracun.Width = 110;
            // 
            // buttonNovi
            // 
            this.buttonNovi.Location = new System.Drawing.Point(12, 552);
            this.buttonNovi.Name = "buttonNovi";
            this.buttonNovi.Size = new System.Drawing.Size(100, 45);
            this.buttonNovi.TabIndex = 9;
            this.buttonNovi.Text = "Novi račun";
            this.buttonNovi.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonNovi.Click += new System.EventHandler(this.buttonNovi_Click);
            // 
            // buttonOtvori
            // 
            this.buttonOtvori.Location = new System.Drawing.Point(118, 552);
            this.buttonOtvori.Name = "buttonOtvori";
            this.buttonOtvori.Size = new System.Drawing.Size(100, 45);
            this.buttonOtvori.TabIndex = 10;
            this.buttonOtvori.Text = "Otvori";
            this.buttonOtvori.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonOtvori.Click += new System.EventHandler(this.buttonOtvori_Click);
            // 
            // userControlButtonPrint1
            // 
            this.userControlButtonPrint1.Location = new System.Drawing.Point(224, 552);
            this.userControlButtonPrint1.Name = "userControlButtonPrint1";
            this.userControlButtonPrint1.Size = new System.Drawing.Size(100, 45);
            this.userControlButtonPrint1.TabIndex = 11;
            this.userControlButtonPrint1.buttonPrint.Text = "ISPIS A4";
            this.userControlButtonPrint1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.userControlButtonPrint1.buttonPrint.Click += new System.EventHandler(this.buttonIspis_Click);
            // 
            // buttonIspisPOS
            // 
            this.buttonIspisPOS.Location = new System.Drawing.Point(330, 552);
            this.buttonIspisPOS.Name = "buttonIspisPOS";
            this.buttonIspisPOS.Size = new System.Drawing.Size(110, 45);
            this.buttonIspisPOS.TabIndex = 12;
            this.buttonIspisPOS.Text = "Ispis na POS pisač";
            this.buttonIspisPOS.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonIspisPOS.Click += new System.EventHandler(this.buttonIspisPOS_Click);
            // 
            // buttonStorno
            // 
            this.buttonStorno.Location = new System.Drawing.Point(446, 552);
            this.buttonStorno.Name = "buttonStorno";
            this.buttonStorno.Size = new System.Drawing.Size(100, 45);
            this.buttonStorno.TabIndex = 13;
            this.buttonStorno.Text = "Storno";
            this.buttonStorno.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
            // 
            // buttonPosaljiEracun
            // 
            this.buttonPosaljiEracun.Location = new System.Drawing.Point(552, 552);
            this.buttonPosaljiEracun.Name = "buttonPosaljiEracun";
            this.buttonPosaljiEracun.Size = new System.Drawing.Size(120, 45);
            this.buttonPosaljiEracun.TabIndex = 14;
            this.buttonPosaljiEracun.Text = "Pošalji e-račun";
            this.buttonPosaljiEracun.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonPosaljiEracun.Click += new System.EventHandler(this.buttonPosaljiEracun_Click);
            // 
            // FormRacuni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 610);
            this.Controls.Add(this.labelOd);
            this.Controls.Add(this.dateTimePickerOd);
            this.Controls.Add(this.labelDo);
            this.Controls.Add(this.dateTimePickerDo);
            this.Controls.Add(this.labelTrazi);
            this.Controls.Add(this.textBoxTrazi);
            this.Controls.Add(this.buttonTrazi);
            this.Controls.Add(this.labelUkupno);
            this.Controls.Add(this.dataGridViewRacuni);
            this.Controls.Add(this.buttonNovi);
            this.Controls.Add(this.buttonOtvori);
            this.Controls.Add(this.userControlButtonPrint1);
            this.Controls.Add(this.buttonIspisPOS);
            this.Controls.Add(this.buttonStorno);
            this.Controls.Add(this.buttonPosaljiEracun);
            this.Name = "FormRacuni";
            this.Text = "Računi";
            this.Load += new System.EventHandler(this.FormRacuni_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRacuni)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelOd;
        private System.Windows.Forms.DateTimePicker dateTimePickerOd;
        private System.Windows.Forms.Label labelDo;
        private System.Windows.Forms.DateTimePicker dateTimePickerDo;
        private System.Windows.Forms.Label labelTrazi;
        private System.Windows.Forms.TextBox textBoxTrazi;
        private System.Windows.Forms.Button buttonTrazi;
        private System.Windows.Forms.Label labelUkupno;
        private System.Windows.Forms.DataGridView dataGridViewRacuni;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBroj;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDatum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStranka;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUkupno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNacinPlacanja;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPlaceno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnJIR;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEracun;
        private System.Windows.Forms.Button buttonNovi;
        private System.Windows.Forms.Button buttonOtvori;
        private UserControlButtonPrint userControlButtonPrint1;
        private System.Windows.Forms.Button buttonIspisPOS;
        private System.Windows.Forms.Button buttonStorno;
        private System.Windows.Forms.Button buttonPosaljiEracun;
    }
}
