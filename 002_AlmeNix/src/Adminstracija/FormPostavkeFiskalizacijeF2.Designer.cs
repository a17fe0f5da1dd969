namespace AlmeNix.Adminstracija
{
    partial class FormPostavkeFiskalizacijeF2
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
            this.checkBoxUlazni = new System.Windows.Forms.CheckBox();
            this.checkBoxIzlazni = new System.Windows.Forms.CheckBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.SuspendLayout();
            // 
            // checkBoxUlazni
            // 
            this.checkBoxUlazni.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.checkBoxUlazni.Location = new System.Drawing.Point(15, 45);
            this.checkBoxUlazni.Name = "checkBoxUlazni";
            this.checkBoxUlazni.Size = new System.Drawing.Size(430, 28);
            this.checkBoxUlazni.TabIndex = 0;
            this.checkBoxUlazni.Text = "Automatska fiskalizacija ulaznih e-računa";
            // 
            // checkBoxIzlazni
            // 
            this.checkBoxIzlazni.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.checkBoxIzlazni.Location = new System.Drawing.Point(15, 80);
            this.checkBoxIzlazni.Name = "checkBoxIzlazni";
            this.checkBoxIzlazni.Size = new System.Drawing.Size(430, 28);
            this.checkBoxIzlazni.TabIndex = 1;
            this.checkBoxIzlazni.Text = "Automatska fiskalizacija izlaznih e-računa";
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(15, 118);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(430, 40);
            this.labelStatus.TabIndex = 2;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(257, 165);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 3;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new System.Drawing.Point(355, 165);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 4;
            // 
            // FormPostavkeFiskalizacijeF2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 222);
            this.Controls.Add(this.checkBoxUlazni);
            this.Controls.Add(this.checkBoxIzlazni);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormPostavkeFiskalizacijeF2";
            this.Text = "Fiskalizacija e-računa (ePoslovanje)";
            this.Load += new System.EventHandler(this.FormPostavkeFiskalizacijeF2_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxUlazni;
        private System.Windows.Forms.CheckBox checkBoxIzlazni;
        private System.Windows.Forms.Label labelStatus;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;
    }
}
