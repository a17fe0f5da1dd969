namespace AlmeNix
{
    partial class FormPrintanjeRacuna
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
            this.printDocumentRacun = new System.Drawing.Printing.PrintDocument();
            this.printDialogRacun = new System.Windows.Forms.PrintDialog();
            this.printPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
            this.userControlButtonPrint1 = new UserControlButtonPrint();
            this.buttonPrethodna = new System.Windows.Forms.Button();
            this.buttonSljedeca = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // printDocumentRacun
            // 
            this.printDocumentRacun.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocumentRacun_BeginPrint);
            this.printDocumentRacun.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentRacun_PrintPage);
            // 
            // printDialogRacun
            // 
            this.printDialogRacun.Document = this.printDocumentRacun;
            this.printDialogRacun.UseEXDialog = true;
            // 
            // printPreviewControl1
            // 
            this.printPreviewControl1.Location = new System.Drawing.Point(0, 36);
            this.printPreviewControl1.Name = "printPreviewControl1";
            this.printPreviewControl1.Size = new System.Drawing.Size(860, 545);
            this.printPreviewControl1.TabIndex = 0;
            this.printPreviewControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.printPreviewControl1.Zoom = 1D;
            // 
            // userControlButtonPrint1
            // 
            this.userControlButtonPrint1.Location = new System.Drawing.Point(12, 588);
            this.userControlButtonPrint1.Name = "userControlButtonPrint1";
            this.userControlButtonPrint1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonPrint1.TabIndex = 1;
            this.userControlButtonPrint1.buttonPrint.Text = "ISPIS (F8)";
            this.userControlButtonPrint1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.userControlButtonPrint1.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonPrethodna
            // 
            this.buttonPrethodna.Location = new System.Drawing.Point(120, 588);
            this.buttonPrethodna.Name = "buttonPrethodna";
            this.buttonPrethodna.Size = new System.Drawing.Size(90, 45);
            this.buttonPrethodna.TabIndex = 2;
            this.buttonPrethodna.Text = "< Stranica";
            this.buttonPrethodna.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonPrethodna.Click += new System.EventHandler(this.buttonPrethodna_Click);
            // 
            // buttonSljedeca
            // 
            this.buttonSljedeca.Location = new System.Drawing.Point(215, 588);
            this.buttonSljedeca.Name = "buttonSljedeca";
            this.buttonSljedeca.Size = new System.Drawing.Size(90, 45);
            this.buttonSljedeca.TabIndex = 3;
            this.buttonSljedeca.Text = "Stranica >";
            this.buttonSljedeca.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonSljedeca.Click += new System.EventHandler(this.buttonSljedeca_Click);
            // 
            // FormPrintanjeRacuna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 640);
            this.Controls.Add(this.printPreviewControl1);
            this.Controls.Add(this.userControlButtonPrint1);
            this.Controls.Add(this.buttonPrethodna);
            this.Controls.Add(this.buttonSljedeca);
            this.Name = "FormPrintanjeRacuna";
            this.Text = "Pregled ispisa računa";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPrintanjeRacuna_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Drawing.Printing.PrintDocument printDocumentRacun;
        private System.Windows.Forms.PrintDialog printDialogRacun;
        private System.Windows.Forms.PrintPreviewControl printPreviewControl1;
        private UserControlButtonPrint userControlButtonPrint1;
        private System.Windows.Forms.Button buttonPrethodna;
        private System.Windows.Forms.Button buttonSljedeca;
    }
}
