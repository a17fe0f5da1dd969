namespace AlmeNix
{
    partial class FormDugovanja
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
            this.checkBoxSamoOtvoreni = new System.Windows.Forms.CheckBox();
            this.buttonNoviDug = new System.Windows.Forms.Button();
            this.buttonBrisiDug = new System.Windows.Forms.Button();
            this.userControlButtonPrint1 = new UserControlButtonPrint();
            this.dataGridViewDugovi = new System.Windows.Forms.DataGridView();
            this.ColumnDugID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDugDatum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDugStranka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDugOpis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDugIznos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDugUplaceno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDugOstatak = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelUplate = new System.Windows.Forms.Label();
            this.dataGridViewUplate = new System.Windows.Forms.DataGridView();
            this.ColumnUplataID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUplataDatum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUplataOpis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUplataIznos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelDatumUplate = new System.Windows.Forms.Label();
            this.dateTimePickerUplata = new System.Windows.Forms.DateTimePicker();
            this.labelIznosUplate = new System.Windows.Forms.Label();
            this.textBoxIznosUplate = new System.Windows.Forms.TextBox();
            this.labelOpisUplate = new System.Windows.Forms.Label();
            this.textBoxOpisUplate = new System.Windows.Forms.TextBox();
            this.buttonDodajUplatu = new System.Windows.Forms.Button();
            this.buttonBrisiUplatu = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDugovi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUplate)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxSamoOtvoreni
            // 
            this.checkBoxSamoOtvoreni.Location = new System.Drawing.Point(12, 42);
            this.checkBoxSamoOtvoreni.Name = "checkBoxSamoOtvoreni";
            this.checkBoxSamoOtvoreni.AutoSize = true;
            this.checkBoxSamoOtvoreni.TabIndex = 0;
            this.checkBoxSamoOtvoreni.Text = "Samo neplaćeni";
            this.checkBoxSamoOtvoreni.Checked = true;
            this.checkBoxSamoOtvoreni.CheckedChanged += new System.EventHandler(this.checkBoxSamoOtvoreni_CheckedChanged);
            // 
            // buttonNoviDug
            // 
            this.buttonNoviDug.Location = new System.Drawing.Point(520, 38);
            this.buttonNoviDug.Name = "buttonNoviDug";
            this.buttonNoviDug.Size = new System.Drawing.Size(100, 26);
            this.buttonNoviDug.TabIndex = 1;
            this.buttonNoviDug.Text = "Novi dug";
            this.buttonNoviDug.Click += new System.EventHandler(this.buttonNoviDug_Click);
            // 
            // buttonBrisiDug
            // 
            this.buttonBrisiDug.Location = new System.Drawing.Point(626, 38);
            this.buttonBrisiDug.Name = "buttonBrisiDug";
            this.buttonBrisiDug.Size = new System.Drawing.Size(100, 26);
            this.buttonBrisiDug.TabIndex = 2;
            this.buttonBrisiDug.Text = "Briši dug";
            this.buttonBrisiDug.Click += new System.EventHandler(this.buttonBrisiDug_Click);
            // 
            // userControlButtonPrint1
            // 
            this.userControlButtonPrint1.Location = new System.Drawing.Point(732, 38);
            this.userControlButtonPrint1.Name = "userControlButtonPrint1";
            this.userControlButtonPrint1.Size = new System.Drawing.Size(116, 26);
            this.userControlButtonPrint1.TabIndex = 3;
            this.userControlButtonPrint1.buttonPrint.Text = "ISPIS";
            this.userControlButtonPrint1.buttonPrint.Click += new System.EventHandler(this.buttonIspis_Click);
            // 
            // dataGridViewDugovi
            // 
            this.dataGridViewDugovi.AllowUserToAddRows = false;
            this.dataGridViewDugovi.AllowUserToDeleteRows = false;
            this.dataGridViewDugovi.AutoGenerateColumns = false;
            this.dataGridViewDugovi.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewDugovi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDugovi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDugID,
            this.ColumnDugDatum,
            this.ColumnDugStranka,
            this.ColumnDugOpis,
            this.ColumnDugIznos,
            this.ColumnDugUplaceno,
            this.ColumnDugOstatak});
            this.dataGridViewDugovi.MultiSelect = false;
            this.dataGridViewDugovi.ReadOnly = true;
            this.dataGridViewDugovi.RowHeadersVisible = false;
            this.dataGridViewDugovi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDugovi.Location = new System.Drawing.Point(12, 70);
            this.dataGridViewDugovi.Name = "dataGridViewDugovi";
            this.dataGridViewDugovi.Size = new System.Drawing.Size(836, 280);
            this.dataGridViewDugovi.TabIndex = 4;
            this.dataGridViewDugovi.SelectionChanged += new System.EventHandler(this.dataGridViewDugovi_SelectionChanged);
            // 
            // ColumnDugID
            // 
            this.ColumnDugID.DataPropertyName = "ID";
            this.ColumnDugID.HeaderText = "ID";
            this.ColumnDugID.Name = "ColumnDugID";
            this.ColumnDugID.ReadOnly = true;
            this.ColumnDugID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDugID.Visible = false;
            // 
            // ColumnDugDatum
            // 
            this.ColumnDugDatum.DataPropertyName = "DATUM";
            this.ColumnDugDatum.HeaderText = "Datum";
            this.ColumnDugDatum.Name = "ColumnDugDatum";
            this.ColumnDugDatum.ReadOnly = true;
            this.ColumnDugDatum.Width = 90;
            this.ColumnDugDatum.DefaultCellStyle.Format = "d";
            // 
            // ColumnDugStranka
            // 
            this.ColumnDugStranka.DataPropertyName = "STRANKA_NAZIV";
            this.ColumnDugStranka.HeaderText = "Stranka";
            this.ColumnDugStranka.Name = "ColumnDugStranka";
            this.ColumnDugStranka.ReadOnly = true;
            this.ColumnDugStranka.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // ColumnDugOpis
            // 
            this.ColumnDugOpis.DataPropertyName = "OPIS";
            this.ColumnDugOpis.HeaderText = "Opis";
            this.ColumnDugOpis.Name = "ColumnDugOpis";
            this.ColumnDugOpis.ReadOnly = true;
            this.ColumnDugOpis.Width = 220;
            // 
            // ColumnDugIznos
            // 
            this.ColumnDugIznos.DataPropertyName = "IZNOS";
            this.ColumnDugIznos.HeaderText = "Iznos";
            this.ColumnDugIznos.Name = "ColumnDugIznos";
            this.ColumnDugIznos.ReadOnly = true;
            this.ColumnDugIznos.Width = 90;
            this.ColumnDugIznos.DefaultCellStyle.Format = "N2";
            this.ColumnDugIznos.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // ColumnDugUplaceno
            // 
            this.ColumnDugUplaceno.DataPropertyName = "UPLACENO";
            this.ColumnDugUplaceno.HeaderText = "Uplaćeno";
            this.ColumnDugUplaceno.Name = "ColumnDugUplaceno";
            this.ColumnDugUplaceno.ReadOnly = true;
            this.ColumnDugUplaceno.Width = 90;
            this.ColumnDugUplaceno.DefaultCellStyle.Format = "N2";
            this.ColumnDugUplaceno.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // ColumnDugOstatak
            // 
            this.ColumnDugOstatak.DataPropertyName = "OSTATAK";
            this.ColumnDugOstatak.HeaderText = "Ostatak";
            this.ColumnDugOstatak.Name = "ColumnDugOstatak";
            this.ColumnDugOstatak.ReadOnly = true;
            this.ColumnDugOstatak.Width = 90;
            this.ColumnDugOstatak.DefaultCellStyle.Format = "N2";
            this.ColumnDugOstatak.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // labelUplate
            // 
            this.labelUplate.Location = new System.Drawing.Point(12, 361);
            this.labelUplate.Name = "labelUplate";
            this.labelUplate.AutoSize = true;
            this.labelUplate.TabIndex = 5;
            this.labelUplate.Text = "Uplate izabranog duga:";
            this.labelUplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // dataGridViewUplate
            // 
            this.dataGridViewUplate.AllowUserToAddRows = false;
            this.dataGridViewUplate.AllowUserToDeleteRows = false;
            this.dataGridViewUplate.AutoGenerateColumns = false;
            this.dataGridViewUplate.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewUplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewUplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnUplataID,
            this.ColumnUplataDatum,
            this.ColumnUplataOpis,
            this.ColumnUplataIznos});
            this.dataGridViewUplate.MultiSelect = false;
            this.dataGridViewUplate.ReadOnly = true;
            this.dataGridViewUplate.RowHeadersVisible = false;
            this.dataGridViewUplate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewUplate.Location = new System.Drawing.Point(12, 384);
            this.dataGridViewUplate.Name = "dataGridViewUplate";
            this.dataGridViewUplate.Size = new System.Drawing.Size(836, 170);
            this.dataGridViewUplate.TabIndex = 6;
            // 
            // ColumnUplataID
            // 
            this.ColumnUplataID.DataPropertyName = "ID";
            this.ColumnUplataID.HeaderText = "ID";
            this.ColumnUplataID.Name = "ColumnUplataID";
            this.ColumnUplataID.ReadOnly = true;
            this.ColumnUplataID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnUplataID.Visible = false;
            // 
            // ColumnUplataDatum
            // 
            this.ColumnUplataDatum.DataPropertyName = "DATUM";
            this.ColumnUplataDatum.HeaderText = "Datum";
            this.ColumnUplataDatum.Name = "ColumnUplataDatum";
            this.ColumnUplataDatum.ReadOnly = true;
            this.ColumnUplataDatum.Width = 90;
            this.ColumnUplataDatum.DefaultCellStyle.Format = "d";
            // 
            // ColumnUplataOpis
            // 
            this.ColumnUplataOpis.DataPropertyName = "OPIS";
            this.ColumnUplataOpis.HeaderText = "Opis";
            this.ColumnUplataOpis.Name = "ColumnUplataOpis";
            this.ColumnUplataOpis.ReadOnly = true;
            this.ColumnUplataOpis.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // ColumnUplataIznos
            // 
            this.ColumnUplataIznos.DataPropertyName = "IZNOS";
            this.ColumnUplataIznos.HeaderText = "Iznos";
            this.ColumnUplataIznos.Name = "ColumnUplataIznos";
            this.ColumnUplataIznos.ReadOnly = true;
            this.ColumnUplataIznos.Width = 90;
            this.ColumnUplataIznos.DefaultCellStyle.Format = "N2";
            this.ColumnUplataIznos.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // labelDatumUplate
            // 
            this.labelDatumUplate.Location = new System.Drawing.Point(12, 569);
            this.labelDatumUplate.Name = "labelDatumUplate";
            this.labelDatumUplate.AutoSize = true;
            this.labelDatumUplate.TabIndex = 7;
            this.labelDatumUplate.Text = "Datum:";
            // 
            // dateTimePickerUplata
            // 
            this.dateTimePickerUplata.Location = new System.Drawing.Point(60, 566);
            this.dateTimePickerUplata.Name = "dateTimePickerUplata";
            this.dateTimePickerUplata.Size = new System.Drawing.Size(105, 20);
            this.dateTimePickerUplata.TabIndex = 8;
            this.dateTimePickerUplata.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelIznosUplate
            // 
            this.labelIznosUplate.Location = new System.Drawing.Point(175, 569);
            this.labelIznosUplate.Name = "labelIznosUplate";
            this.labelIznosUplate.AutoSize = true;
            this.labelIznosUplate.TabIndex = 9;
            this.labelIznosUplate.Text = "Iznos:";
            // 
            // textBoxIznosUplate
            // 
            this.textBoxIznosUplate.Location = new System.Drawing.Point(215, 566);
            this.textBoxIznosUplate.Name = "textBoxIznosUplate";
            this.textBoxIznosUplate.Size = new System.Drawing.Size(90, 20);
            this.textBoxIznosUplate.TabIndex = 10;
            // 
            // labelOpisUplate
            // 
            this.labelOpisUplate.Location = new System.Drawing.Point(315, 569);
            this.labelOpisUplate.Name = "labelOpisUplate";
            this.labelOpisUplate.AutoSize = true;
            this.labelOpisUplate.TabIndex = 11;
            this.labelOpisUplate.Text = "Opis:";
            // 
            // textBoxOpisUplate
            // 
            this.textBoxOpisUplate.Location = new System.Drawing.Point(350, 566);
            this.textBoxOpisUplate.Name = "textBoxOpisUplate";
            this.textBoxOpisUplate.Size = new System.Drawing.Size(210, 20);
            this.textBoxOpisUplate.TabIndex = 12;
            // 
            // buttonDodajUplatu
            // 
            this.buttonDodajUplatu.Location = new System.Drawing.Point(570, 563);
            this.buttonDodajUplatu.Name = "buttonDodajUplatu";
            this.buttonDodajUplatu.Size = new System.Drawing.Size(130, 26);
            this.buttonDodajUplatu.TabIndex = 13;
            this.buttonDodajUplatu.Text = "Dodaj uplatu";
            this.buttonDodajUplatu.Click += new System.EventHandler(this.buttonDodajUplatu_Click);
            // 
            // buttonBrisiUplatu
            // 
            this.buttonBrisiUplatu.Location = new System.Drawing.Point(706, 563);
            this.buttonBrisiUplatu.Name = "buttonBrisiUplatu";
            this.buttonBrisiUplatu.Size = new System.Drawing.Size(142, 26);
            this.buttonBrisiUplatu.TabIndex = 14;
            this.buttonBrisiUplatu.Text = "Briši uplatu";
            this.buttonBrisiUplatu.Click += new System.EventHandler(this.buttonBrisiUplatu_Click);
            // 
            // FormDugovanja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 620);
            this.Controls.Add(this.checkBoxSamoOtvoreni);
            this.Controls.Add(this.buttonNoviDug);
            this.Controls.Add(this.buttonBrisiDug);
            this.Controls.Add(this.userControlButtonPrint1);
            this.Controls.Add(this.dataGridViewDugovi);
            this.Controls.Add(this.labelUplate);
            this.Controls.Add(this.dataGridViewUplate);
            this.Controls.Add(this.labelDatumUplate);
            this.Controls.Add(this.dateTimePickerUplata);
            this.Controls.Add(this.labelIznosUplate);
            this.Controls.Add(this.textBoxIznosUplate);
            this.Controls.Add(this.labelOpisUplate);
            this.Controls.Add(this.textBoxOpisUplate);
            this.Controls.Add(this.buttonDodajUplatu);
            this.Controls.Add(this.buttonBrisiUplatu);
            this.Name = "FormDugovanja";
            this.Text = "Dugovanja";
            this.Load += new System.EventHandler(this.FormDugovanja_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDugovi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUplate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBoxSamoOtvoreni;
        private System.Windows.Forms.Button buttonNoviDug;
        private System.Windows.Forms.Button buttonBrisiDug;
        private UserControlButtonPrint userControlButtonPrint1;
        private System.Windows.Forms.DataGridView dataGridViewDugovi;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDugID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDugDatum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDugStranka;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDugOpis;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDugIznos;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDugUplaceno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDugOstatak;
        private System.Windows.Forms.Label labelUplate;
        private System.Windows.Forms.DataGridView dataGridViewUplate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUplataID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUplataDatum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUplataOpis;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUplataIznos;
        private System.Windows.Forms.Label labelDatumUplate;
        private System.Windows.Forms.DateTimePicker dateTimePickerUplata;
        private System.Windows.Forms.Label labelIznosUplate;
        private System.Windows.Forms.TextBox textBoxIznosUplate;
        private System.Windows.Forms.Label labelOpisUplate;
        private System.Windows.Forms.TextBox textBoxOpisUplate;
        private System.Windows.Forms.Button buttonDodajUplatu;
        private System.Windows.Forms.Button buttonBrisiUplatu;
    }
}
