using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AlmeNix
{
    partial class FormPrintanjEtiketaMalih
    {
        private PrintDocument printDocumentEtikete;
        private PrintDialog printDialogEtikete;
        private PrintPreviewControl printPreviewControlEtikete;
        private Panel panelGumbi;
        private UserControlButtonPrint userControlButtonPrint1;

        private void InitializeComponent()
        {
            this.printDocumentEtikete = new PrintDocument();
            this.printDialogEtikete = new PrintDialog();
            this.printPreviewControlEtikete = new PrintPreviewControl();
            this.panelGumbi = new Panel();
            this.userControlButtonPrint1 = new UserControlButtonPrint();
            this.panelGumbi.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDocumentEtikete
            // 
            this.printDocumentEtikete.DocumentName = "Etikete";
            // 
            // printPreviewControlEtikete
            // 
            this.printPreviewControlEtikete.AutoZoom = true;
            this.printPreviewControlEtikete.Dock = DockStyle.Fill;
            this.printPreviewControlEtikete.Name = "printPreviewControlEtikete";
            this.printPreviewControlEtikete.TabIndex = 1;
            // 
            // panelGumbi
            // 
            this.panelGumbi.Controls.Add(this.userControlButtonPrint1);
            this.panelGumbi.Dock = DockStyle.Bottom;
            this.panelGumbi.Height = 56;
            this.panelGumbi.Name = "panelGumbi";
            // 
            // userControlButtonPrint1
            // 
            this.userControlButtonPrint1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.userControlButtonPrint1.Location = new Point(690, 5);
            this.userControlButtonPrint1.Name = "userControlButtonPrint1";
            this.userControlButtonPrint1.TabIndex = 0;
            // 
            // FormPrintanjEtiketaMalih
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(790, 700);
            this.Controls.Add(this.printPreviewControlEtikete);
            this.Controls.Add(this.panelGumbi);
            this.Name = "FormPrintanjEtiketaMalih";
            this.Text = "Ispis etiketa";
            this.Controls.SetChildIndex(this.printPreviewControlEtikete, 0);
            this.panelGumbi.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
