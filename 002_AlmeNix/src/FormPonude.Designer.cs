namespace AlmeNix
{
    partial class FormPonude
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
            this.labelOd = new System.Windows.Forms.Label { Name = "labelOd", AutoSize = true, Location = new System.Drawing.Point(10, 42), Text = "Od:" };
            this.dateTimePickerOd = new System.Windows.Forms.DateTimePicker { Name = "dateTimePickerOd", Format = System.Windows.Forms.DateTimePickerFormat.Short, Location = new System.Drawing.Point(40, 39), Size = new System.Drawing.Size(100, 20) };
            this.labelDo = new System.Windows.Forms.Label { Name = "labelDo", AutoSize = true, Location = new System.Drawing.Point(155, 42), Text = "Do:" };
            this.dateTimePickerDo = new System.Windows.Forms.DateTimePicker { Name = "dateTimePickerDo", Format = System.Windows.Forms.DateTimePickerFormat.Short, Location = new System.Drawing.Point(185, 39), Size = new System.Drawing.Size(100, 20) };
            this.buttonPrikazi = new System.Windows.Forms.Button { Name = "buttonPrikazi", Location = new System.Drawing.Point(300, 37), Size = new System.Drawing.Size(100, 25), Text = "PRIKAŽI", UseVisualStyleBackColor = true };
            this.dataGridViewDokumenti = new System.Windows.Forms.DataGridView { Name = "dataGridViewDokumenti", Location = new System.Drawing.Point(10, 70), Size = new System.Drawing.Size(880, 440), ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect, BackgroundColor = System.Drawing.SystemColors.Window, Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right };
            this.userControlButtonAdd1 = new AlmeNix.UserControlButtonAdd { Name = "userControlButtonAdd1", Location = new System.Drawing.Point(10, 520), Size = new System.Drawing.Size(90, 45), Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left };
            this.userControlButtonEdit1 = new AlmeNix.UserControlButtonEdit { Name = "userControlButtonEdit1", Location = new System.Drawing.Point(105, 520), Size = new System.Drawing.Size(90, 45), Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left };
            this.userControlButtonPrint1 = new AlmeNix.UserControlButtonPrint { Name = "userControlButtonPrint1", Location = new System.Drawing.Point(200, 520), Size = new System.Drawing.Size(90, 45), Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left };
            this.userControlButtonDelete1 = new AlmeNix.UserControlButtonDelete { Name = "userControlButtonDelete1", Location = new System.Drawing.Point(295, 520), Size = new System.Drawing.Size(90, 45), Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left };
            this.buttonIzradiRacun = new System.Windows.Forms.Button { Name = "buttonIzradiRacun", Location = new System.Drawing.Point(390, 520), Size = new System.Drawing.Size(130, 45), Text = "IZRADI RAČUN", UseVisualStyleBackColor = true, Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left };
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel { Name = "userControlButtonCancel1", Location = new System.Drawing.Point(800, 520), Size = new System.Drawing.Size(90, 45), Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right };
            this.userControlButtonAdd1.buttonAdd.Text = "NOVI";
            this.userControlButtonEdit1.buttonEdit.Text = "OTVORI";
            this.userControlButtonCancel1.buttonCancel.Text = "ZATVORI";
            this.buttonPrikazi.Click += new System.EventHandler(this.buttonPrikazi_Click);
            this.buttonIzradiRacun.Click += new System.EventHandler(this.buttonIzradiRacun_Click);
            this.dataGridViewDokumenti.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewDokumenti_DataBindingComplete);
            this.dataGridViewDokumenti.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDokumenti_CellDoubleClick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(900, 575);
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "FormPonude";
            this.Text = "DOKUMENTI";
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelOd, this.dateTimePickerOd, this.labelDo, this.dateTimePickerDo, this.buttonPrikazi, this.dataGridViewDokumenti, this.userControlButtonAdd1, this.userControlButtonEdit1, this.userControlButtonPrint1, this.userControlButtonDelete1, this.buttonIzradiRacun, this.userControlButtonCancel1 });
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelOd;
        private System.Windows.Forms.DateTimePicker dateTimePickerOd;
        private System.Windows.Forms.Label labelDo;
        private System.Windows.Forms.DateTimePicker dateTimePickerDo;
        private System.Windows.Forms.Button buttonPrikazi;
        private System.Windows.Forms.DataGridView dataGridViewDokumenti;
        private AlmeNix.UserControlButtonAdd userControlButtonAdd1;
        private AlmeNix.UserControlButtonEdit userControlButtonEdit1;
        private AlmeNix.UserControlButtonPrint userControlButtonPrint1;
        private AlmeNix.UserControlButtonDelete userControlButtonDelete1;
        private System.Windows.Forms.Button buttonIzradiRacun;
        private AlmeNix.UserControlButtonCancel userControlButtonCancel1;
    }
}
