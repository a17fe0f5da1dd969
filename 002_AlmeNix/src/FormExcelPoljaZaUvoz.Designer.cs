using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    partial class FormExcelPoljaZaUvoz
    {
        private Label labelDatoteka;
        private TextBox textBoxDatoteka;
        private Button buttonDatoteka;
        private Label labelUputa;
        private NumericUpDown numericUpDownPrviRedak, numericUpDownBarkod, numericUpDownSifra, numericUpDownNaziv, numericUpDownKategorija,
            numericUpDownJedMjere, numericUpDownStopaPDV, numericUpDownNabavna, numericUpDownRabat, numericUpDownNabavnaSRabatom,
            numericUpDownMPC, numericUpDownKolicina;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonCancel userControlButtonCancel1;

        /// <summary>Oznaka i polje za broj stupca u retku y; pocetno je predloženi stupac (0 = nema ga).</summary>
        private NumericUpDown dodajPolje(string tekst, int y, int pocetno, int tabIndex)
        {
            Label l = new Label();
            l.Location = new Point(12, y);
            l.Size = new Size(250, 24);
            l.Text = tekst;
            l.TextAlign = ContentAlignment.MiddleLeft;
            NumericUpDown n = new NumericUpDown();
            n.Location = new Point(268, y);
            n.Size = new Size(70, 22);
            n.Maximum = 100;
            n.Value = pocetno;
            n.TabIndex = tabIndex;
            this.Controls.Add(l);
            this.Controls.Add(n);
            return n;
        }

        private void InitializeComponent()
        {
            this.labelDatoteka = new Label();
            this.textBoxDatoteka = new TextBox();
            this.buttonDatoteka = new Button();
            this.labelUputa = new Label();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.SuspendLayout();
            // 
            // labelDatoteka
            // 
            this.labelDatoteka.Location = new Point(12, 40);
            this.labelDatoteka.Size = new Size(90, 24);
            this.labelDatoteka.Text = "Datoteka:";
            this.labelDatoteka.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxDatoteka
            // 
            this.textBoxDatoteka.Location = new Point(104, 42);
            this.textBoxDatoteka.Name = "textBoxDatoteka";
            this.textBoxDatoteka.Size = new Size(300, 22);
            this.textBoxDatoteka.TabIndex = 0;
            // 
            // buttonDatoteka
            // 
            this.buttonDatoteka.Location = new Point(410, 40);
            this.buttonDatoteka.Name = "buttonDatoteka";
            this.buttonDatoteka.Size = new Size(40, 26);
            this.buttonDatoteka.TabIndex = 1;
            this.buttonDatoteka.Text = "...";
            this.buttonDatoteka.Click += new System.EventHandler(this.buttonDatoteka_Click);
            // 
            // labelUputa
            // 
            this.labelUputa.Location = new Point(12, 72);
            this.labelUputa.Size = new Size(440, 34);
            this.labelUputa.Text = "Upišite redni broj stupca (A = 1, B = 2 ...) za svaki podatak; 0 znači da ga u datoteci nema.";
            this.numericUpDownPrviRedak = dodajPolje("Prvi redak s podacima:", 110, 2, 2);
            this.numericUpDownBarkod = dodajPolje("Barkod (ID artikla):", 138, 1, 3);
            this.numericUpDownSifra = dodajPolje("Šifra artikla:", 166, 2, 4);
            this.numericUpDownNaziv = dodajPolje("Naziv artikla:", 194, 3, 5);
            this.numericUpDownKategorija = dodajPolje("Kategorija (broj):", 222, 0, 6);
            this.numericUpDownJedMjere = dodajPolje("Jedinica mjere:", 250, 4, 7);
            this.numericUpDownKolicina = dodajPolje("Količina:", 278, 5, 8);
            this.numericUpDownNabavna = dodajPolje("Nabavna cijena bez rabata:", 306, 6, 9);
            this.numericUpDownRabat = dodajPolje("Rabat %:", 334, 7, 10);
            this.numericUpDownNabavnaSRabatom = dodajPolje("Nabavna cijena s rabatom:", 362, 8, 11);
            this.numericUpDownMPC = dodajPolje("Maloprodajna cijena (s PDV-om):", 390, 9, 12);
            this.numericUpDownStopaPDV = dodajPolje("Stopa PDV-a %:", 418, 10, 13);
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new Point(264, 456);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.TabIndex = 14;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new Point(362, 456);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.TabIndex = 15;
            // 
            // FormExcelPoljaZaUvoz
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 512);
            this.Controls.Add(this.labelDatoteka);
            this.Controls.Add(this.textBoxDatoteka);
            this.Controls.Add(this.buttonDatoteka);
            this.Controls.Add(this.labelUputa);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormExcelPoljaZaUvoz";
            this.Text = "Uvoz stavki iz Excela";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
