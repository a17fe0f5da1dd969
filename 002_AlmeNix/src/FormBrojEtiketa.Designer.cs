using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    partial class FormBrojEtiketa
    {
        private Label labelOpis;
        private NumericUpDown numericUpDownPozicija;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;

        private void InitializeComponent()
        {
            this.labelOpis = new Label();
            this.numericUpDownPozicija = new NumericUpDown();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPozicija)).BeginInit();
            this.SuspendLayout();
            // 
            // labelOpis
            // 
            this.labelOpis.Location = new Point(12, 44);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new Size(200, 24);
            this.labelOpis.Text = "Položaj prve naljepnice na listu:";
            this.labelOpis.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDownPozicija
            // 
            this.numericUpDownPozicija.Font = new Font("Microsoft Sans Serif", 11F);
            this.numericUpDownPozicija.Location = new Point(218, 44);
            this.numericUpDownPozicija.Maximum = new decimal(new int[] { FormBrojEtiketa.najvecaPozicija, 0, 0, 0 });
            this.numericUpDownPozicija.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPozicija.Name = "numericUpDownPozicija";
            this.numericUpDownPozicija.Size = new Size(80, 24);
            this.numericUpDownPozicija.TabIndex = 0;
            this.numericUpDownPozicija.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new Point(112, 84);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.TabIndex = 1;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new Point(210, 84);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.TabIndex = 2;
            // 
            // FormBrojEtiketa
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(312, 140);
            this.Controls.Add(this.labelOpis);
            this.Controls.Add(this.numericUpDownPozicija);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormBrojEtiketa";
            this.Text = "Ispis etiketa";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPozicija)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
