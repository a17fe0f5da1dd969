namespace AlmeNix
{
    partial class FormArhivaPodataka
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
            this.labelPutanja = new System.Windows.Forms.Label();
            this.textBoxPutanja = new System.Windows.Forms.TextBox();
            this.buttonIzaberi = new System.Windows.Forms.Button();
            this.labelNapomena = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.SuspendLayout();
            // 
            // labelPutanja
            // 
            this.labelPutanja.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelPutanja.Location = new System.Drawing.Point(12, 45);
            this.labelPutanja.Name = "labelPutanja";
            this.labelPutanja.Size = new System.Drawing.Size(200, 24);
            this.labelPutanja.TabIndex = 0;
            this.labelPutanja.Text = "Mapa arhive:";
            // 
            // textBoxPutanja
            // 
            this.textBoxPutanja.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxPutanja.Location = new System.Drawing.Point(12, 72);
            this.textBoxPutanja.Name = "textBoxPutanja";
            this.textBoxPutanja.Size = new System.Drawing.Size(420, 26);
            this.textBoxPutanja.TabIndex = 1;
            // 
            // buttonIzaberi
            // 
            this.buttonIzaberi.Location = new System.Drawing.Point(440, 71);
            this.buttonIzaberi.Name = "buttonIzaberi";
            this.buttonIzaberi.Size = new System.Drawing.Size(48, 28);
            this.buttonIzaberi.TabIndex = 2;
            this.buttonIzaberi.Text = "...";
            this.buttonIzaberi.UseVisualStyleBackColor = true;
            this.buttonIzaberi.Click += new System.EventHandler(this.buttonIzaberi_Click);
            // 
            // labelNapomena
            // 
            this.labelNapomena.Location = new System.Drawing.Point(12, 108);
            this.labelNapomena.Name = "labelNapomena";
            this.labelNapomena.Size = new System.Drawing.Size(476, 36);
            this.labelNapomena.TabIndex = 3;
            this.labelNapomena.Text = "Arhiva cijele baze sprema se u izabranu mapu kao AlmeNix_<datum>_<vrijeme>.bak. Arhiviranje može potrajati nekoliko minuta.";
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(300, 152);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 4;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new System.Drawing.Point(398, 152);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 5;
            // 
            // FormArhivaPodataka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 210);
            this.Controls.Add(this.labelPutanja);
            this.Controls.Add(this.textBoxPutanja);
            this.Controls.Add(this.buttonIzaberi);
            this.Controls.Add(this.labelNapomena);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormArhivaPodataka";
            this.Text = "Arhiviranje podataka";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelPutanja;
        private System.Windows.Forms.TextBox textBoxPutanja;
        private System.Windows.Forms.Button buttonIzaberi;
        private System.Windows.Forms.Label labelNapomena;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;
    }
}
