namespace AlmeNix
{
    partial class FormEracunIzborVrstePregleda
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
            this.groupBoxVrsta = new System.Windows.Forms.GroupBox();
            this.radioButtonIzlazni = new System.Windows.Forms.RadioButton();
            this.radioButtonUlazni = new System.Windows.Forms.RadioButton();
            this.radioButtonSvi = new System.Windows.Forms.RadioButton();
            this.labelOd = new System.Windows.Forms.Label();
            this.dateTimePickerOd = new System.Windows.Forms.DateTimePicker();
            this.labelDo = new System.Windows.Forms.Label();
            this.dateTimePickerDo = new System.Windows.Forms.DateTimePicker();
            this.buttonPing = new System.Windows.Forms.Button();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.groupBoxVrsta.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxVrsta
            // 
            this.groupBoxVrsta.Controls.Add(this.radioButtonIzlazni);
            this.groupBoxVrsta.Controls.Add(this.radioButtonUlazni);
            this.groupBoxVrsta.Controls.Add(this.radioButtonSvi);
            this.groupBoxVrsta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.groupBoxVrsta.Location = new System.Drawing.Point(12, 42);
            this.groupBoxVrsta.Name = "groupBoxVrsta";
            this.groupBoxVrsta.Size = new System.Drawing.Size(356, 120);
            this.groupBoxVrsta.TabIndex = 0;
            this.groupBoxVrsta.TabStop = false;
            this.groupBoxVrsta.Text = "Vrsta pregleda";
            // 
            // radioButtonIzlazni
            // 
            this.radioButtonIzlazni.Checked = true;
            this.radioButtonIzlazni.Location = new System.Drawing.Point(15, 25);
            this.radioButtonIzlazni.Name = "radioButtonIzlazni";
            this.radioButtonIzlazni.Size = new System.Drawing.Size(320, 26);
            this.radioButtonIzlazni.TabIndex = 0;
            this.radioButtonIzlazni.TabStop = true;
            this.radioButtonIzlazni.Text = "Izlazni (poslani) e-računi";
            // 
            // radioButtonUlazni
            // 
            this.radioButtonUlazni.Location = new System.Drawing.Point(15, 54);
            this.radioButtonUlazni.Name = "radioButtonUlazni";
            this.radioButtonUlazni.Size = new System.Drawing.Size(320, 26);
            this.radioButtonUlazni.TabIndex = 1;
            this.radioButtonUlazni.Text = "Ulazni (primljeni) e-računi";
            // 
            // radioButtonSvi
            // 
            this.radioButtonSvi.Location = new System.Drawing.Point(15, 83);
            this.radioButtonSvi.Name = "radioButtonSvi";
            this.radioButtonSvi.Size = new System.Drawing.Size(320, 26);
            this.radioButtonSvi.TabIndex = 2;
            this.radioButtonSvi.Text = "Svi e-računi";
            // 
            // labelOd
            // 
            this.labelOd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelOd.Location = new System.Drawing.Point(12, 175);
            this.labelOd.Name = "labelOd";
            this.labelOd.Size = new System.Drawing.Size(100, 26);
            this.labelOd.TabIndex = 1;
            this.labelOd.Text = "Od datuma:";
            // 
            // dateTimePickerOd
            // 
            this.dateTimePickerOd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.dateTimePickerOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerOd.Location = new System.Drawing.Point(120, 172);
            this.dateTimePickerOd.Name = "dateTimePickerOd";
            this.dateTimePickerOd.Size = new System.Drawing.Size(150, 26);
            this.dateTimePickerOd.TabIndex = 2;
            // 
            // labelDo
            // 
            this.labelDo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelDo.Location = new System.Drawing.Point(12, 210);
            this.labelDo.Name = "labelDo";
            this.labelDo.Size = new System.Drawing.Size(100, 26);
            this.labelDo.TabIndex = 3;
            this.labelDo.Text = "Do datuma:";
            // 
            // dateTimePickerDo
            // 
            this.dateTimePickerDo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.dateTimePickerDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDo.Location = new System.Drawing.Point(120, 207);
            this.dateTimePickerDo.Name = "dateTimePickerDo";
            this.dateTimePickerDo.Size = new System.Drawing.Size(150, 26);
            this.dateTimePickerDo.TabIndex = 4;
            // 
            // buttonPing
            // 
            this.buttonPing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonPing.Location = new System.Drawing.Point(12, 250);
            this.buttonPing.Name = "buttonPing";
            this.buttonPing.Size = new System.Drawing.Size(150, 45);
            this.buttonPing.TabIndex = 5;
            this.buttonPing.Text = "PROVJERA VEZE (PING)";
            this.buttonPing.UseVisualStyleBackColor = true;
            this.buttonPing.Click += new System.EventHandler(this.buttonPing_Click);
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(180, 250);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 6;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new System.Drawing.Point(278, 250);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 7;
            // 
            // FormEracunIzborVrstePregleda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 307);
            this.Controls.Add(this.groupBoxVrsta);
            this.Controls.Add(this.labelOd);
            this.Controls.Add(this.dateTimePickerOd);
            this.Controls.Add(this.labelDo);
            this.Controls.Add(this.dateTimePickerDo);
            this.Controls.Add(this.buttonPing);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormEracunIzborVrstePregleda";
            this.Text = "Pregled e-računa";
            this.groupBoxVrsta.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxVrsta;
        private System.Windows.Forms.RadioButton radioButtonIzlazni;
        private System.Windows.Forms.RadioButton radioButtonUlazni;
        private System.Windows.Forms.RadioButton radioButtonSvi;
        private System.Windows.Forms.Label labelOd;
        private System.Windows.Forms.DateTimePicker dateTimePickerOd;
        private System.Windows.Forms.Label labelDo;
        private System.Windows.Forms.DateTimePicker dateTimePickerDo;
        private System.Windows.Forms.Button buttonPing;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;
    }
}
