namespace AlmeNix
{
    partial class FormZapisnikOPromjeniCijene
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
            this.labelMaterijal = new System.Windows.Forms.Label();
            this.textBoxMaterijal = new System.Windows.Forms.TextBox();
            this.labelDokument = new System.Windows.Forms.Label();
            this.textBoxDokument = new System.Windows.Forms.TextBox();
            this.labelDatum = new System.Windows.Forms.Label();
            this.dateTimePickerDatum = new System.Windows.Forms.DateTimePicker();
            this.labelKolicina = new System.Windows.Forms.Label();
            this.textBoxKolicina = new System.Windows.Forms.TextBox();
            this.labelStopaPDV = new System.Windows.Forms.Label();
            this.textBoxStopaPDV = new System.Windows.Forms.TextBox();
            this.labelStaraCijena = new System.Windows.Forms.Label();
            this.textBoxStaraCijena = new System.Windows.Forms.TextBox();
            this.labelStaraCijenaSPDV = new System.Windows.Forms.Label();
            this.textBoxStaraCijenaSPDV = new System.Windows.Forms.TextBox();
            this.labelNovaCijena = new System.Windows.Forms.Label();
            this.textBoxNovaCijena = new System.Windows.Forms.TextBox();
            this.labelNovaCijenaSPDV = new System.Windows.Forms.Label();
            this.textBoxNovaCijenaSPDV = new System.Windows.Forms.TextBox();
            this.labelZaduzenje = new System.Windows.Forms.Label();
            this.textBoxZaduzenje = new System.Windows.Forms.TextBox();
            this.labelRazlikaPDV = new System.Windows.Forms.Label();
            this.textBoxRazlikaPDV = new System.Windows.Forms.TextBox();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.SuspendLayout();
            // 
            // labelMaterijal
            // 
            this.labelMaterijal.Location = new System.Drawing.Point(20, 48);
            this.labelMaterijal.Name = "labelMaterijal";
            this.labelMaterijal.AutoSize = true;
            this.labelMaterijal.TabIndex = 0;
            this.labelMaterijal.Text = "Artikl:";
            // 
            // textBoxMaterijal
            // 
            this.textBoxMaterijal.Location = new System.Drawing.Point(170, 45);
            this.textBoxMaterijal.Name = "textBoxMaterijal";
            this.textBoxMaterijal.Size = new System.Drawing.Size(330, 20);
            this.textBoxMaterijal.TabIndex = 1;
            this.textBoxMaterijal.ReadOnly = true;
            this.textBoxMaterijal.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelDokument
            // 
            this.labelDokument.Location = new System.Drawing.Point(20, 74);
            this.labelDokument.Name = "labelDokument";
            this.labelDokument.AutoSize = true;
            this.labelDokument.TabIndex = 2;
            this.labelDokument.Text = "Dokument:";
            // 
            // textBoxDokument
            // 
            this.textBoxDokument.Location = new System.Drawing.Point(170, 71);
            this.textBoxDokument.Name = "textBoxDokument";
            this.textBoxDokument.Size = new System.Drawing.Size(330, 20);
            this.textBoxDokument.TabIndex = 3;
            this.textBoxDokument.ReadOnly = true;
            this.textBoxDokument.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelDatum
            // 
            this.labelDatum.Location = new System.Drawing.Point(20, 100);
            this.labelDatum.Name = "labelDatum";
            this.labelDatum.AutoSize = true;
            this.labelDatum.TabIndex = 4;
            this.labelDatum.Text = "Datum promjene:";
            // 
            // dateTimePickerDatum
            // 
            this.dateTimePickerDatum.Location = new System.Drawing.Point(170, 97);
            this.dateTimePickerDatum.Name = "dateTimePickerDatum";
            this.dateTimePickerDatum.Size = new System.Drawing.Size(110, 20);
            this.dateTimePickerDatum.TabIndex = 5;
            this.dateTimePickerDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelKolicina
            // 
            this.labelKolicina.Location = new System.Drawing.Point(20, 126);
            this.labelKolicina.Name = "labelKolicina";
            this.labelKolicina.AutoSize = true;
            this.labelKolicina.TabIndex = 6;
            this.labelKolicina.Text = "Količina na stanju:";
            // 
            // textBoxKolicina
            // 
            this.textBoxKolicina.Location = new System.Drawing.Point(170, 123);
            this.textBoxKolicina.Name = "textBoxKolicina";
            this.textBoxKolicina.Size = new System.Drawing.Size(90, 20);
            this.textBoxKolicina.TabIndex = 7;
            this.textBoxKolicina.TextChanged += new System.EventHandler(this.izracunaj);
            // 
            // labelStopaPDV
            // 
            this.labelStopaPDV.Location = new System.Drawing.Point(280, 126);
            this.labelStopaPDV.Name = "labelStopaPDV";
            this.labelStopaPDV.AutoSize = true;
            this.labelStopaPDV.TabIndex = 8;
            this.labelStopaPDV.Text = "PDV %:";
            // 
            // textBoxStopaPDV
            // 
            this.textBoxStopaPDV.Location = new System.Drawing.Point(330, 123);
            this.textBoxStopaPDV.Name = "textBoxStopaPDV";
            this.textBoxStopaPDV.Size = new System.Drawing.Size(60, 20);
            this.textBoxStopaPDV.TabIndex = 9;
            this.textBoxStopaPDV.ReadOnly = true;
            this.textBoxStopaPDV.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelStaraCijena
            // 
            this.labelStaraCijena.Location = new System.Drawing.Point(20, 152);
            this.labelStaraCijena.Name = "labelStaraCijena";
            this.labelStaraCijena.AutoSize = true;
            this.labelStaraCijena.TabIndex = 10;
            this.labelStaraCijena.Text = "Stara cijena (bez PDV-a):";
            // 
            // textBoxStaraCijena
            // 
            this.textBoxStaraCijena.Location = new System.Drawing.Point(170, 149);
            this.textBoxStaraCijena.Name = "textBoxStaraCijena";
            this.textBoxStaraCijena.Size = new System.Drawing.Size(90, 20);
            this.textBoxStaraCijena.TabIndex = 11;
            this.textBoxStaraCijena.ReadOnly = true;
            this.textBoxStaraCijena.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelStaraCijenaSPDV
            // 
            this.labelStaraCijenaSPDV.Location = new System.Drawing.Point(280, 152);
            this.labelStaraCijenaSPDV.Name = "labelStaraCijenaSPDV";
            this.labelStaraCijenaSPDV.AutoSize = true;
            this.labelStaraCijenaSPDV.TabIndex = 12;
            this.labelStaraCijenaSPDV.Text = "s PDV-om:";
            // 
            // textBoxStaraCijenaSPDV
            // 
            this.textBoxStaraCijenaSPDV.Location = new System.Drawing.Point(340, 149);
            this.textBoxStaraCijenaSPDV.Name = "textBoxStaraCijenaSPDV";
            this.textBoxStaraCijenaSPDV.Size = new System.Drawing.Size(90, 20);
            this.textBoxStaraCijenaSPDV.TabIndex = 13;
            this.textBoxStaraCijenaSPDV.ReadOnly = true;
            this.textBoxStaraCijenaSPDV.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelNovaCijena
            // 
            this.labelNovaCijena.Location = new System.Drawing.Point(20, 178);
            this.labelNovaCijena.Name = "labelNovaCijena";
            this.labelNovaCijena.AutoSize = true;
            this.labelNovaCijena.TabIndex = 14;
            this.labelNovaCijena.Text = "Nova cijena (bez PDV-a):";
            // 
            // textBoxNovaCijena
            // 
            this.textBoxNovaCijena.Location = new System.Drawing.Point(170, 175);
            this.textBoxNovaCijena.Name = "textBoxNovaCijena";
            this.textBoxNovaCijena.Size = new System.Drawing.Size(90, 20);
            this.textBoxNovaCijena.TabIndex = 15;
            this.textBoxNovaCijena.TextChanged += new System.EventHandler(this.izracunaj);
            // 
            // labelNovaCijenaSPDV
            // 
            this.labelNovaCijenaSPDV.Location = new System.Drawing.Point(280, 178);
            this.labelNovaCijenaSPDV.Name = "labelNovaCijenaSPDV";
            this.labelNovaCijenaSPDV.AutoSize = true;
            this.labelNovaCijenaSPDV.TabIndex = 16;
            this.labelNovaCijenaSPDV.Text = "s PDV-om:";
            // 
            // textBoxNovaCijenaSPDV
            // 
            this.textBoxNovaCijenaSPDV.Location = new System.Drawing.Point(340, 175);
            this.textBoxNovaCijenaSPDV.Name = "textBoxNovaCijenaSPDV";
            this.textBoxNovaCijenaSPDV.Size = new System.Drawing.Size(90, 20);
            this.textBoxNovaCijenaSPDV.TabIndex = 17;
            this.textBoxNovaCijenaSPDV.ReadOnly = true;
            this.textBoxNovaCijenaSPDV.BackColor = System.Drawing.Color.Lavender;
            // 
            // labelZaduzenje
            // 
            this.labelZaduzenje.Location = new System.Drawing.Point(20, 204);
            this.labelZaduzenje.Name = "labelZaduzenje";
            this.labelZaduzenje.AutoSize = true;
            this.labelZaduzenje.TabIndex = 18;
            this.labelZaduzenje.Text = "Svota za zaduženje:";
            // 
            // textBoxZaduzenje
            // 
            this.textBoxZaduzenje.Location = new System.Drawing.Point(170, 201);
            this.textBoxZaduzenje.Name = "textBoxZaduzenje";
            this.textBoxZaduzenje.Size = new System.Drawing.Size(90, 22);
            this.textBoxZaduzenje.TabIndex = 19;
            this.textBoxZaduzenje.ReadOnly = true;
            this.textBoxZaduzenje.BackColor = System.Drawing.Color.Lavender;
            this.textBoxZaduzenje.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // labelRazlikaPDV
            // 
            this.labelRazlikaPDV.Location = new System.Drawing.Point(280, 204);
            this.labelRazlikaPDV.Name = "labelRazlikaPDV";
            this.labelRazlikaPDV.AutoSize = true;
            this.labelRazlikaPDV.TabIndex = 20;
            this.labelRazlikaPDV.Text = "od toga PDV:";
            // 
            // textBoxRazlikaPDV
            // 
            this.textBoxRazlikaPDV.Location = new System.Drawing.Point(360, 201);
            this.textBoxRazlikaPDV.Name = "textBoxRazlikaPDV";
            this.textBoxRazlikaPDV.Size = new System.Drawing.Size(70, 20);
            this.textBoxRazlikaPDV.TabIndex = 21;
            this.textBoxRazlikaPDV.ReadOnly = true;
            this.textBoxRazlikaPDV.BackColor = System.Drawing.Color.Lavender;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(150, 250);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 22;
            this.userControlButtonOK1.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new System.Drawing.Point(280, 250);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 23;
            this.userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormZapisnikOPromjeniCijene
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 330);
            this.Controls.Add(this.labelMaterijal);
            this.Controls.Add(this.textBoxMaterijal);
            this.Controls.Add(this.labelDokument);
            this.Controls.Add(this.textBoxDokument);
            this.Controls.Add(this.labelDatum);
            this.Controls.Add(this.dateTimePickerDatum);
            this.Controls.Add(this.labelKolicina);
            this.Controls.Add(this.textBoxKolicina);
            this.Controls.Add(this.labelStopaPDV);
            this.Controls.Add(this.textBoxStopaPDV);
            this.Controls.Add(this.labelStaraCijena);
            this.Controls.Add(this.textBoxStaraCijena);
            this.Controls.Add(this.labelStaraCijenaSPDV);
            this.Controls.Add(this.textBoxStaraCijenaSPDV);
            this.Controls.Add(this.labelNovaCijena);
            this.Controls.Add(this.textBoxNovaCijena);
            this.Controls.Add(this.labelNovaCijenaSPDV);
            this.Controls.Add(this.textBoxNovaCijenaSPDV);
            this.Controls.Add(this.labelZaduzenje);
            this.Controls.Add(this.textBoxZaduzenje);
            this.Controls.Add(this.labelRazlikaPDV);
            this.Controls.Add(this.textBoxRazlikaPDV);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormZapisnikOPromjeniCijene";
            this.Text = "Zapisnik o promjeni cijene";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelMaterijal;
        private System.Windows.Forms.TextBox textBoxMaterijal;
        private System.Windows.Forms.Label labelDokument;
        private System.Windows.Forms.TextBox textBoxDokument;
        private System.Windows.Forms.Label labelDatum;
        private System.Windows.Forms.DateTimePicker dateTimePickerDatum;
        private System.Windows.Forms.Label labelKolicina;
        private System.Windows.Forms.TextBox textBoxKolicina;
        private System.Windows.Forms.Label labelStopaPDV;
        private System.Windows.Forms.TextBox textBoxStopaPDV;
        private System.Windows.Forms.Label labelStaraCijena;
        private System.Windows.Forms.TextBox textBoxStaraCijena;
        private System.Windows.Forms.Label labelStaraCijenaSPDV;
        private System.Windows.Forms.TextBox textBoxStaraCijenaSPDV;
        private System.Windows.Forms.Label labelNovaCijena;
        private System.Windows.Forms.TextBox textBoxNovaCijena;
        private System.Windows.Forms.Label labelNovaCijenaSPDV;
        private System.Windows.Forms.TextBox textBoxNovaCijenaSPDV;
        private System.Windows.Forms.Label labelZaduzenje;
        private System.Windows.Forms.TextBox textBoxZaduzenje;
        private System.Windows.Forms.Label labelRazlikaPDV;
        private System.Windows.Forms.TextBox textBoxRazlikaPDV;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;
    }
}
