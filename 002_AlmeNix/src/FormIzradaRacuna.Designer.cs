namespace AlmeNix
{
    partial class FormIzradaRacuna
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printDocumentRacun = new System.Drawing.Printing.PrintDocument();
            this.printDialogRacun = new System.Windows.Forms.PrintDialog();
            this.labelRacunBroj = new System.Windows.Forms.Label();
            this.textBoxRacunRedniBroj = new System.Windows.Forms.TextBox();
            this.labelKosaCrta = new System.Windows.Forms.Label();
            this.textBoxRacunGodina = new System.Windows.Forms.TextBox();
            this.labelRacunDatum = new System.Windows.Forms.Label();
            this.dateTimePickerRacunDatum = new System.Windows.Forms.DateTimePicker();
            this.labelNacinPlacanja = new System.Windows.Forms.Label();
            this.comboBoxNacinPlacanja = new System.Windows.Forms.ComboBox();
            this.checkBoxR1_2 = new System.Windows.Forms.CheckBox();
            this.checkBoxPlaceno = new System.Windows.Forms.CheckBox();
            this.buttonTecaj = new System.Windows.Forms.Button();
            this.labelTecaj1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxNapomene = new System.Windows.Forms.TextBox();
            this.labelStranka = new System.Windows.Forms.Label();
            this.textBoxRacunStranka = new System.Windows.Forms.TextBox();
            this.buttonIzaberiStranka = new System.Windows.Forms.Button();
            this.labelFaktura = new System.Windows.Forms.Label();
            this.textBoxRacunFaktura = new System.Windows.Forms.TextBox();
            this.buttonIzaberiFaktura = new System.Windows.Forms.Button();
            this.labelDatumDospijeca = new System.Windows.Forms.Label();
            this.dateTimePickerDatumDospijeca = new System.Windows.Forms.DateTimePicker();
            this.labelIsporukaOd = new System.Windows.Forms.Label();
            this.dateTimePickerDatumIsporukeOd = new System.Windows.Forms.DateTimePicker();
            this.labelIsporukaDo = new System.Windows.Forms.Label();
            this.dateTimePickerDatumIsporukeDo = new System.Windows.Forms.DateTimePicker();
            this.labelPoslovniProces = new System.Windows.Forms.Label();
            this.comboBoxPoslovniProces = new System.Windows.Forms.ComboBox();
            this.labelNaslov = new System.Windows.Forms.Label();
            this.textBoxNaslov = new System.Windows.Forms.TextBox();
            this.labelRokovi = new System.Windows.Forms.Label();
            this.textBoxRokovi = new System.Windows.Forms.TextBox();
            this.labelNarudzbenica = new System.Windows.Forms.Label();
            this.textBoxNarudzbenicaOznaka = new System.Windows.Forms.TextBox();
            this.labelUgovor = new System.Windows.Forms.Label();
            this.textBoxUgovorOznaka = new System.Windows.Forms.TextBox();
            this.labelNapomene = new System.Windows.Forms.Label();
            this.textBoxNapomeneMali = new System.Windows.Forms.TextBox();
            this.checkBoxPrikazNapomene = new System.Windows.Forms.CheckBox();
            this.checkBoxUnosCijeneUValuti = new System.Windows.Forms.CheckBox();
            this.labelStavkaMaterijal = new System.Windows.Forms.Label();
            this.textBoxIzaberiMaterijal = new System.Windows.Forms.TextBox();
            this.buttonIzaberiMaterijal = new System.Windows.Forms.Button();
            this.labelJedinicaMjereMaterijal = new System.Windows.Forms.Label();
            this.textBoxJedinicaMjereMaterijala = new System.Windows.Forms.TextBox();
            this.labelStanjeNaSkladistu = new System.Windows.Forms.Label();
            this.textBoxStanjeNaSkladistu = new System.Windows.Forms.TextBox();
            this.checkBoxObracunaPDVIzvozMaterijal = new System.Windows.Forms.CheckBox();
            this.labelKolicinaMaterijal = new System.Windows.Forms.Label();
            this.textBoxKolicinaMaterijala = new System.Windows.Forms.TextBox();
            this.labelCijenaMaterijal = new System.Windows.Forms.Label();
            this.textBoxCijenaMaterijala = new System.Windows.Forms.TextBox();
            this.labelPopustMaterijal = new System.Windows.Forms.Label();
            this.textBoxPopustMaterijal = new System.Windows.Forms.TextBox();
            this.labelBezPDVMaterijal = new System.Windows.Forms.Label();
            this.textBoxCijenaUkupnoBezPDVMaterijal = new System.Windows.Forms.TextBox();
            this.labelSPDVMaterijal = new System.Windows.Forms.Label();
            this.textBoxCijenaSPDVMaterijal = new System.Windows.Forms.TextBox();
            this.labelUkupnoMaterijal = new System.Windows.Forms.Label();
            this.textBoxCijenaUkupnoMaterijal = new System.Windows.Forms.TextBox();
            this.buttonDodajMaterijal = new System.Windows.Forms.Button();
            this.dataGridViewMaterijali = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaterijalID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaterijalOpis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKategorijaID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKategorija = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jedinicaMjere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCijenaPojedinacno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKolicina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCijenaUkupno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CijenaSPDV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Popust = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CijenaUkupno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonUrediRacunPostavkuMaterijal = new System.Windows.Forms.Button();
            this.buttonBrisanjeMaterijala = new System.Windows.Forms.Button();
            this.labelStavkaRad = new System.Windows.Forms.Label();
            this.textBoxIzaberiRad = new System.Windows.Forms.TextBox();
            this.buttonIzaberiRad = new System.Windows.Forms.Button();
            this.labelJedinicaMjereRad = new System.Windows.Forms.Label();
            this.textBoxJedinicaMjereRada = new System.Windows.Forms.TextBox();
            this.checkBoxObracunPDVIzvozRad = new System.Windows.Forms.CheckBox();
            this.labelKolicinaRad = new System.Windows.Forms.Label();
            this.textBoxKolicinaRada = new System.Windows.Forms.TextBox();
            this.labelCijenaRad = new System.Windows.Forms.Label();
            this.textBoxCijenaRada = new System.Windows.Forms.TextBox();
            this.labelPopustRad = new System.Windows.Forms.Label();
            this.textBoxPopustRad = new System.Windows.Forms.TextBox();
            this.labelBezPDVRad = new System.Windows.Forms.Label();
            this.textBoxCijenaUkupnoBezPDVRad = new System.Windows.Forms.TextBox();
            this.labelSPDVRad = new System.Windows.Forms.Label();
            this.textBoxCijenaSPDVRad = new System.Windows.Forms.TextBox();
            this.labelUkupnoRad = new System.Windows.Forms.Label();
            this.textBoxCijenaUkupnoRad = new System.Windows.Forms.TextBox();
            this.buttonDodajRad = new System.Windows.Forms.Button();
            this.dataGridViewRadovi = new System.Windows.Forms.DataGridView();
            this.idRadoviPostavka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.radoviID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opisRada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kategorijaIDRada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kategorijaRada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jedinicaMjereRada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cijenaPojedinacno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kolicina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cijena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cijenaSPdvOmRadovi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.popustRadovi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ukupnoRadovi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonUrediRacunPostavkuRad = new System.Windows.Forms.Button();
            this.buttonBrisanjeRada = new System.Windows.Forms.Button();
            this.labelZbrojMaterijal = new System.Windows.Forms.Label();
            this.textBoxUkupnaVrijednostMaterijala = new System.Windows.Forms.TextBox();
            this.labelZbrojRadovi = new System.Windows.Forms.Label();
            this.textBoxUkupnaVrijednostRadova = new System.Windows.Forms.TextBox();
            this.labelUkupnoRacun = new System.Windows.Forms.Label();
            this.textBoxUkupnaVrijednostRacuna = new System.Windows.Forms.TextBox();
            this.userControlButtonPrint1 = new UserControlButtonPrint();
            this.userControlButtonPrintPreview1 = new UserControlButtonPrint();
            this.buttonIspis2 = new System.Windows.Forms.Button();
            this.buttonIspisKuverte = new System.Windows.Forms.Button();
            this.buttonTerenskiDodatak = new System.Windows.Forms.Button();
            this.buttonDugovi = new System.Windows.Forms.Button();
            this.buttonIzborVozila = new System.Windows.Forms.Button();
            this.buttonFISKALIZIRAJ = new System.Windows.Forms.Button();
            this.buttonPosaljiEracun = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMaterijali)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRadovi)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            // 
            // printDocumentRacun
            // 
            this.printDocumentRacun.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentRacun_PrintPage);
            // 
            // printDialogRacun
            // 
            this.printDialogRacun.Document = this.printDocumentRacun;
            this.printDialogRacun.UseEXDialog = true;
            // 
            // labelRacunBroj
            // 
            this.labelRacunBroj.Location = new System.Drawing.Point(6, 41);
            this.labelRacunBroj.Name = "labelRacunBroj";
            this.labelRacunBroj.AutoSize = true;
            this.labelRacunBroj.TabIndex = 0;
            this.labelRacunBroj.Text = "Račun br.:";
            // 
            // textBoxRacunRedniBroj
            // 
            this.textBoxRacunRedniBroj.Location = new System.Drawing.Point(66, 38);
            this.textBoxRacunRedniBroj.Name = "textBoxRacunRedniBroj";
            this.textBoxRacunRedniBroj.Size = new System.Drawing.Size(60, 22);
            this.textBoxRacunRedniBroj.TabIndex = 1;
            this.textBoxRacunRedniBroj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBoxRacunRedniBroj.TextChanged += new System.EventHandler(this.textBoxRacunRedniBroj_TextChanged);
            // 
            // labelKosaCrta
            // 
            this.labelKosaCrta.Location = new System.Drawing.Point(129, 41);
            this.labelKosaCrta.Name = "labelKosaCrta";
            this.labelKosaCrta.AutoSize = true;
            this.labelKosaCrta.TabIndex = 2;
            this.labelKosaCrta.Text = "/";
            // 
            // textBoxRacunGodina
            // 
            this.textBoxRacunGodina.Location = new System.Drawing.Point(140, 38);
            this.textBoxRacunGodina.Name = "textBoxRacunGodina";
            this.textBoxRacunGodina.Size = new System.Drawing.Size(45, 22);
            this.textBoxRacunGodina.TabIndex = 3;
            this.textBoxRacunGodina.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // labelRacunDatum
            // 
            this.labelRacunDatum.Location = new System.Drawing.Point(192, 41);
            this.labelRacunDatum.Name = "labelRacunDatum";
            this.labelRacunDatum.AutoSize = true;
            this.labelRacunDatum.TabIndex = 4;
            this.labelRacunDatum.Text = "Datum:";
            // 
            // dateTimePickerRacunDatum
            // 
            this.dateTimePickerRacunDatum.Location = new System.Drawing.Point(235, 38);
            this.dateTimePickerRacunDatum.Name = "dateTimePickerRacunDatum";
            this.dateTimePickerRacunDatum.Size = new System.Drawing.Size(100, 20);
            this.dateTimePickerRacunDatum.TabIndex = 5;
            this.dateTimePickerRacunDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerRacunDatum.ValueChanged += new System.EventHandler(this.dateTimePickerRacunDatum_ValueChanged);
            // 
            // labelNacinPlacanja
            // 
            this.labelNacinPlacanja.Location = new System.Drawing.Point(342, 41);
            this.labelNacinPlacanja.Name = "labelNacinPlacanja";
            this.labelNacinPlacanja.AutoSize = true;
            this.labelNacinPlacanja.TabIndex = 6;
            this.labelNacinPlacanja.Text = "Način plaćanja:";
            // 
            // comboBoxNacinPlacanja
            // 
            this.comboBoxNacinPlacanja.Location = new System.Drawing.Point(432, 38);
            this.comboBoxNacinPlacanja.Name = "comboBoxNacinPlacanja";
            this.comboBoxNacinPlacanja.Size = new System.Drawing.Size(130, 21);
            this.comboBoxNacinPlacanja.TabIndex = 7;
            this.comboBoxNacinPlacanja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNacinPlacanja.SelectedIndexChanged += new System.EventHandler(this.comboBoxNacinPlacanja_SelectedIndexChanged);
            // 
            // checkBoxR1_2
            // 
            this.checkBoxR1_2.Location = new System.Drawing.Point(570, 40);
            this.checkBoxR1_2.Name = "checkBoxR1_2";
            this.checkBoxR1_2.AutoSize = true;
            this.checkBoxR1_2.TabIndex = 8;
            this.checkBoxR1_2.Text = "VP";
            // 
            // checkBoxPlaceno
            // 
            this.checkBoxPlaceno.Location = new System.Drawing.Point(612, 40);
            this.checkBoxPlaceno.Name = "checkBoxPlaceno";
            this.checkBoxPlaceno.AutoSize = true;
            this.checkBoxPlaceno.TabIndex = 9;
            this.checkBoxPlaceno.Text = "Plaćeno";
            // 
            // buttonTecaj
            // 
            this.buttonTecaj.Location = new System.Drawing.Point(690, 36);
            this.buttonTecaj.Name = "buttonTecaj";
            this.buttonTecaj.Size = new System.Drawing.Size(60, 25);
            this.buttonTecaj.TabIndex = 10;
            this.buttonTecaj.Text = "Tečaj";
            this.buttonTecaj.Visible = false;
            this.buttonTecaj.Click += new System.EventHandler(this.buttonTecaj_Click);
            // 
            // labelTecaj1
            // 
            this.labelTecaj1.Location = new System.Drawing.Point(755, 41);
            this.labelTecaj1.Name = "labelTecaj1";
            this.labelTecaj1.AutoSize = true;
            this.labelTecaj1.TabIndex = 11;
            this.labelTecaj1.Text = "";
            this.labelTecaj1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxNapomene);
            this.panel1.Controls.Add(this.labelStranka);
            this.panel1.Controls.Add(this.textBoxRacunStranka);
            this.panel1.Controls.Add(this.buttonIzaberiStranka);
            this.panel1.Controls.Add(this.labelFaktura);
            this.panel1.Controls.Add(this.textBoxRacunFaktura);
            this.panel1.Controls.Add(this.buttonIzaberiFaktura);
            this.panel1.Controls.Add(this.labelDatumDospijeca);
            this.panel1.Controls.Add(this.dateTimePickerDatumDospijeca);
            this.panel1.Controls.Add(this.labelIsporukaOd);
            this.panel1.Controls.Add(this.dateTimePickerDatumIsporukeOd);
            this.panel1.Controls.Add(this.labelIsporukaDo);
            this.panel1.Controls.Add(this.dateTimePickerDatumIsporukeDo);
            this.panel1.Controls.Add(this.labelPoslovniProces);
            this.panel1.Controls.Add(this.comboBoxPoslovniProces);
            this.panel1.Controls.Add(this.labelNaslov);
            this.panel1.Controls.Add(this.textBoxNaslov);
            this.panel1.Controls.Add(this.labelRokovi);
            this.panel1.Controls.Add(this.textBoxRokovi);
            this.panel1.Controls.Add(this.labelNarudzbenica);
            this.panel1.Controls.Add(this.textBoxNarudzbenicaOznaka);
            this.panel1.Controls.Add(this.labelUgovor);
            this.panel1.Controls.Add(this.textBoxUgovorOznaka);
            this.panel1.Controls.Add(this.labelNapomene);
            this.panel1.Controls.Add(this.textBoxNapomeneMali);
            this.panel1.Controls.Add(this.checkBoxPrikazNapomene);
            this.panel1.Controls.Add(this.checkBoxUnosCijeneUValuti);
            this.panel1.Controls.Add(this.labelStavkaMaterijal);
            this.panel1.Controls.Add(this.textBoxIzaberiMaterijal);
            this.panel1.Controls.Add(this.buttonIzaberiMaterijal);
            this.panel1.Controls.Add(this.labelJedinicaMjereMaterijal);
            this.panel1.Controls.Add(this.textBoxJedinicaMjereMaterijala);
            this.panel1.Controls.Add(this.labelStanjeNaSkladistu);
            this.panel1.Controls.Add(this.textBoxStanjeNaSkladistu);
            this.panel1.Controls.Add(this.checkBoxObracunaPDVIzvozMaterijal);
            this.panel1.Controls.Add(this.labelKolicinaMaterijal);
            this.panel1.Controls.Add(this.textBoxKolicinaMaterijala);
            this.panel1.Controls.Add(this.labelCijenaMaterijal);
            this.panel1.Controls.Add(this.textBoxCijenaMaterijala);
            this.panel1.Controls.Add(this.labelPopustMaterijal);
            this.panel1.Controls.Add(this.textBoxPopustMaterijal);
            this.panel1.Controls.Add(this.labelBezPDVMaterijal);
            this.panel1.Controls.Add(this.textBoxCijenaUkupnoBezPDVMaterijal);
            this.panel1.Controls.Add(this.labelSPDVMaterijal);
            this.panel1.Controls.Add(this.textBoxCijenaSPDVMaterijal);
            this.panel1.Controls.Add(this.labelUkupnoMaterijal);
            this.panel1.Controls.Add(this.textBoxCijenaUkupnoMaterijal);
            this.panel1.Controls.Add(this.buttonDodajMaterijal);
            this.panel1.Controls.Add(this.dataGridViewMaterijali);
            this.panel1.Controls.Add(this.buttonUrediRacunPostavkuMaterijal);
            this.panel1.Controls.Add(this.buttonBrisanjeMaterijala);
            this.panel1.Controls.Add(this.labelStavkaRad);
            this.panel1.Controls.Add(this.textBoxIzaberiRad);
            this.panel1.Controls.Add(this.buttonIzaberiRad);
            this.panel1.Controls.Add(this.labelJedinicaMjereRad);
            this.panel1.Controls.Add(this.textBoxJedinicaMjereRada);
            this.panel1.Controls.Add(this.checkBoxObracunPDVIzvozRad);
            this.panel1.Controls.Add(this.labelKolicinaRad);
            this.panel1.Controls.Add(this.textBoxKolicinaRada);
            this.panel1.Controls.Add(this.labelCijenaRad);
            this.panel1.Controls.Add(this.textBoxCijenaRada);
            this.panel1.Controls.Add(this.labelPopustRad);
            this.panel1.Controls.Add(this.textBoxPopustRad);
            this.panel1.Controls.Add(this.labelBezPDVRad);
            this.panel1.Controls.Add(this.textBoxCijenaUkupnoBezPDVRad);
            this.panel1.Controls.Add(this.labelSPDVRad);
            this.panel1.Controls.Add(this.textBoxCijenaSPDVRad);
            this.panel1.Controls.Add(this.labelUkupnoRad);
            this.panel1.Controls.Add(this.textBoxCijenaUkupnoRad);
            this.panel1.Controls.Add(this.buttonDodajRad);
            this.panel1.Controls.Add(this.dataGridViewRadovi);
            this.panel1.Controls.Add(this.buttonUrediRacunPostavkuRad);
            this.panel1.Controls.Add(this.buttonBrisanjeRada);
            this.panel1.Location = new System.Drawing.Point(6, 66);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(858, 504);
            this.panel1.TabIndex = 12;
            // 
            // textBoxNapomene
            // 
            this.textBoxNapomene.Location = new System.Drawing.Point(62, 104);
            this.textBoxNapomene.Name = "textBoxNapomene";
            this.textBoxNapomene.Size = new System.Drawing.Size(560, 140);
            this.textBoxNapomene.TabIndex = 13;
            this.textBoxNapomene.Multiline = true;
            this.textBoxNapomene.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNapomene.Visible = false;
            this.textBoxNapomene.MouseLeave += new System.EventHandler(this.textBoxNapomene_MouseLeave);
            // 
            // labelStranka
            // 
            this.labelStranka.Location = new System.Drawing.Point(4, 7);
            this.labelStranka.Name = "labelStranka";
            this.labelStranka.AutoSize = true;
            this.labelStranka.TabIndex = 14;
            this.labelStranka.Text = "Stranka:";
            // 
            // textBoxRacunStranka
            // 
            this.textBoxRacunStranka.Location = new System.Drawing.Point(62, 4);
            this.textBoxRacunStranka.Name = "textBoxRacunStranka";
            this.textBoxRacunStranka.Size = new System.Drawing.Size(220, 22);
            this.textBoxRacunStranka.TabIndex = 15;
            this.textBoxRacunStranka.ReadOnly = true;
            this.textBoxRacunStranka.BackColor = System.Drawing.Color.Lavender;
            this.textBoxRacunStranka.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // buttonIzaberiStranka
            // 
            this.buttonIzaberiStranka.Location = new System.Drawing.Point(285, 3);
            this.buttonIzaberiStranka.Name = "buttonIzaberiStranka";
            this.buttonIzaberiStranka.Size = new System.Drawing.Size(26, 24);
            this.buttonIzaberiStranka.TabIndex = 16;
            this.buttonIzaberiStranka.Text = "...";
            this.buttonIzaberiStranka.Click += new System.EventHandler(this.buttonIzaberiStranka_Click);
            // 
            // labelFaktura
            // 
            this.labelFaktura.Location = new System.Drawing.Point(318, 7);
            this.labelFaktura.Name = "labelFaktura";
            this.labelFaktura.AutoSize = true;
            this.labelFaktura.TabIndex = 17;
            this.labelFaktura.Text = "Fakturirao:";
            // 
            // textBoxRacunFaktura
            // 
            this.textBoxRacunFaktura.Location = new System.Drawing.Point(380, 4);
            this.textBoxRacunFaktura.Name = "textBoxRacunFaktura";
            this.textBoxRacunFaktura.Size = new System.Drawing.Size(150, 20);
            this.textBoxRacunFaktura.TabIndex = 18;
            this.textBoxRacunFaktura.ReadOnly = true;
            this.textBoxRacunFaktura.BackColor = System.Drawing.Color.Lavender;
            // 
            // buttonIzaberiFaktura
            // 
            this.buttonIzaberiFaktura.Location = new System.Drawing.Point(533, 3);
            this.buttonIzaberiFaktura.Name = "buttonIzaberiFaktura";
            this.buttonIzaberiFaktura.Size = new System.Drawing.Size(26, 24);
            this.buttonIzaberiFaktura.TabIndex = 19;
            this.buttonIzaberiFaktura.Text = "...";
            this.buttonIzaberiFaktura.Click += new System.EventHandler(this.buttonIzaberiFaktura_Click);
            // 
            // labelDatumDospijeca
            // 
            this.labelDatumDospijeca.Location = new System.Drawing.Point(566, 7);
            this.labelDatumDospijeca.Name = "labelDatumDospijeca";
            this.labelDatumDospijeca.AutoSize = true;
            this.labelDatumDospijeca.TabIndex = 20;
            this.labelDatumDospijeca.Text = "Dospijeće:";
            // 
            // dateTimePickerDatumDospijeca
            // 
            this.dateTimePickerDatumDospijeca.Location = new System.Drawing.Point(628, 4);
            this.dateTimePickerDatumDospijeca.Name = "dateTimePickerDatumDospijeca";
            this.dateTimePickerDatumDospijeca.Size = new System.Drawing.Size(100, 20);
            this.dateTimePickerDatumDospijeca.TabIndex = 21;
            this.dateTimePickerDatumDospijeca.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelIsporukaOd
            // 
            this.labelIsporukaOd.Location = new System.Drawing.Point(4, 33);
            this.labelIsporukaOd.Name = "labelIsporukaOd";
            this.labelIsporukaOd.AutoSize = true;
            this.labelIsporukaOd.TabIndex = 22;
            this.labelIsporukaOd.Text = "Isporuka od:";
            // 
            // dateTimePickerDatumIsporukeOd
            // 
            this.dateTimePickerDatumIsporukeOd.Location = new System.Drawing.Point(72, 30);
            this.dateTimePickerDatumIsporukeOd.Name = "dateTimePickerDatumIsporukeOd";
            this.dateTimePickerDatumIsporukeOd.Size = new System.Drawing.Size(95, 20);
            this.dateTimePickerDatumIsporukeOd.TabIndex = 23;
            this.dateTimePickerDatumIsporukeOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelIsporukaDo
            // 
            this.labelIsporukaDo.Location = new System.Drawing.Point(172, 33);
            this.labelIsporukaDo.Name = "labelIsporukaDo";
            this.labelIsporukaDo.AutoSize = true;
            this.labelIsporukaDo.TabIndex = 24;
            this.labelIsporukaDo.Text = "do:";
            // 
            // dateTimePickerDatumIsporukeDo
            // 
            this.dateTimePickerDatumIsporukeDo.Location = new System.Drawing.Point(195, 30);
            this.dateTimePickerDatumIsporukeDo.Name = "dateTimePickerDatumIsporukeDo";
            this.dateTimePickerDatumIsporukeDo.Size = new System.Drawing.Size(95, 20);
            this.dateTimePickerDatumIsporukeDo.TabIndex = 25;
            this.dateTimePickerDatumIsporukeDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelPoslovniProces
            // 
            this.labelPoslovniProces.Location = new System.Drawing.Point(300, 33);
            this.labelPoslovniProces.Name = "labelPoslovniProces";
            this.labelPoslovniProces.AutoSize = true;
            this.labelPoslovniProces.TabIndex = 26;
            this.labelPoslovniProces.Text = "Poslovni proces:";
            // 
            // comboBoxPoslovniProces
            // 
            this.comboBoxPoslovniProces.Location = new System.Drawing.Point(390, 30);
            this.comboBoxPoslovniProces.Name = "comboBoxPoslovniProces";
            this.comboBoxPoslovniProces.Size = new System.Drawing.Size(338, 21);
            this.comboBoxPoslovniProces.TabIndex = 27;
            this.comboBoxPoslovniProces.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPoslovniProces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPoslovniProces.Items.AddRange(new object[] {
            "P1-Izdavanje računa za isporuke robe i usluga prema narudžbenicama, na temelju ugovora",
            "P2-Periodično izdavanje računa za isporuke robe i usluga na temelju ugovora",
            "P3-Izdavanje računa za isporuku prema samostalnoj narudžbenici",
            "P4-Plaćanje predujma (avansno plaćanje)",
            "P5-Plaćanje na licu mjesta",
            "P6-Plaćanje prije isporuke, na temelju narudžbenice",
            "P7-Izdavanje računa s referencom na otpremnicu",
            "P8-Izdavanje računa s referencom na otpremnicu i primku",
            "P9-Odobrenje ili račun s negativnim iznosima",
            "P10-Izdavanje korektivnog računa (storno/ispravak)",
            "P11-Izdavanje djelomičnog i konačnog računa",
            "P12-Samoizdavanje računa",
            "P99-Poslovni proces definiran od kupca"});
            this.comboBoxPoslovniProces.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxPoslovniProces_DrawItem);
            this.comboBoxPoslovniProces.DropDownClosed += new System.EventHandler(this.comboBoxPoslovniProces_DropDownClosed);
            this.comboBoxPoslovniProces.MouseHover += new System.EventHandler(this.comboBoxPoslovniProces_MouseHover);
            this.comboBoxPoslovniProces.SelectedIndexChanged += new System.EventHandler(this.comboBoxPoslovniProces_SelectedIndexChanged);
            // 
            // labelNaslov
            // 
            this.labelNaslov.Location = new System.Drawing.Point(4, 59);
            this.labelNaslov.Name = "labelNaslov";
            this.labelNaslov.AutoSize = true;
            this.labelNaslov.TabIndex = 28;
            this.labelNaslov.Text = "Naslov:";
            // 
            // textBoxNaslov
            // 
            this.textBoxNaslov.Location = new System.Drawing.Point(62, 56);
            this.textBoxNaslov.Name = "textBoxNaslov";
            this.textBoxNaslov.Size = new System.Drawing.Size(220, 20);
            this.textBoxNaslov.TabIndex = 29;
            this.textBoxNaslov.MouseHover += new System.EventHandler(this.textBoxNaslov_MouseHover);
            // 
            // labelRokovi
            // 
            this.labelRokovi.Location = new System.Drawing.Point(290, 59);
            this.labelRokovi.Name = "labelRokovi";
            this.labelRokovi.AutoSize = true;
            this.labelRokovi.TabIndex = 30;
            this.labelRokovi.Text = "Rokovi:";
            // 
            // textBoxRokovi
            // 
            this.textBoxRokovi.Location = new System.Drawing.Point(335, 56);
            this.textBoxRokovi.Name = "textBoxRokovi";
            this.textBoxRokovi.Size = new System.Drawing.Size(70, 20);
            this.textBoxRokovi.TabIndex = 31;
            this.textBoxRokovi.TextChanged += new System.EventHandler(this.textBoxRokovi_TextChanged);
            // 
            // labelNarudzbenica
            // 
            this.labelNarudzbenica.Location = new System.Drawing.Point(412, 59);
            this.labelNarudzbenica.Name = "labelNarudzbenica";
            this.labelNarudzbenica.AutoSize = true;
            this.labelNarudzbenica.TabIndex = 32;
            this.labelNarudzbenica.Text = "Narudžbenica:";
            // 
            // textBoxNarudzbenicaOznaka
            // 
            this.textBoxNarudzbenicaOznaka.Location = new System.Drawing.Point(487, 56);
            this.textBoxNarudzbenicaOznaka.Name = "textBoxNarudzbenicaOznaka";
            this.textBoxNarudzbenicaOznaka.Size = new System.Drawing.Size(90, 20);
            this.textBoxNarudzbenicaOznaka.TabIndex = 33;
            this.textBoxNarudzbenicaOznaka.TextChanged += new System.EventHandler(this.textBoxNarudzbenicaOznaka_TextChanged);
            // 
            // labelUgovor
            // 
            this.labelUgovor.Location = new System.Drawing.Point(583, 59);
            this.labelUgovor.Name = "labelUgovor";
            this.labelUgovor.AutoSize = true;
            this.labelUgovor.TabIndex = 34;
            this.labelUgovor.Text = "Ugovor:";
            // 
            // textBoxUgovorOznaka
            // 
            this.textBoxUgovorOznaka.Location = new System.Drawing.Point(628, 56);
            this.textBoxUgovorOznaka.Name = "textBoxUgovorOznaka";
            this.textBoxUgovorOznaka.Size = new System.Drawing.Size(100, 20);
            this.textBoxUgovorOznaka.TabIndex = 35;
            this.textBoxUgovorOznaka.TextChanged += new System.EventHandler(this.textBoxUgovorOznaka_TextChanged);
            this.textBoxUgovorOznaka.MouseHover += new System.EventHandler(this.textBoxUgovorOznaka_MouseHover);
            this.textBoxUgovorOznaka.MouseLeave += new System.EventHandler(this.textBoxUgovorOznaka_MouseLeave);
            this.textBoxUgovorOznaka.Enter += new System.EventHandler(this.textBoxUgovorOznaka_Enter);
            // 
            // labelNapomene
            // 
            this.labelNapomene.Location = new System.Drawing.Point(4, 85);
            this.labelNapomene.Name = "labelNapomene";
            this.labelNapomene.AutoSize = true;
            this.labelNapomene.TabIndex = 36;
            this.labelNapomene.Text = "Napomene:";
            // 
            // textBoxNapomeneMali
            // 
            this.textBoxNapomeneMali.Location = new System.Drawing.Point(62, 82);
            this.textBoxNapomeneMali.Name = "textBoxNapomeneMali";
            this.textBoxNapomeneMali.Size = new System.Drawing.Size(130, 20);
            this.textBoxNapomeneMali.TabIndex = 37;
            this.textBoxNapomeneMali.ReadOnly = true;
            this.textBoxNapomeneMali.MouseHover += new System.EventHandler(this.textBoxNapomeneMali_MouseHover);
            this.textBoxNapomeneMali.TextChanged += new System.EventHandler(this.textBoxNapomeneMali_TextChanged);
            this.textBoxNapomeneMali.Click += new System.EventHandler(this.textBoxNapomeneMali_Click);
            // 
            // checkBoxPrikazNapomene
            // 
            this.checkBoxPrikazNapomene.Location = new System.Drawing.Point(200, 84);
            this.checkBoxPrikazNapomene.Name = "checkBoxPrikazNapomene";
            this.checkBoxPrikazNapomene.AutoSize = true;
            this.checkBoxPrikazNapomene.TabIndex = 38;
            this.checkBoxPrikazNapomene.Text = "Prikaži napomene";
            this.checkBoxPrikazNapomene.CheckedChanged += new System.EventHandler(this.checkBoxPrikazNapomene_CheckedChanged);
            // 
            // checkBoxUnosCijeneUValuti
            // 
            this.checkBoxUnosCijeneUValuti.Location = new System.Drawing.Point(330, 84);
            this.checkBoxUnosCijeneUValuti.Name = "checkBoxUnosCijeneUValuti";
            this.checkBoxUnosCijeneUValuti.AutoSize = true;
            this.checkBoxUnosCijeneUValuti.TabIndex = 39;
            this.checkBoxUnosCijeneUValuti.Text = "Cijene unosim u valuti tečaja";
            // 
            // labelStavkaMaterijal
            // 
            this.labelStavkaMaterijal.Location = new System.Drawing.Point(4, 115);
            this.labelStavkaMaterijal.Name = "labelStavkaMaterijal";
            this.labelStavkaMaterijal.AutoSize = true;
            this.labelStavkaMaterijal.TabIndex = 40;
            this.labelStavkaMaterijal.Text = "Artikl:";
            // 
            // textBoxIzaberiMaterijal
            // 
            this.textBoxIzaberiMaterijal.Location = new System.Drawing.Point(62, 112);
            this.textBoxIzaberiMaterijal.Name = "textBoxIzaberiMaterijal";
            this.textBoxIzaberiMaterijal.Size = new System.Drawing.Size(260, 22);
            this.textBoxIzaberiMaterijal.TabIndex = 41;
            this.textBoxIzaberiMaterijal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBoxIzaberiMaterijal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIzaberiMaterijal_KeyPress);
            this.textBoxIzaberiMaterijal.Click += new System.EventHandler(this.textBoxIzaberiMaterijal_Click);
            // 
            // buttonIzaberiMaterijal
            // 
            this.buttonIzaberiMaterijal.Location = new System.Drawing.Point(325, 111);
            this.buttonIzaberiMaterijal.Name = "buttonIzaberiMaterijal";
            this.buttonIzaberiMaterijal.Size = new System.Drawing.Size(26, 24);
            this.buttonIzaberiMaterijal.TabIndex = 42;
            this.buttonIzaberiMaterijal.Text = "...";
            this.buttonIzaberiMaterijal.Click += new System.EventHandler(this.buttonIzaberiMaterijal_Click);
            // 
            // labelJedinicaMjereMaterijal
            // 
            this.labelJedinicaMjereMaterijal.Location = new System.Drawing.Point(358, 115);
            this.labelJedinicaMjereMaterijal.Name = "labelJedinicaMjereMaterijal";
            this.labelJedinicaMjereMaterijal.AutoSize = true;
            this.labelJedinicaMjereMaterijal.TabIndex = 43;
            this.labelJedinicaMjereMaterijal.Text = "JM:";
            // 
            // textBoxJedinicaMjereMaterijala
            // 
            this.textBoxJedinicaMjereMaterijala.Location = new System.Drawing.Point(382, 112);
            this.textBoxJedinicaMjereMaterijala.Name = "textBoxJedinicaMjereMaterijala";
            this.textBoxJedinicaMjereMaterijala.Size = new System.Drawing.Size(45, 20);
            this.textBoxJedinicaMjereMaterijala.TabIndex = 44;
            this.textBoxJedinicaMjereMaterijala.ReadOnly = true;
            this.textBoxJedinicaMjereMaterijala.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelStanjeNaSkladistu
            // 
            this.labelStanjeNaSkladistu.Location = new System.Drawing.Point(435, 115);
            this.labelStanjeNaSkladistu.Name = "labelStanjeNaSkladistu";
            this.labelStanjeNaSkladistu.AutoSize = true;
            this.labelStanjeNaSkladistu.TabIndex = 45;
            this.labelStanjeNaSkladistu.Text = "Stanje:";
            // 
            // textBoxStanjeNaSkladistu
            // 
            this.textBoxStanjeNaSkladistu.Location = new System.Drawing.Point(478, 112);
            this.textBoxStanjeNaSkladistu.Name = "textBoxStanjeNaSkladistu";
            this.textBoxStanjeNaSkladistu.Size = new System.Drawing.Size(60, 20);
            this.textBoxStanjeNaSkladistu.TabIndex = 46;
            this.textBoxStanjeNaSkladistu.ReadOnly = true;
            this.textBoxStanjeNaSkladistu.BackColor = System.Drawing.Color.Lavender;
            this.textBoxStanjeNaSkladistu.TextChanged += new System.EventHandler(this.textBoxStanjeNaSkladistu_TextChanged);
            // 
            // checkBoxObracunaPDVIzvozMaterijal
            // 
            this.checkBoxObracunaPDVIzvozMaterijal.Location = new System.Drawing.Point(548, 114);
            this.checkBoxObracunaPDVIzvozMaterijal.Name = "checkBoxObracunaPDVIzvozMaterijal";
            this.checkBoxObracunaPDVIzvozMaterijal.AutoSize = true;
            this.checkBoxObracunaPDVIzvozMaterijal.TabIndex = 47;
            this.checkBoxObracunaPDVIzvozMaterijal.Text = "Obračunaj PDV (izvoz)";
            // 
            // labelKolicinaMaterijal
            // 
            this.labelKolicinaMaterijal.Location = new System.Drawing.Point(4, 141);
            this.labelKolicinaMaterijal.Name = "labelKolicinaMaterijal";
            this.labelKolicinaMaterijal.AutoSize = true;
            this.labelKolicinaMaterijal.TabIndex = 48;
            this.labelKolicinaMaterijal.Text = "Količina:";
            // 
            // textBoxKolicinaMaterijala
            // 
            this.textBoxKolicinaMaterijala.Location = new System.Drawing.Point(62, 138);
            this.textBoxKolicinaMaterijala.Name = "textBoxKolicinaMaterijala";
            this.textBoxKolicinaMaterijala.Size = new System.Drawing.Size(50, 20);
            this.textBoxKolicinaMaterijala.TabIndex = 49;
            this.textBoxKolicinaMaterijala.TextChanged += new System.EventHandler(this.textBoxKolicinaMaterijala_TextChanged);
            this.textBoxKolicinaMaterijala.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxKolicinaMaterijala_KeyDown);
            this.textBoxKolicinaMaterijala.Enter += new System.EventHandler(this.textBoxCijene_Enter);
            this.textBoxKolicinaMaterijala.Click += new System.EventHandler(this.textBoxCijene_Click);
            // 
            // labelCijenaMaterijal
            // 
            this.labelCijenaMaterijal.Location = new System.Drawing.Point(118, 141);
            this.labelCijenaMaterijal.Name = "labelCijenaMaterijal";
            this.labelCijenaMaterijal.AutoSize = true;
            this.labelCijenaMaterijal.TabIndex = 50;
            this.labelCijenaMaterijal.Text = "Cijena:";
            // 
            // textBoxCijenaMaterijala
            // 
            this.textBoxCijenaMaterijala.Location = new System.Drawing.Point(158, 138);
            this.textBoxCijenaMaterijala.Name = "textBoxCijenaMaterijala";
            this.textBoxCijenaMaterijala.Size = new System.Drawing.Size(65, 20);
            this.textBoxCijenaMaterijala.TabIndex = 51;
            this.textBoxCijenaMaterijala.TextChanged += new System.EventHandler(this.textBoxCijenaMaterijala_TextChanged);
            this.textBoxCijenaMaterijala.Leave += new System.EventHandler(this.textBoxCijenaMaterijala_Leave);
            this.textBoxCijenaMaterijala.Enter += new System.EventHandler(this.textBoxCijene_Enter);
            this.textBoxCijenaMaterijala.Click += new System.EventHandler(this.textBoxCijene_Click);
            // 
            // labelPopustMaterijal
            // 
            this.labelPopustMaterijal.Location = new System.Drawing.Point(229, 141);
            this.labelPopustMaterijal.Name = "labelPopustMaterijal";
            this.labelPopustMaterijal.AutoSize = true;
            this.labelPopustMaterijal.TabIndex = 52;
            this.labelPopustMaterijal.Text = "Popust %:";
            // 
            // textBoxPopustMaterijal
            // 
            this.textBoxPopustMaterijal.Location = new System.Drawing.Point(283, 138);
            this.textBoxPopustMaterijal.Name = "textBoxPopustMaterijal";
            this.textBoxPopustMaterijal.Size = new System.Drawing.Size(35, 20);
            this.textBoxPopustMaterijal.TabIndex = 53;
            this.textBoxPopustMaterijal.TextChanged += new System.EventHandler(this.textBoxPopustMaterijal_TextChanged);
            this.textBoxPopustMaterijal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPopustMaterijal_KeyDown);
            this.textBoxPopustMaterijal.Enter += new System.EventHandler(this.textBoxCijene_Enter);
            this.textBoxPopustMaterijal.Click += new System.EventHandler(this.textBoxCijene_Click);
            // 
            // labelBezPDVMaterijal
            // 
            this.labelBezPDVMaterijal.Location = new System.Drawing.Point(324, 141);
            this.labelBezPDVMaterijal.Name = "labelBezPDVMaterijal";
            this.labelBezPDVMaterijal.AutoSize = true;
            this.labelBezPDVMaterijal.TabIndex = 54;
            this.labelBezPDVMaterijal.Text = "Bez PDV-a:";
            // 
            // textBoxCijenaUkupnoBezPDVMaterijal
            // 
            this.textBoxCijenaUkupnoBezPDVMaterijal.Location = new System.Drawing.Point(384, 138);
            this.textBoxCijenaUkupnoBezPDVMaterijal.Name = "textBoxCijenaUkupnoBezPDVMaterijal";
            this.textBoxCijenaUkupnoBezPDVMaterijal.Size = new System.Drawing.Size(70, 20);
            this.textBoxCijenaUkupnoBezPDVMaterijal.TabIndex = 55;
            this.textBoxCijenaUkupnoBezPDVMaterijal.ReadOnly = true;
            this.textBoxCijenaUkupnoBezPDVMaterijal.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelSPDVMaterijal
            // 
            this.labelSPDVMaterijal.Location = new System.Drawing.Point(460, 141);
            this.labelSPDVMaterijal.Name = "labelSPDVMaterijal";
            this.labelSPDVMaterijal.AutoSize = true;
            this.labelSPDVMaterijal.TabIndex = 56;
            this.labelSPDVMaterijal.Text = "S PDV-om:";
            // 
            // textBoxCijenaSPDVMaterijal
            // 
            this.textBoxCijenaSPDVMaterijal.Location = new System.Drawing.Point(515, 138);
            this.textBoxCijenaSPDVMaterijal.Name = "textBoxCijenaSPDVMaterijal";
            this.textBoxCijenaSPDVMaterijal.Size = new System.Drawing.Size(70, 20);
            this.textBoxCijenaSPDVMaterijal.TabIndex = 57;
            this.textBoxCijenaSPDVMaterijal.ReadOnly = true;
            this.textBoxCijenaSPDVMaterijal.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelUkupnoMaterijal
            // 
            this.labelUkupnoMaterijal.Location = new System.Drawing.Point(591, 141);
            this.labelUkupnoMaterijal.Name = "labelUkupnoMaterijal";
            this.labelUkupnoMaterijal.AutoSize = true;
            this.labelUkupnoMaterijal.TabIndex = 58;
            this.labelUkupnoMaterijal.Text = "Ukupno:";
            // 
            // textBoxCijenaUkupnoMaterijal
            // 
            this.textBoxCijenaUkupnoMaterijal.Location = new System.Drawing.Point(636, 138);
            this.textBoxCijenaUkupnoMaterijal.Name = "textBoxCijenaUkupnoMaterijal";
            this.textBoxCijenaUkupnoMaterijal.Size = new System.Drawing.Size(80, 22);
            this.textBoxCijenaUkupnoMaterijal.TabIndex = 59;
            this.textBoxCijenaUkupnoMaterijal.ReadOnly = true;
            this.textBoxCijenaUkupnoMaterijal.BackColor = System.Drawing.Color.Lavender;
            this.textBoxCijenaUkupnoMaterijal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBoxCijenaUkupnoMaterijal.ForeColor = System.Drawing.Color.Red;
            this.textBoxCijenaUkupnoMaterijal.TextChanged += new System.EventHandler(this.textBoxCijenaUkupnoMaterijal_TextChanged);
            // 
            // buttonDodajMaterijal
            // 
            this.buttonDodajMaterijal.Location = new System.Drawing.Point(722, 136);
            this.buttonDodajMaterijal.Name = "buttonDodajMaterijal";
            this.buttonDodajMaterijal.Size = new System.Drawing.Size(70, 26);
            this.buttonDodajMaterijal.TabIndex = 60;
            this.buttonDodajMaterijal.Text = "Dodaj";
            this.buttonDodajMaterijal.Click += new System.EventHandler(this.buttonDodajMaterijal_Click);
            // 
            // dataGridViewMaterijali
            // 
            this.dataGridViewMaterijali.AllowUserToAddRows = false;
            this.dataGridViewMaterijali.AllowUserToDeleteRows = false;
            this.dataGridViewMaterijali.AutoGenerateColumns = false;
            this.dataGridViewMaterijali.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewMaterijali.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMaterijali.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.ColumnMaterijalID,
            this.ColumnMaterijalOpis,
            this.ColumnKategorijaID,
            this.ColumnKategorija,
            this.jedinicaMjere,
            this.ColumnCijenaPojedinacno,
            this.ColumnKolicina,
            this.ColumnCijenaUkupno,
            this.CijenaSPDV,
            this.Popust,
            this.CijenaUkupno});
            this.dataGridViewMaterijali.MultiSelect = false;
            this.dataGridViewMaterijali.ReadOnly = true;
            this.dataGridViewMaterijali.RowHeadersVisible = false;
            this.dataGridViewMaterijali.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMaterijali.Location = new System.Drawing.Point(4, 166);
            this.dataGridViewMaterijali.Name = "dataGridViewMaterijali";
            this.dataGridViewMaterijali.Size = new System.Drawing.Size(760, 150);
            this.dataGridViewMaterijali.TabIndex = 61;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "ID";
            this.Id.HeaderText = "ID";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Id.Visible = false;
            // 
            // ColumnMaterijalID
            // 
            this.ColumnMaterijalID.DataPropertyName = "MATERIJALI_ID";
            this.ColumnMaterijalID.HeaderText = "Šifra";
            this.ColumnMaterijalID.Name = "ColumnMaterijalID";
            this.ColumnMaterijalID.ReadOnly = true;
            this.ColumnMaterijalID.Width = 80;
            // 
            // ColumnMaterijalOpis
            // 
            this.ColumnMaterijalOpis.DataPropertyName = "Materijal";
            this.ColumnMaterijalOpis.HeaderText = "Naziv";
            this.ColumnMaterijalOpis.Name = "ColumnMaterijalOpis";
            this.ColumnMaterijalOpis.ReadOnly = true;
            this.ColumnMaterijalOpis.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // ColumnKategorijaID
            // 
            this.ColumnKategorijaID.DataPropertyName = "KategorijaID";
            this.ColumnKategorijaID.HeaderText = "KategorijaID";
            this.ColumnKategorijaID.Name = "ColumnKategorijaID";
            this.ColumnKategorijaID.ReadOnly = true;
            this.ColumnKategorijaID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnKategorijaID.Visible = false;
            // 
            // ColumnKategorija
            // 
            this.ColumnKategorija.DataPropertyName = "Kategorija";
            this.ColumnKategorija.HeaderText = "Kategorija";
            this.ColumnKategorija.Name = "ColumnKategorija";
            this.ColumnKategorija.ReadOnly = true;
            this.ColumnKategorija.Width = 90;
            this.ColumnKategorija.Visible = false;
            // 
            // jedinicaMjere
            // 
            this.jedinicaMjere.DataPropertyName = "JedinicaMjere";
            this.jedinicaMjere.HeaderText = "JM";
            this.jedinicaMjere.Name = "jedinicaMjere";
            this.jedinicaMjere.ReadOnly = true;
            this.jedinicaMjere.Width = 40;
            // 
            // ColumnCijenaPojedinacno
            // 
            this.ColumnCijenaPojedinacno.DataPropertyName = "CIJENA_POJEDINACNO";
            this.ColumnCijenaPojedinacno.HeaderText = "Cijena";
            this.ColumnCijenaPojedinacno.Name = "ColumnCijenaPojedinacno";
            this.ColumnCijenaPojedinacno.ReadOnly = true;
            this.ColumnCijenaPojedinacno.Width = 75;
            this.ColumnCijenaPojedinacno.DefaultCellStyle.Format = "N2";
            this.ColumnCijenaPojedinacno.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // ColumnKolicina
            // 
            this.ColumnKolicina.DataPropertyName = "KOLICINA";
            this.ColumnKolicina.HeaderText = "Količina";
            this.ColumnKolicina.Name = "ColumnKolicina";
            this.ColumnKolicina.ReadOnly = true;
            this.ColumnKolicina.Width = 65;
            // 
            // ColumnCijenaUkupno
            // 
            this.ColumnCijenaUkupno.DataPropertyName = "CIJENA";
            this.ColumnCijenaUkupno.HeaderText = "Iznos";
            this.ColumnCijenaUkupno.Name = "ColumnCijenaUkupno";
            this.ColumnCijenaUkupno.ReadOnly = true;
            this.ColumnCijenaUkupno.Width = 75;
            this.ColumnCijenaUkupno.DefaultCellStyle.Format = "N2";
            this.ColumnCijenaUkupno.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // CijenaSPDV
            // 
            this.CijenaSPDV.DataPropertyName = "CIJENA_S_PDV";
            this.CijenaSPDV.HeaderText = "S PDV-om";
            this.CijenaSPDV.Name = "CijenaSPDV";
            this.CijenaSPDV.ReadOnly = true;
            this.CijenaSPDV.Width = 75;
            this.CijenaSPDV.DefaultCellStyle.Format = "N2";
            this.CijenaSPDV.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // Popust
            // 
            this.Popust.DataPropertyName = "POPUST";
            this.Popust.HeaderText = "Popust %";
            this.Popust.Name = "Popust";
            this.Popust.ReadOnly = true;
            this.Popust.Width = 60;
            // 
            // CijenaUkupno
            // 
            this.CijenaUkupno.DataPropertyName = "CIJENA_UKUPNO";
            this.CijenaUkupno.HeaderText = "Ukupno";
            this.CijenaUkupno.Name = "CijenaUkupno";
            this.CijenaUkupno.ReadOnly = true;
            this.CijenaUkupno.Width = 80;
            this.CijenaUkupno.DefaultCellStyle.Format = "N2";
            this.CijenaUkupno.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // buttonUrediRacunPostavkuMaterijal
            // 
            this.buttonUrediRacunPostavkuMaterijal.Location = new System.Drawing.Point(770, 166);
            this.buttonUrediRacunPostavkuMaterijal.Name = "buttonUrediRacunPostavkuMaterijal";
            this.buttonUrediRacunPostavkuMaterijal.Size = new System.Drawing.Size(80, 30);
            this.buttonUrediRacunPostavkuMaterijal.TabIndex = 62;
            this.buttonUrediRacunPostavkuMaterijal.Text = "Uredi";
            this.buttonUrediRacunPostavkuMaterijal.Click += new System.EventHandler(this.buttonUrediRacunPostavkuMaterijal_Click);
            // 
            // buttonBrisanjeMaterijala
            // 
            this.buttonBrisanjeMaterijala.Location = new System.Drawing.Point(770, 200);
            this.buttonBrisanjeMaterijala.Name = "buttonBrisanjeMaterijala";
            this.buttonBrisanjeMaterijala.Size = new System.Drawing.Size(80, 30);
            this.buttonBrisanjeMaterijala.TabIndex = 63;
            this.buttonBrisanjeMaterijala.Text = "Briši";
            this.buttonBrisanjeMaterijala.Click += new System.EventHandler(this.buttonBrisanjeMaterijala_Click);
            // 
            // labelStavkaRad
            // 
            this.labelStavkaRad.Location = new System.Drawing.Point(4, 327);
            this.labelStavkaRad.Name = "labelStavkaRad";
            this.labelStavkaRad.AutoSize = true;
            this.labelStavkaRad.TabIndex = 64;
            this.labelStavkaRad.Text = "Usluga:";
            // 
            // textBoxIzaberiRad
            // 
            this.textBoxIzaberiRad.Location = new System.Drawing.Point(62, 324);
            this.textBoxIzaberiRad.Name = "textBoxIzaberiRad";
            this.textBoxIzaberiRad.Size = new System.Drawing.Size(260, 22);
            this.textBoxIzaberiRad.TabIndex = 65;
            this.textBoxIzaberiRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBoxIzaberiRad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIzaberiRad_KeyPress);
            // 
            // buttonIzaberiRad
            // 
            this.buttonIzaberiRad.Location = new System.Drawing.Point(325, 323);
            this.buttonIzaberiRad.Name = "buttonIzaberiRad";
            this.buttonIzaberiRad.Size = new System.Drawing.Size(26, 24);
            this.buttonIzaberiRad.TabIndex = 66;
            this.buttonIzaberiRad.Text = "...";
            this.buttonIzaberiRad.Click += new System.EventHandler(this.buttonIzaberiRad_Click);
            // 
            // labelJedinicaMjereRad
            // 
            this.labelJedinicaMjereRad.Location = new System.Drawing.Point(358, 327);
            this.labelJedinicaMjereRad.Name = "labelJedinicaMjereRad";
            this.labelJedinicaMjereRad.AutoSize = true;
            this.labelJedinicaMjereRad.TabIndex = 67;
            this.labelJedinicaMjereRad.Text = "JM:";
            // 
            // textBoxJedinicaMjereRada
            // 
            this.textBoxJedinicaMjereRada.Location = new System.Drawing.Point(382, 324);
            this.textBoxJedinicaMjereRada.Name = "textBoxJedinicaMjereRada";
            this.textBoxJedinicaMjereRada.Size = new System.Drawing.Size(45, 20);
            this.textBoxJedinicaMjereRada.TabIndex = 68;
            this.textBoxJedinicaMjereRada.ReadOnly = true;
            this.textBoxJedinicaMjereRada.BackColor = System.Drawing.Color.Lavender;
            // 
            // checkBoxObracunPDVIzvozRad
            // 
            this.checkBoxObracunPDVIzvozRad.Location = new System.Drawing.Point(548, 326);
            this.checkBoxObracunPDVIzvozRad.Name = "checkBoxObracunPDVIzvozRad";
            this.checkBoxObracunPDVIzvozRad.AutoSize = true;
            this.checkBoxObracunPDVIzvozRad.TabIndex = 69;
            this.checkBoxObracunPDVIzvozRad.Text = "Obračunaj PDV (izvoz)";
            // 
            // labelKolicinaRad
            // 
            this.labelKolicinaRad.Location = new System.Drawing.Point(4, 353);
            this.labelKolicinaRad.Name = "labelKolicinaRad";
            this.labelKolicinaRad.AutoSize = true;
            this.labelKolicinaRad.TabIndex = 70;
            this.labelKolicinaRad.Text = "Količina:";
            // 
            // textBoxKolicinaRada
            // 
            this.textBoxKolicinaRada.Location = new System.Drawing.Point(62, 350);
            this.textBoxKolicinaRada.Name = "textBoxKolicinaRada";
            this.textBoxKolicinaRada.Size = new System.Drawing.Size(50, 20);
            this.textBoxKolicinaRada.TabIndex = 71;
            this.textBoxKolicinaRada.TextChanged += new System.EventHandler(this.textBoxKolicinaRada_TextChanged);
            this.textBoxKolicinaRada.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxKolicinaRada_KeyDown);
            this.textBoxKolicinaRada.Enter += new System.EventHandler(this.textBoxCijene_Enter);
            this.textBoxKolicinaRada.Click += new System.EventHandler(this.textBoxCijene_Click);
            // 
            // labelCijenaRad
            // 
            this.labelCijenaRad.Location = new System.Drawing.Point(118, 353);
            this.labelCijenaRad.Name = "labelCijenaRad";
            this.labelCijenaRad.AutoSize = true;
            this.labelCijenaRad.TabIndex = 72;
            this.labelCijenaRad.Text = "Cijena:";
            // 
            // textBoxCijenaRada
            // 
            this.textBoxCijenaRada.Location = new System.Drawing.Point(158, 350);
            this.textBoxCijenaRada.Name = "textBoxCijenaRada";
            this.textBoxCijenaRada.Size = new System.Drawing.Size(65, 20);
            this.textBoxCijenaRada.TabIndex = 73;
            this.textBoxCijenaRada.TextChanged += new System.EventHandler(this.textBoxCijenaRada_TextChanged);
            this.textBoxCijenaRada.Leave += new System.EventHandler(this.textBoxCijenaRada_Leave);
            this.textBoxCijenaRada.Enter += new System.EventHandler(this.textBoxCijene_Enter);
            this.textBoxCijenaRada.Click += new System.EventHandler(this.textBoxCijene_Click);
            // 
            // labelPopustRad
            // 
            this.labelPopustRad.Location = new System.Drawing.Point(229, 353);
            this.labelPopustRad.Name = "labelPopustRad";
            this.labelPopustRad.AutoSize = true;
            this.labelPopustRad.TabIndex = 74;
            this.labelPopustRad.Text = "Popust %:";
            // 
            // textBoxPopustRad
            // 
            this.textBoxPopustRad.Location = new System.Drawing.Point(283, 350);
            this.textBoxPopustRad.Name = "textBoxPopustRad";
            this.textBoxPopustRad.Size = new System.Drawing.Size(35, 20);
            this.textBoxPopustRad.TabIndex = 75;
            this.textBoxPopustRad.TextChanged += new System.EventHandler(this.textBoxPopustRad_TextChanged);
            this.textBoxPopustRad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPopustRad_KeyDown);
            this.textBoxPopustRad.Enter += new System.EventHandler(this.textBoxCijene_Enter);
            this.textBoxPopustRad.Click += new System.EventHandler(this.textBoxCijene_Click);
            // 
            // labelBezPDVRad
            // 
            this.labelBezPDVRad.Location = new System.Drawing.Point(324, 353);
            this.labelBezPDVRad.Name = "labelBezPDVRad";
            this.labelBezPDVRad.AutoSize = true;
            this.labelBezPDVRad.TabIndex = 76;
            this.labelBezPDVRad.Text = "Bez PDV-a:";
            // 
            // textBoxCijenaUkupnoBezPDVRad
            // 
            this.textBoxCijenaUkupnoBezPDVRad.Location = new System.Drawing.Point(384, 350);
            this.textBoxCijenaUkupnoBezPDVRad.Name = "textBoxCijenaUkupnoBezPDVRad";
            this.textBoxCijenaUkupnoBezPDVRad.Size = new System.Drawing.Size(70, 20);
            this.textBoxCijenaUkupnoBezPDVRad.TabIndex = 77;
            this.textBoxCijenaUkupnoBezPDVRad.ReadOnly = true;
            this.textBoxCijenaUkupnoBezPDVRad.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelSPDVRad
            // 
            this.labelSPDVRad.Location = new System.Drawing.Point(460, 353);
            this.labelSPDVRad.Name = "labelSPDVRad";
            this.labelSPDVRad.AutoSize = true;
            this.labelSPDVRad.TabIndex = 78;
            this.labelSPDVRad.Text = "S PDV-om:";
            // 
            // textBoxCijenaSPDVRad
            // 
            this.textBoxCijenaSPDVRad.Location = new System.Drawing.Point(515, 350);
            this.textBoxCijenaSPDVRad.Name = "textBoxCijenaSPDVRad";
            this.textBoxCijenaSPDVRad.Size = new System.Drawing.Size(70, 20);
            this.textBoxCijenaSPDVRad.TabIndex = 79;
            this.textBoxCijenaSPDVRad.ReadOnly = true;
            this.textBoxCijenaSPDVRad.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelUkupnoRad
            // 
            this.labelUkupnoRad.Location = new System.Drawing.Point(591, 353);
            this.labelUkupnoRad.Name = "labelUkupnoRad";
            this.labelUkupnoRad.AutoSize = true;
            this.labelUkupnoRad.TabIndex = 80;
            this.labelUkupnoRad.Text = "Ukupno:";
            // 
            // textBoxCijenaUkupnoRad
            // 
            this.textBoxCijenaUkupnoRad.Location = new System.Drawing.Point(636, 350);
            this.textBoxCijenaUkupnoRad.Name = "textBoxCijenaUkupnoRad";
            this.textBoxCijenaUkupnoRad.Size = new System.Drawing.Size(80, 22);
            this.textBoxCijenaUkupnoRad.TabIndex = 81;
            this.textBoxCijenaUkupnoRad.ReadOnly = true;
            this.textBoxCijenaUkupnoRad.BackColor = System.Drawing.Color.Lavender;
            this.textBoxCijenaUkupnoRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBoxCijenaUkupnoRad.ForeColor = System.Drawing.Color.Red;
            this.textBoxCijenaUkupnoRad.TextChanged += new System.EventHandler(this.textBoxCijenaUkupnoRad_TextChanged);
            // 
            // buttonDodajRad
            // 
            this.buttonDodajRad.Location = new System.Drawing.Point(722, 348);
            this.buttonDodajRad.Name = "buttonDodajRad";
            this.buttonDodajRad.Size = new System.Drawing.Size(70, 26);
            this.buttonDodajRad.TabIndex = 82;
            this.buttonDodajRad.Text = "Dodaj";
            this.buttonDodajRad.Click += new System.EventHandler(this.buttonDodajRad_Click);
            // 
            // dataGridViewRadovi
            // 
            this.dataGridViewRadovi.AllowUserToAddRows = false;
            this.dataGridViewRadovi.AllowUserToDeleteRows = false;
            this.dataGridViewRadovi.AutoGenerateColumns = false;
            this.dataGridViewRadovi.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewRadovi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRadovi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idRadoviPostavka,
            this.radoviID,
            this.opisRada,
            this.kategorijaIDRada,
            this.kategorijaRada,
            this.jedinicaMjereRada,
            this.cijenaPojedinacno,
            this.kolicina,
            this.cijena,
            this.cijenaSPdvOmRadovi,
            this.popustRadovi,
            this.ukupnoRadovi});
            this.dataGridViewRadovi.MultiSelect = false;
            this.dataGridViewRadovi.ReadOnly = true;
            this.dataGridViewRadovi.RowHeadersVisible = false;
            this.dataGridViewRadovi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRadovi.Location = new System.Drawing.Point(4, 378);
            this.dataGridViewRadovi.Name = "dataGridViewRadovi";
            this.dataGridViewRadovi.Size = new System.Drawing.Size(760, 120);
            this.dataGridViewRadovi.TabIndex = 83;
            // 
            // idRadoviPostavka
            // 
            this.idRadoviPostavka.DataPropertyName = "ID";
            this.idRadoviPostavka.HeaderText = "ID";
            this.idRadoviPostavka.Name = "idRadoviPostavka";
            this.idRadoviPostavka.ReadOnly = true;
            this.idRadoviPostavka.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.idRadoviPostavka.Visible = false;
            // 
            // radoviID
            // 
            this.radoviID.DataPropertyName = "RADOVI_ID";
            this.radoviID.HeaderText = "Šifra";
            this.radoviID.Name = "radoviID";
            this.radoviID.ReadOnly = true;
            this.radoviID.Width = 80;
            // 
            // opisRada
            // 
            this.opisRada.DataPropertyName = "Opis";
            this.opisRada.HeaderText = "Naziv";
            this.opisRada.Name = "opisRada";
            this.opisRada.ReadOnly = true;
            this.opisRada.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // kategorijaIDRada
            // 
            this.kategorijaIDRada.DataPropertyName = "KategorijaID";
            this.kategorijaIDRada.HeaderText = "KategorijaID";
            this.kategorijaIDRada.Name = "kategorijaIDRada";
            this.kategorijaIDRada.ReadOnly = true;
            this.kategorijaIDRada.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.kategorijaIDRada.Visible = false;
            // 
            // kategorijaRada
            // 
            this.kategorijaRada.DataPropertyName = "Kategorija";
            this.kategorijaRada.HeaderText = "Kategorija";
            this.kategorijaRada.Name = "kategorijaRada";
            this.kategorijaRada.ReadOnly = true;
            this.kategorijaRada.Width = 90;
            this.kategorijaRada.Visible = false;
            // 
            // jedinicaMjereRada
            // 
            this.jedinicaMjereRada.DataPropertyName = "JedinicaMjere";
            this.jedinicaMjereRada.HeaderText = "JM";
            this.jedinicaMjereRada.Name = "jedinicaMjereRada";
            this.jedinicaMjereRada.ReadOnly = true;
            this.jedinicaMjereRada.Width = 40;
            // 
            // cijenaPojedinacno
            // 
            this.cijenaPojedinacno.DataPropertyName = "CIJENA_POJEDINACNO";
            this.cijenaPojedinacno.HeaderText = "Cijena";
            this.cijenaPojedinacno.Name = "cijenaPojedinacno";
            this.cijenaPojedinacno.ReadOnly = true;
            this.cijenaPojedinacno.Width = 75;
            this.cijenaPojedinacno.DefaultCellStyle.Format = "N2";
            this.cijenaPojedinacno.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // kolicina
            // 
            this.kolicina.DataPropertyName = "KOLICINA";
            this.kolicina.HeaderText = "Količina";
            this.kolicina.Name = "kolicina";
            this.kolicina.ReadOnly = true;
            this.kolicina.Width = 65;
            // 
            // cijena
            // 
            this.cijena.DataPropertyName = "CIJENA";
            this.cijena.HeaderText = "Iznos";
            this.cijena.Name = "cijena";
            this.cijena.ReadOnly = true;
            this.cijena.Width = 75;
            this.cijena.DefaultCellStyle.Format = "N2";
            this.cijena.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // cijenaSPdvOmRadovi
            // 
            this.cijenaSPdvOmRadovi.DataPropertyName = "CIJENA_S_PDV";
            this.cijenaSPdvOmRadovi.HeaderText = "S PDV-om";
            this.cijenaSPdvOmRadovi.Name = "cijenaSPdvOmRadovi";
            this.cijenaSPdvOmRadovi.ReadOnly = true;
            this.cijenaSPdvOmRadovi.Width = 75;
            this.cijenaSPdvOmRadovi.DefaultCellStyle.Format = "N2";
            this.cijenaSPdvOmRadovi.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // popustRadovi
            // 
            this.popustRadovi.DataPropertyName = "POPUST";
            this.popustRadovi.HeaderText = "Popust %";
            this.popustRadovi.Name = "popustRadovi";
            this.popustRadovi.ReadOnly = true;
            this.popustRadovi.Width = 60;
            // 
            // ukupnoRadovi
            // 
            this.ukupnoRadovi.DataPropertyName = "CIJENA_UKUPNO";
            this.ukupnoRadovi.HeaderText = "Ukupno";
            this.ukupnoRadovi.Name = "ukupnoRadovi";
            this.ukupnoRadovi.ReadOnly = true;
            this.ukupnoRadovi.Width = 80;
            this.ukupnoRadovi.DefaultCellStyle.Format = "N2";
            this.ukupnoRadovi.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // buttonUrediRacunPostavkuRad
            // 
            this.buttonUrediRacunPostavkuRad.Location = new System.Drawing.Point(770, 378);
            this.buttonUrediRacunPostavkuRad.Name = "buttonUrediRacunPostavkuRad";
            this.buttonUrediRacunPostavkuRad.Size = new System.Drawing.Size(80, 30);
            this.buttonUrediRacunPostavkuRad.TabIndex = 84;
            this.buttonUrediRacunPostavkuRad.Text = "Uredi";
            this.buttonUrediRacunPostavkuRad.Click += new System.EventHandler(this.buttonUrediRacunPostavkuRad_Click);
            // 
            // buttonBrisanjeRada
            // 
            this.buttonBrisanjeRada.Location = new System.Drawing.Point(770, 412);
            this.buttonBrisanjeRada.Name = "buttonBrisanjeRada";
            this.buttonBrisanjeRada.Size = new System.Drawing.Size(80, 30);
            this.buttonBrisanjeRada.TabIndex = 85;
            this.buttonBrisanjeRada.Text = "Briši";
            this.buttonBrisanjeRada.Click += new System.EventHandler(this.buttonBrisanjeRada_Click);
            // 
            // labelZbrojMaterijal
            // 
            this.labelZbrojMaterijal.Location = new System.Drawing.Point(6, 579);
            this.labelZbrojMaterijal.Name = "labelZbrojMaterijal";
            this.labelZbrojMaterijal.AutoSize = true;
            this.labelZbrojMaterijal.TabIndex = 86;
            this.labelZbrojMaterijal.Text = "Roba:";
            // 
            // textBoxUkupnaVrijednostMaterijala
            // 
            this.textBoxUkupnaVrijednostMaterijala.Location = new System.Drawing.Point(50, 576);
            this.textBoxUkupnaVrijednostMaterijala.Name = "textBoxUkupnaVrijednostMaterijala";
            this.textBoxUkupnaVrijednostMaterijala.Size = new System.Drawing.Size(90, 20);
            this.textBoxUkupnaVrijednostMaterijala.TabIndex = 87;
            this.textBoxUkupnaVrijednostMaterijala.ReadOnly = true;
            this.textBoxUkupnaVrijednostMaterijala.BackColor = System.Drawing.Color.Lavender;
            this.textBoxUkupnaVrijednostMaterijala.TextChanged += new System.EventHandler(this.textBoxUkupnaVrijednostMaterijala_TextChanged);
            // 
            // labelZbrojRadovi
            // 
            this.labelZbrojRadovi.Location = new System.Drawing.Point(150, 579);
            this.labelZbrojRadovi.Name = "labelZbrojRadovi";
            this.labelZbrojRadovi.AutoSize = true;
            this.labelZbrojRadovi.TabIndex = 88;
            this.labelZbrojRadovi.Text = "Usluge:";
            // 
            // textBoxUkupnaVrijednostRadova
            // 
            this.textBoxUkupnaVrijednostRadova.Location = new System.Drawing.Point(200, 576);
            this.textBoxUkupnaVrijednostRadova.Name = "textBoxUkupnaVrijednostRadova";
            this.textBoxUkupnaVrijednostRadova.Size = new System.Drawing.Size(90, 20);
            this.textBoxUkupnaVrijednostRadova.TabIndex = 89;
            this.textBoxUkupnaVrijednostRadova.ReadOnly = true;
            this.textBoxUkupnaVrijednostRadova.BackColor = System.Drawing.Color.Lavender;
            this.textBoxUkupnaVrijednostRadova.TextChanged += new System.EventHandler(this.textBoxUkupnaVrijednostRadova_TextChanged);
            // 
            // labelUkupnoRacun
            // 
            this.labelUkupnoRacun.Location = new System.Drawing.Point(310, 579);
            this.labelUkupnoRacun.Name = "labelUkupnoRacun";
            this.labelUkupnoRacun.AutoSize = true;
            this.labelUkupnoRacun.TabIndex = 90;
            this.labelUkupnoRacun.Text = "UKUPNO:";
            this.labelUkupnoRacun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // textBoxUkupnaVrijednostRacuna
            // 
            this.textBoxUkupnaVrijednostRacuna.Location = new System.Drawing.Point(380, 574);
            this.textBoxUkupnaVrijednostRacuna.Name = "textBoxUkupnaVrijednostRacuna";
            this.textBoxUkupnaVrijednostRacuna.Size = new System.Drawing.Size(120, 26);
            this.textBoxUkupnaVrijednostRacuna.TabIndex = 91;
            this.textBoxUkupnaVrijednostRacuna.ReadOnly = true;
            this.textBoxUkupnaVrijednostRacuna.Text = "0,00";
            this.textBoxUkupnaVrijednostRacuna.BackColor = System.Drawing.Color.Lavender;
            this.textBoxUkupnaVrijednostRacuna.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.textBoxUkupnaVrijednostRacuna.ForeColor = System.Drawing.Color.Red;
            this.textBoxUkupnaVrijednostRacuna.TextChanged += new System.EventHandler(this.textBoxUkupnaVrijednostRacuna_TextChanged);
            // 
            // userControlButtonPrint1
            // 
            this.userControlButtonPrint1.Location = new System.Drawing.Point(6, 606);
            this.userControlButtonPrint1.Name = "userControlButtonPrint1";
            this.userControlButtonPrint1.Size = new System.Drawing.Size(80, 45);
            this.userControlButtonPrint1.TabIndex = 92;
            this.userControlButtonPrint1.buttonPrint.Text = "ISPIS (F8)";
            this.userControlButtonPrint1.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // userControlButtonPrintPreview1
            // 
            this.userControlButtonPrintPreview1.Location = new System.Drawing.Point(90, 606);
            this.userControlButtonPrintPreview1.Name = "userControlButtonPrintPreview1";
            this.userControlButtonPrintPreview1.Size = new System.Drawing.Size(80, 45);
            this.userControlButtonPrintPreview1.TabIndex = 93;
            this.userControlButtonPrintPreview1.buttonPrint.Text = "PREGLED (F3)";
            this.userControlButtonPrintPreview1.buttonPrint.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // buttonIspis2
            // 
            this.buttonIspis2.Location = new System.Drawing.Point(174, 606);
            this.buttonIspis2.Name = "buttonIspis2";
            this.buttonIspis2.Size = new System.Drawing.Size(80, 45);
            this.buttonIspis2.TabIndex = 94;
            this.buttonIspis2.Text = "Ispis A4 (F9)";
            this.buttonIspis2.Click += new System.EventHandler(this.buttonIspis2_Click);
            // 
            // buttonIspisKuverte
            // 
            this.buttonIspisKuverte.Location = new System.Drawing.Point(258, 606);
            this.buttonIspisKuverte.Name = "buttonIspisKuverte";
            this.buttonIspisKuverte.Size = new System.Drawing.Size(80, 45);
            this.buttonIspisKuverte.TabIndex = 95;
            this.buttonIspisKuverte.Text = "Kuverta (F10)";
            this.buttonIspisKuverte.Click += new System.EventHandler(this.buttonIspisKuverte_Click);
            // 
            // buttonTerenskiDodatak
            // 
            this.buttonTerenskiDodatak.Location = new System.Drawing.Point(342, 606);
            this.buttonTerenskiDodatak.Name = "buttonTerenskiDodatak";
            this.buttonTerenskiDodatak.Size = new System.Drawing.Size(90, 45);
            this.buttonTerenskiDodatak.TabIndex = 96;
            this.buttonTerenskiDodatak.Text = "Terenski dodatak";
            this.buttonTerenskiDodatak.Click += new System.EventHandler(this.buttonTerenskiDodatak_Click);
            // 
            // buttonDugovi
            // 
            this.buttonDugovi.Location = new System.Drawing.Point(436, 606);
            this.buttonDugovi.Name = "buttonDugovi";
            this.buttonDugovi.Size = new System.Drawing.Size(70, 45);
            this.buttonDugovi.TabIndex = 97;
            this.buttonDugovi.Text = "Dugovi";
            this.buttonDugovi.Click += new System.EventHandler(this.buttonDugovi_Click);
            // 
            // buttonIzborVozila
            // 
            this.buttonIzborVozila.Location = new System.Drawing.Point(510, 606);
            this.buttonIzborVozila.Name = "buttonIzborVozila";
            this.buttonIzborVozila.Size = new System.Drawing.Size(70, 45);
            this.buttonIzborVozila.TabIndex = 98;
            this.buttonIzborVozila.Text = "Vozila";
            this.buttonIzborVozila.Click += new System.EventHandler(this.buttonIzborVozila_Click);
            // 
            // buttonFISKALIZIRAJ
            // 
            this.buttonFISKALIZIRAJ.Location = new System.Drawing.Point(584, 606);
            this.buttonFISKALIZIRAJ.Name = "buttonFISKALIZIRAJ";
            this.buttonFISKALIZIRAJ.Size = new System.Drawing.Size(135, 45);
            this.buttonFISKALIZIRAJ.TabIndex = 99;
            this.buttonFISKALIZIRAJ.Text = "FISKALIZIRAJ";
            this.buttonFISKALIZIRAJ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonFISKALIZIRAJ.Click += new System.EventHandler(this.buttonFISKALIZIRAJ_Click);
            // 
            // buttonPosaljiEracun
            // 
            this.buttonPosaljiEracun.Location = new System.Drawing.Point(723, 606);
            this.buttonPosaljiEracun.Name = "buttonPosaljiEracun";
            this.buttonPosaljiEracun.Size = new System.Drawing.Size(141, 45);
            this.buttonPosaljiEracun.TabIndex = 100;
            this.buttonPosaljiEracun.Text = "POŠALJI E-RAČUN";
            this.buttonPosaljiEracun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonPosaljiEracun.Click += new System.EventHandler(this.buttonPosaljiEracun_Click);
            // 
            // FormIzradaRacuna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(870, 658);
            this.Controls.Add(this.labelRacunBroj);
            this.Controls.Add(this.textBoxRacunRedniBroj);
            this.Controls.Add(this.labelKosaCrta);
            this.Controls.Add(this.textBoxRacunGodina);
            this.Controls.Add(this.labelRacunDatum);
            this.Controls.Add(this.dateTimePickerRacunDatum);
            this.Controls.Add(this.labelNacinPlacanja);
            this.Controls.Add(this.comboBoxNacinPlacanja);
            this.Controls.Add(this.checkBoxR1_2);
            this.Controls.Add(this.checkBoxPlaceno);
            this.Controls.Add(this.buttonTecaj);
            this.Controls.Add(this.labelTecaj1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelZbrojMaterijal);
            this.Controls.Add(this.textBoxUkupnaVrijednostMaterijala);
            this.Controls.Add(this.labelZbrojRadovi);
            this.Controls.Add(this.textBoxUkupnaVrijednostRadova);
            this.Controls.Add(this.labelUkupnoRacun);
            this.Controls.Add(this.textBoxUkupnaVrijednostRacuna);
            this.Controls.Add(this.userControlButtonPrint1);
            this.Controls.Add(this.userControlButtonPrintPreview1);
            this.Controls.Add(this.buttonIspis2);
            this.Controls.Add(this.buttonIspisKuverte);
            this.Controls.Add(this.buttonTerenskiDodatak);
            this.Controls.Add(this.buttonDugovi);
            this.Controls.Add(this.buttonIzborVozila);
            this.Controls.Add(this.buttonFISKALIZIRAJ);
            this.Controls.Add(this.buttonPosaljiEracun);
            this.KeyPreview = true;
            this.Name = "FormIzradaRacuna";
            this.Text = "Izrada računa";
            this.Load += new System.EventHandler(this.FormIzradaRacuna_Load);
            this.Shown += new System.EventHandler(this.FormIzradaRacuna_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIzradaRacuna_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIzradaRacuna_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMaterijali)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRadovi)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Drawing.Printing.PrintDocument printDocumentRacun;
        private System.Windows.Forms.PrintDialog printDialogRacun;
        private System.Windows.Forms.Label labelRacunBroj;
        private System.Windows.Forms.TextBox textBoxRacunRedniBroj;
        private System.Windows.Forms.Label labelKosaCrta;
        private System.Windows.Forms.TextBox textBoxRacunGodina;
        private System.Windows.Forms.Label labelRacunDatum;
        private System.Windows.Forms.DateTimePicker dateTimePickerRacunDatum;
        private System.Windows.Forms.Label labelNacinPlacanja;
        private System.Windows.Forms.ComboBox comboBoxNacinPlacanja;
        private System.Windows.Forms.CheckBox checkBoxR1_2;
        private System.Windows.Forms.CheckBox checkBoxPlaceno;
        private System.Windows.Forms.Button buttonTecaj;
        private System.Windows.Forms.Label labelTecaj1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxNapomene;
        private System.Windows.Forms.Label labelStranka;
        private System.Windows.Forms.TextBox textBoxRacunStranka;
        private System.Windows.Forms.Button buttonIzaberiStranka;
        private System.Windows.Forms.Label labelFaktura;
        private System.Windows.Forms.TextBox textBoxRacunFaktura;
        private System.Windows.Forms.Button buttonIzaberiFaktura;
        private System.Windows.Forms.Label labelDatumDospijeca;
        private System.Windows.Forms.DateTimePicker dateTimePickerDatumDospijeca;
        private System.Windows.Forms.Label labelIsporukaOd;
        private System.Windows.Forms.DateTimePicker dateTimePickerDatumIsporukeOd;
        private System.Windows.Forms.Label labelIsporukaDo;
        private System.Windows.Forms.DateTimePicker dateTimePickerDatumIsporukeDo;
        private System.Windows.Forms.Label labelPoslovniProces;
        private System.Windows.Forms.ComboBox comboBoxPoslovniProces;
        private System.Windows.Forms.Label labelNaslov;
        private System.Windows.Forms.TextBox textBoxNaslov;
        private System.Windows.Forms.Label labelRokovi;
        private System.Windows.Forms.TextBox textBoxRokovi;
        private System.Windows.Forms.Label labelNarudzbenica;
        private System.Windows.Forms.TextBox textBoxNarudzbenicaOznaka;
        private System.Windows.Forms.Label labelUgovor;
        private System.Windows.Forms.TextBox textBoxUgovorOznaka;
        private System.Windows.Forms.Label labelNapomene;
        private System.Windows.Forms.TextBox textBoxNapomeneMali;
        private System.Windows.Forms.CheckBox checkBoxPrikazNapomene;
        private System.Windows.Forms.CheckBox checkBoxUnosCijeneUValuti;
        private System.Windows.Forms.Label labelStavkaMaterijal;
        private System.Windows.Forms.TextBox textBoxIzaberiMaterijal;
        private System.Windows.Forms.Button buttonIzaberiMaterijal;
        private System.Windows.Forms.Label labelJedinicaMjereMaterijal;
        private System.Windows.Forms.TextBox textBoxJedinicaMjereMaterijala;
        private System.Windows.Forms.Label labelStanjeNaSkladistu;
        private System.Windows.Forms.TextBox textBoxStanjeNaSkladistu;
        private System.Windows.Forms.CheckBox checkBoxObracunaPDVIzvozMaterijal;
        private System.Windows.Forms.Label labelKolicinaMaterijal;
        private System.Windows.Forms.TextBox textBoxKolicinaMaterijala;
        private System.Windows.Forms.Label labelCijenaMaterijal;
        private System.Windows.Forms.TextBox textBoxCijenaMaterijala;
        private System.Windows.Forms.Label labelPopustMaterijal;
        private System.Windows.Forms.TextBox textBoxPopustMaterijal;
        private System.Windows.Forms.Label labelBezPDVMaterijal;
        private System.Windows.Forms.TextBox textBoxCijenaUkupnoBezPDVMaterijal;
        private System.Windows.Forms.Label labelSPDVMaterijal;
        private System.Windows.Forms.TextBox textBoxCijenaSPDVMaterijal;
        private System.Windows.Forms.Label labelUkupnoMaterijal;
        private System.Windows.Forms.TextBox textBoxCijenaUkupnoMaterijal;
        private System.Windows.Forms.Button buttonDodajMaterijal;
        private System.Windows.Forms.DataGridView dataGridViewMaterijali;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaterijalID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaterijalOpis;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKategorijaID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKategorija;
        private System.Windows.Forms.DataGridViewTextBoxColumn jedinicaMjere;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCijenaPojedinacno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKolicina;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCijenaUkupno;
        private System.Windows.Forms.DataGridViewTextBoxColumn CijenaSPDV;
        private System.Windows.Forms.DataGridViewTextBoxColumn Popust;
        private System.Windows.Forms.DataGridViewTextBoxColumn CijenaUkupno;
        private System.Windows.Forms.Button buttonUrediRacunPostavkuMaterijal;
        private System.Windows.Forms.Button buttonBrisanjeMaterijala;
        private System.Windows.Forms.Label labelStavkaRad;
        private System.Windows.Forms.TextBox textBoxIzaberiRad;
        private System.Windows.Forms.Button buttonIzaberiRad;
        private System.Windows.Forms.Label labelJedinicaMjereRad;
        private System.Windows.Forms.TextBox textBoxJedinicaMjereRada;
        private System.Windows.Forms.CheckBox checkBoxObracunPDVIzvozRad;
        private System.Windows.Forms.Label labelKolicinaRad;
        private System.Windows.Forms.TextBox textBoxKolicinaRada;
        private System.Windows.Forms.Label labelCijenaRad;
        private System.Windows.Forms.TextBox textBoxCijenaRada;
        private System.Windows.Forms.Label labelPopustRad;
        private System.Windows.Forms.TextBox textBoxPopustRad;
        private System.Windows.Forms.Label labelBezPDVRad;
        private System.Windows.Forms.TextBox textBoxCijenaUkupnoBezPDVRad;
        private System.Windows.Forms.Label labelSPDVRad;
        private System.Windows.Forms.TextBox textBoxCijenaSPDVRad;
        private System.Windows.Forms.Label labelUkupnoRad;
        private System.Windows.Forms.TextBox textBoxCijenaUkupnoRad;
        private System.Windows.Forms.Button buttonDodajRad;
        private System.Windows.Forms.DataGridView dataGridViewRadovi;
        private System.Windows.Forms.DataGridViewTextBoxColumn idRadoviPostavka;
        private System.Windows.Forms.DataGridViewTextBoxColumn radoviID;
        private System.Windows.Forms.DataGridViewTextBoxColumn opisRada;
        private System.Windows.Forms.DataGridViewTextBoxColumn kategorijaIDRada;
        private System.Windows.Forms.DataGridViewTextBoxColumn kategorijaRada;
        private System.Windows.Forms.DataGridViewTextBoxColumn jedinicaMjereRada;
        private System.Windows.Forms.DataGridViewTextBoxColumn cijenaPojedinacno;
        private System.Windows.Forms.DataGridViewTextBoxColumn kolicina;
        private System.Windows.Forms.DataGridViewTextBoxColumn cijena;
        private System.Windows.Forms.DataGridViewTextBoxColumn cijenaSPdvOmRadovi;
        private System.Windows.Forms.DataGridViewTextBoxColumn popustRadovi;
        private System.Windows.Forms.DataGridViewTextBoxColumn ukupnoRadovi;
        private System.Windows.Forms.Button buttonUrediRacunPostavkuRad;
        private System.Windows.Forms.Button buttonBrisanjeRada;
        private System.Windows.Forms.Label labelZbrojMaterijal;
        private System.Windows.Forms.TextBox textBoxUkupnaVrijednostMaterijala;
        private System.Windows.Forms.Label labelZbrojRadovi;
        private System.Windows.Forms.TextBox textBoxUkupnaVrijednostRadova;
        private System.Windows.Forms.Label labelUkupnoRacun;
        private System.Windows.Forms.TextBox textBoxUkupnaVrijednostRacuna;
        private UserControlButtonPrint userControlButtonPrint1;
        private UserControlButtonPrint userControlButtonPrintPreview1;
        private System.Windows.Forms.Button buttonIspis2;
        private System.Windows.Forms.Button buttonIspisKuverte;
        private System.Windows.Forms.Button buttonTerenskiDodatak;
        private System.Windows.Forms.Button buttonDugovi;
        private System.Windows.Forms.Button buttonIzborVozila;
        private System.Windows.Forms.Button buttonFISKALIZIRAJ;
        private System.Windows.Forms.Button buttonPosaljiEracun;
    }
}
