namespace AlmeNix
{
    partial class FormIzradaPonude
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
            this.SuspendLayout();
            this.groupBoxDokument = new System.Windows.Forms.GroupBox { Name = "groupBoxDokument", Location = new System.Drawing.Point(8, 36), Size = new System.Drawing.Size(844, 156), Text = "Dokument" };
            this.labelBroj = new System.Windows.Forms.Label { Name = "labelBroj", AutoSize = true, Location = new System.Drawing.Point(10, 23), Text = "Broj:" };
            this.textBoxBroj = new System.Windows.Forms.TextBox { Name = "textBoxBroj", Location = new System.Drawing.Point(75, 20), Size = new System.Drawing.Size(100, 20), ReadOnly = true, TabStop = false };
            this.labelDatum = new System.Windows.Forms.Label { Name = "labelDatum", AutoSize = true, Location = new System.Drawing.Point(185, 23), Text = "Datum:" };
            this.dateTimePickerDatum = new System.Windows.Forms.DateTimePicker { Name = "dateTimePickerDatum", Format = System.Windows.Forms.DateTimePickerFormat.Short, Location = new System.Drawing.Point(228, 20), Size = new System.Drawing.Size(95, 20) };
            this.labelDospijece = new System.Windows.Forms.Label { Name = "labelDospijece", AutoSize = true, Location = new System.Drawing.Point(333, 23), Text = "Dospijeće:" };
            this.dateTimePickerDospijece = new System.Windows.Forms.DateTimePicker { Name = "dateTimePickerDospijece", Format = System.Windows.Forms.DateTimePickerFormat.Short, Location = new System.Drawing.Point(395, 20), Size = new System.Drawing.Size(95, 20) };
            this.labelIsporuka = new System.Windows.Forms.Label { Name = "labelIsporuka", AutoSize = true, Location = new System.Drawing.Point(500, 23), Text = "Isporuka:" };
            this.dateTimePickerIsporuka = new System.Windows.Forms.DateTimePicker { Name = "dateTimePickerIsporuka", Format = System.Windows.Forms.DateTimePickerFormat.Short, Location = new System.Drawing.Point(555, 20), Size = new System.Drawing.Size(95, 20) };
            this.checkBoxR1_2 = new System.Windows.Forms.CheckBox { Name = "checkBoxR1_2", AutoSize = true, Location = new System.Drawing.Point(665, 22), Text = "VP (R1)" };
            this.checkBoxPlaceno = new System.Windows.Forms.CheckBox { Name = "checkBoxPlaceno", AutoSize = true, Location = new System.Drawing.Point(750, 22), Text = "Plaćeno" };
            this.labelStranka = new System.Windows.Forms.Label { Name = "labelStranka", AutoSize = true, Location = new System.Drawing.Point(10, 55), Text = "Kupac:" };
            this.textBoxStranka = new System.Windows.Forms.TextBox { Name = "textBoxStranka", Location = new System.Drawing.Point(75, 52), Size = new System.Drawing.Size(250, 20), ReadOnly = true, TabStop = false };
            this.buttonStranka = new System.Windows.Forms.Button { Name = "buttonStranka", Location = new System.Drawing.Point(329, 51), Size = new System.Drawing.Size(30, 22), Text = "...", UseVisualStyleBackColor = true };
            this.labelZaposleni = new System.Windows.Forms.Label { Name = "labelZaposleni", AutoSize = true, Location = new System.Drawing.Point(370, 55), Text = "Izradio:" };
            this.textBoxZaposleni = new System.Windows.Forms.TextBox { Name = "textBoxZaposleni", Location = new System.Drawing.Point(420, 52), Size = new System.Drawing.Size(150, 20), ReadOnly = true, TabStop = false };
            this.buttonZaposleni = new System.Windows.Forms.Button { Name = "buttonZaposleni", Location = new System.Drawing.Point(574, 51), Size = new System.Drawing.Size(30, 22), Text = "...", UseVisualStyleBackColor = true };
            this.labelNacinPlacanja = new System.Windows.Forms.Label { Name = "labelNacinPlacanja", AutoSize = true, Location = new System.Drawing.Point(612, 55), Text = "Plaćanje:" };
            this.comboBoxNacinPlacanja = new System.Windows.Forms.ComboBox { Name = "comboBoxNacinPlacanja", Location = new System.Drawing.Point(668, 52), Size = new System.Drawing.Size(166, 21) };
            this.labelNaslov = new System.Windows.Forms.Label { Name = "labelNaslov", AutoSize = true, Location = new System.Drawing.Point(10, 85), Text = "Naslov:" };
            this.textBoxNaslov = new System.Windows.Forms.TextBox { Name = "textBoxNaslov", Location = new System.Drawing.Point(75, 82), Size = new System.Drawing.Size(759, 20), MaxLength = 300 };
            this.labelNapomena = new System.Windows.Forms.Label { Name = "labelNapomena", AutoSize = true, Location = new System.Drawing.Point(10, 113), Text = "Napomena:" };
            this.textBoxNapomena = new System.Windows.Forms.TextBox { Name = "textBoxNapomena", Location = new System.Drawing.Point(75, 110), Size = new System.Drawing.Size(759, 36), Multiline = true, ScrollBars = System.Windows.Forms.ScrollBars.Vertical };
            this.groupBoxRoba = new System.Windows.Forms.GroupBox { Name = "groupBoxRoba", Location = new System.Drawing.Point(8, 196), Size = new System.Drawing.Size(844, 166), Text = "Roba" };
            this.labelMaterijal = new System.Windows.Forms.Label { Name = "labelMaterijal", AutoSize = true, Location = new System.Drawing.Point(10, 23), Text = "Šifra:" };
            this.textBoxMaterijal = new System.Windows.Forms.TextBox { Name = "textBoxMaterijal", Location = new System.Drawing.Point(50, 20), Size = new System.Drawing.Size(90, 20) };
            this.buttonMaterijal = new System.Windows.Forms.Button { Name = "buttonMaterijal", Location = new System.Drawing.Point(144, 19), Size = new System.Drawing.Size(30, 22), Text = "...", UseVisualStyleBackColor = true };
            this.textBoxMaterijalNaziv = new System.Windows.Forms.TextBox { Name = "textBoxMaterijalNaziv", Location = new System.Drawing.Point(180, 20), Size = new System.Drawing.Size(230, 20), ReadOnly = true, TabStop = false };
            this.labelKolicinaMaterijala = new System.Windows.Forms.Label { Name = "labelKolicinaMaterijala", AutoSize = true, Location = new System.Drawing.Point(418, 23), Text = "Kol.:" };
            this.textBoxKolicinaMaterijala = new System.Windows.Forms.TextBox { Name = "textBoxKolicinaMaterijala", Location = new System.Drawing.Point(448, 20), Size = new System.Drawing.Size(50, 20) };
            this.labelCijenaMaterijala = new System.Windows.Forms.Label { Name = "labelCijenaMaterijala", AutoSize = true, Location = new System.Drawing.Point(505, 23), Text = "Cijena:" };
            this.textBoxCijenaMaterijala = new System.Windows.Forms.TextBox { Name = "textBoxCijenaMaterijala", Location = new System.Drawing.Point(550, 20), Size = new System.Drawing.Size(65, 20) };
            this.labelPopustMaterijal = new System.Windows.Forms.Label { Name = "labelPopustMaterijal", AutoSize = true, Location = new System.Drawing.Point(622, 23), Text = "Popust %:" };
            this.textBoxPopustMaterijal = new System.Windows.Forms.TextBox { Name = "textBoxPopustMaterijal", Location = new System.Drawing.Point(680, 20), Size = new System.Drawing.Size(40, 20) };
            this.buttonDodajMaterijal = new System.Windows.Forms.Button { Name = "buttonDodajMaterijal", Location = new System.Drawing.Point(726, 18), Size = new System.Drawing.Size(55, 25), Text = "Dodaj", UseVisualStyleBackColor = true };
            this.buttonObrisiMaterijal = new System.Windows.Forms.Button { Name = "buttonObrisiMaterijal", Location = new System.Drawing.Point(784, 18), Size = new System.Drawing.Size(55, 25), Text = "Obriši", UseVisualStyleBackColor = true };
            this.dataGridViewMaterijali = new System.Windows.Forms.DataGridView { Name = "dataGridViewMaterijali", Location = new System.Drawing.Point(10, 48), Size = new System.Drawing.Size(824, 110), ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect, BackgroundColor = System.Drawing.SystemColors.Window, MultiSelect = false };
            this.groupBoxUsluge = new System.Windows.Forms.GroupBox { Name = "groupBoxUsluge", Location = new System.Drawing.Point(8, 366), Size = new System.Drawing.Size(844, 166), Text = "Usluge" };
            this.labelRad = new System.Windows.Forms.Label { Name = "labelRad", AutoSize = true, Location = new System.Drawing.Point(10, 23), Text = "Šifra:" };
            this.textBoxRad = new System.Windows.Forms.TextBox { Name = "textBoxRad", Location = new System.Drawing.Point(50, 20), Size = new System.Drawing.Size(90, 20) };
            this.buttonRad = new System.Windows.Forms.Button { Name = "buttonRad", Location = new System.Drawing.Point(144, 19), Size = new System.Drawing.Size(30, 22), Text = "...", UseVisualStyleBackColor = true };
            this.textBoxRadNaziv = new System.Windows.Forms.TextBox { Name = "textBoxRadNaziv", Location = new System.Drawing.Point(180, 20), Size = new System.Drawing.Size(230, 20), ReadOnly = true, TabStop = false };
            this.labelKolicinaRada = new System.Windows.Forms.Label { Name = "labelKolicinaRada", AutoSize = true, Location = new System.Drawing.Point(418, 23), Text = "Kol.:" };
            this.textBoxKolicinaRada = new System.Windows.Forms.TextBox { Name = "textBoxKolicinaRada", Location = new System.Drawing.Point(448, 20), Size = new System.Drawing.Size(50, 20) };
            this.labelCijenaRada = new System.Windows.Forms.Label { Name = "labelCijenaRada", AutoSize = true, Location = new System.Drawing.Point(505, 23), Text = "Cijena:" };
            this.textBoxCijenaRada = new System.Windows.Forms.TextBox { Name = "textBoxCijenaRada", Location = new System.Drawing.Point(550, 20), Size = new System.Drawing.Size(65, 20) };
            this.labelPopustRad = new System.Windows.Forms.Label { Name = "labelPopustRad", AutoSize = true, Location = new System.Drawing.Point(622, 23), Text = "Popust %:" };
            this.textBoxPopustRad = new System.Windows.Forms.TextBox { Name = "textBoxPopustRad", Location = new System.Drawing.Point(680, 20), Size = new System.Drawing.Size(40, 20) };
            this.buttonDodajRad = new System.Windows.Forms.Button { Name = "buttonDodajRad", Location = new System.Drawing.Point(726, 18), Size = new System.Drawing.Size(55, 25), Text = "Dodaj", UseVisualStyleBackColor = true };
            this.buttonObrisiRad = new System.Windows.Forms.Button { Name = "buttonObrisiRad", Location = new System.Drawing.Point(784, 18), Size = new System.Drawing.Size(55, 25), Text = "Obriši", UseVisualStyleBackColor = true };
            this.dataGridViewRadovi = new System.Windows.Forms.DataGridView { Name = "dataGridViewRadovi", Location = new System.Drawing.Point(10, 48), Size = new System.Drawing.Size(824, 110), ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect, BackgroundColor = System.Drawing.SystemColors.Window, MultiSelect = false };
            this.labelUkupnoRoba = new System.Windows.Forms.Label { Name = "labelUkupnoRoba", AutoSize = true, Location = new System.Drawing.Point(10, 543), Text = "Roba:" };
            this.textBoxUkupnoRoba = new System.Windows.Forms.TextBox { Name = "textBoxUkupnoRoba", Location = new System.Drawing.Point(50, 540), Size = new System.Drawing.Size(90, 20), ReadOnly = true, TabStop = false };
            this.labelUkupnoUsluge = new System.Windows.Forms.Label { Name = "labelUkupnoUsluge", AutoSize = true, Location = new System.Drawing.Point(150, 543), Text = "Usluge:" };
            this.textBoxUkupnoUsluge = new System.Windows.Forms.TextBox { Name = "textBoxUkupnoUsluge", Location = new System.Drawing.Point(200, 540), Size = new System.Drawing.Size(90, 20), ReadOnly = true, TabStop = false };
            this.labelOsnovica = new System.Windows.Forms.Label { Name = "labelOsnovica", AutoSize = true, Location = new System.Drawing.Point(300, 543), Text = "Osnovica:" };
            this.textBoxOsnovica = new System.Windows.Forms.TextBox { Name = "textBoxOsnovica", Location = new System.Drawing.Point(360, 540), Size = new System.Drawing.Size(90, 20), ReadOnly = true, TabStop = false };
            this.labelPDV = new System.Windows.Forms.Label { Name = "labelPDV", AutoSize = true, Location = new System.Drawing.Point(460, 543), Text = "PDV:" };
            this.textBoxPDV = new System.Windows.Forms.TextBox { Name = "textBoxPDV", Location = new System.Drawing.Point(495, 540), Size = new System.Drawing.Size(90, 20), ReadOnly = true, TabStop = false };
            this.labelUkupno = new System.Windows.Forms.Label { Name = "labelUkupno", AutoSize = true, Location = new System.Drawing.Point(600, 543), Text = "UKUPNO:", Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold) };
            this.textBoxUkupno = new System.Windows.Forms.TextBox { Name = "textBoxUkupno", Location = new System.Drawing.Point(665, 540), Size = new System.Drawing.Size(110, 20), ReadOnly = true, TabStop = false, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold) };
            this.userControlButtonSave1 = new AlmeNix.UserControlButtonSave { Name = "userControlButtonSave1", Location = new System.Drawing.Point(10, 568), Size = new System.Drawing.Size(90, 45) };
            this.userControlButtonPrint1 = new AlmeNix.UserControlButtonPrint { Name = "userControlButtonPrint1", Location = new System.Drawing.Point(105, 568), Size = new System.Drawing.Size(90, 45) };
            this.buttonIzradiRacun = new System.Windows.Forms.Button { Name = "buttonIzradiRacun", Location = new System.Drawing.Point(200, 568), Size = new System.Drawing.Size(125, 45), Text = "IZRADI RAČUN", UseVisualStyleBackColor = true };
            this.buttonFiskaliziraj = new System.Windows.Forms.Button { Name = "buttonFiskaliziraj", Location = new System.Drawing.Point(330, 568), Size = new System.Drawing.Size(125, 45), Text = "FISKALIZIRAJ", UseVisualStyleBackColor = true };
            this.buttonRacunOdobrenja = new System.Windows.Forms.Button { Name = "buttonRacunOdobrenja", Location = new System.Drawing.Point(460, 568), Size = new System.Drawing.Size(170, 45), Text = "RAČUN ODOBRENJA", UseVisualStyleBackColor = true };
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel { Name = "userControlButtonCancel1", Location = new System.Drawing.Point(760, 568), Size = new System.Drawing.Size(90, 45) };
            this.groupBoxDokument.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelBroj, this.textBoxBroj, this.labelDatum, this.dateTimePickerDatum, this.labelDospijece, this.dateTimePickerDospijece, this.labelIsporuka, this.dateTimePickerIsporuka, this.checkBoxR1_2, this.checkBoxPlaceno, this.labelStranka, this.textBoxStranka, this.buttonStranka, this.labelZaposleni, this.textBoxZaposleni, this.buttonZaposleni, this.labelNacinPlacanja, this.comboBoxNacinPlacanja, this.labelNaslov, this.textBoxNaslov, this.labelNapomena, this.textBoxNapomena });
            this.groupBoxRoba.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelMaterijal, this.textBoxMaterijal, this.buttonMaterijal, this.textBoxMaterijalNaziv, this.labelKolicinaMaterijala, this.textBoxKolicinaMaterijala, this.labelCijenaMaterijala, this.textBoxCijenaMaterijala, this.labelPopustMaterijal, this.textBoxPopustMaterijal, this.buttonDodajMaterijal, this.buttonObrisiMaterijal, this.dataGridViewMaterijali });
            this.groupBoxUsluge.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelRad, this.textBoxRad, this.buttonRad, this.textBoxRadNaziv, this.labelKolicinaRada, this.textBoxKolicinaRada, this.labelCijenaRada, this.textBoxCijenaRada, this.labelPopustRad, this.textBoxPopustRad, this.buttonDodajRad, this.buttonObrisiRad, this.dataGridViewRadovi });
            this.userControlButtonCancel1.buttonCancel.Text = "ZATVORI";
            this.buttonStranka.Click += new System.EventHandler(this.buttonStranka_Click);
            this.buttonZaposleni.Click += new System.EventHandler(this.buttonZaposleni_Click);
            this.buttonMaterijal.Click += new System.EventHandler(this.buttonMaterijal_Click);
            this.buttonRad.Click += new System.EventHandler(this.buttonRad_Click);
            this.buttonDodajMaterijal.Click += new System.EventHandler(this.buttonDodajMaterijal_Click);
            this.buttonDodajRad.Click += new System.EventHandler(this.buttonDodajRad_Click);
            this.buttonObrisiMaterijal.Click += new System.EventHandler(this.buttonObrisiMaterijal_Click);
            this.buttonObrisiRad.Click += new System.EventHandler(this.buttonObrisiRad_Click);
            this.buttonIzradiRacun.Click += new System.EventHandler(this.buttonIzradiRacun_Click);
            this.buttonFiskaliziraj.Click += new System.EventHandler(this.buttonFiskaliziraj_Click);
            this.buttonRacunOdobrenja.Click += new System.EventHandler(this.buttonRacunOdobrenja_Click);
            this.dataGridViewMaterijali.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewMaterijali_DataBindingComplete);
            this.dataGridViewRadovi.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewRadovi_DataBindingComplete);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(860, 620);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormIzradaPonude";
            this.Text = "IZRADA DOKUMENTA";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIzradaPonude_FormClosing);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBoxDokument, this.groupBoxRoba, this.groupBoxUsluge, this.labelUkupnoRoba, this.textBoxUkupnoRoba, this.labelUkupnoUsluge, this.textBoxUkupnoUsluge, this.labelOsnovica, this.textBoxOsnovica, this.labelPDV, this.textBoxPDV, this.labelUkupno, this.textBoxUkupno, this.userControlButtonSave1, this.userControlButtonPrint1, this.buttonIzradiRacun, this.buttonFiskaliziraj, this.buttonRacunOdobrenja, this.userControlButtonCancel1 });
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDokument;
        private System.Windows.Forms.Label labelBroj;
        private System.Windows.Forms.TextBox textBoxBroj;
        private System.Windows.Forms.Label labelDatum;
        private System.Windows.Forms.DateTimePicker dateTimePickerDatum;
        private System.Windows.Forms.Label labelDospijece;
        private System.Windows.Forms.DateTimePicker dateTimePickerDospijece;
        private System.Windows.Forms.Label labelIsporuka;
        private System.Windows.Forms.DateTimePicker dateTimePickerIsporuka;
        private System.Windows.Forms.CheckBox checkBoxR1_2;
        private System.Windows.Forms.CheckBox checkBoxPlaceno;
        private System.Windows.Forms.Label labelStranka;
        private System.Windows.Forms.TextBox textBoxStranka;
        private System.Windows.Forms.Button buttonStranka;
        private System.Windows.Forms.Label labelZaposleni;
        private System.Windows.Forms.TextBox textBoxZaposleni;
        private System.Windows.Forms.Button buttonZaposleni;
        private System.Windows.Forms.Label labelNacinPlacanja;
        private System.Windows.Forms.ComboBox comboBoxNacinPlacanja;
        private System.Windows.Forms.Label labelNaslov;
        private System.Windows.Forms.TextBox textBoxNaslov;
        private System.Windows.Forms.Label labelNapomena;
        private System.Windows.Forms.TextBox textBoxNapomena;
        private System.Windows.Forms.GroupBox groupBoxRoba;
        private System.Windows.Forms.Label labelMaterijal;
        private System.Windows.Forms.TextBox textBoxMaterijal;
        private System.Windows.Forms.Button buttonMaterijal;
        private System.Windows.Forms.TextBox textBoxMaterijalNaziv;
        private System.Windows.Forms.Label labelKolicinaMaterijala;
        private System.Windows.Forms.TextBox textBoxKolicinaMaterijala;
        private System.Windows.Forms.Label labelCijenaMaterijala;
        private System.Windows.Forms.TextBox textBoxCijenaMaterijala;
        private System.Windows.Forms.Label labelPopustMaterijal;
        private System.Windows.Forms.TextBox textBoxPopustMaterijal;
        private System.Windows.Forms.Button buttonDodajMaterijal;
        private System.Windows.Forms.Button buttonObrisiMaterijal;
        private System.Windows.Forms.DataGridView dataGridViewMaterijali;
        private System.Windows.Forms.GroupBox groupBoxUsluge;
        private System.Windows.Forms.Label labelRad;
        private System.Windows.Forms.TextBox textBoxRad;
        private System.Windows.Forms.Button buttonRad;
        private System.Windows.Forms.TextBox textBoxRadNaziv;
        private System.Windows.Forms.Label labelKolicinaRada;
        private System.Windows.Forms.TextBox textBoxKolicinaRada;
        private System.Windows.Forms.Label labelCijenaRada;
        private System.Windows.Forms.TextBox textBoxCijenaRada;
        private System.Windows.Forms.Label labelPopustRad;
        private System.Windows.Forms.TextBox textBoxPopustRad;
        private System.Windows.Forms.Button buttonDodajRad;
        private System.Windows.Forms.Button buttonObrisiRad;
        private System.Windows.Forms.DataGridView dataGridViewRadovi;
        private System.Windows.Forms.Label labelUkupnoRoba;
        private System.Windows.Forms.TextBox textBoxUkupnoRoba;
        private System.Windows.Forms.Label labelUkupnoUsluge;
        private System.Windows.Forms.TextBox textBoxUkupnoUsluge;
        private System.Windows.Forms.Label labelOsnovica;
        private System.Windows.Forms.TextBox textBoxOsnovica;
        private System.Windows.Forms.Label labelPDV;
        private System.Windows.Forms.TextBox textBoxPDV;
        private System.Windows.Forms.Label labelUkupno;
        private System.Windows.Forms.TextBox textBoxUkupno;
        private AlmeNix.UserControlButtonSave userControlButtonSave1;
        private AlmeNix.UserControlButtonPrint userControlButtonPrint1;
        private System.Windows.Forms.Button buttonIzradiRacun;
        private System.Windows.Forms.Button buttonFiskaliziraj;
        private System.Windows.Forms.Button buttonRacunOdobrenja;
        private AlmeNix.UserControlButtonCancel userControlButtonCancel1;
    }
}
