using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix.Pretporez
{
    partial class FormPretporez
    {
        private DataGridView dataGridViewStope;
        private TextBox textBoxIznosRacuna, textBoxPovratnaNaknada, textBoxOsnovica0, textBoxNeoporezivo, textBoxOslobodjeno;
        private UserControlButtonSave userControlButtonSave1;
        private UserControlButtonCancel userControlButtonCancel1;

        private TextBox dodajIznos(string tekst, string ime, int x, int y, int tabIndex)
        {
            Label l = new Label();
            l.Location = new Point(x, y);
            l.Size = new Size(150, 22);
            l.Text = tekst;
            l.TextAlign = ContentAlignment.MiddleLeft;
            TextBox t = new TextBox();
            t.Location = new Point(x + 152, y);
            t.Name = ime;
            t.Size = new Size(110, 22);
            t.TabIndex = tabIndex;
            t.TextAlign = HorizontalAlignment.Right;
            this.Controls.Add(l);
            this.Controls.Add(t);
            return t;
        }

        private DataGridViewTextBoxColumn stupac(string svojstvo, string naslov, bool samoCitanje)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.DataPropertyName = svojstvo;
            c.HeaderText = naslov;
            c.Name = svojstvo;
            c.ReadOnly = samoCitanje;
            c.DefaultCellStyle.Format = "N2";
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            return c;
        }

        private void InitializeComponent()
        {
            this.dataGridViewStope = new DataGridView();
            this.userControlButtonSave1 = new UserControlButtonSave();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStope)).BeginInit();
            this.SuspendLayout();
            this.textBoxIznosRacuna = dodajIznos("Iznos računa:", "textBoxIznosRacuna", 12, 40, 0);
            this.textBoxPovratnaNaknada = dodajIznos("Povratna naknada:", "textBoxPovratnaNaknada", 12, 68, 1);
            this.textBoxOsnovica0 = dodajIznos("Osnovica PDV 0 %:", "textBoxOsnovica0", 12, 96, 2);
            this.textBoxNeoporezivo = dodajIznos("Neoporezivo:", "textBoxNeoporezivo", 300, 40, 3);
            this.textBoxOslobodjeno = dodajIznos("Oslobođeno PDV-a:", "textBoxOslobodjeno", 300, 68, 4);
            // 
            // dataGridViewStope
            // 
            this.dataGridViewStope.AllowUserToAddRows = false;
            this.dataGridViewStope.AllowUserToDeleteRows = false;
            this.dataGridViewStope.AutoGenerateColumns = false;
            this.dataGridViewStope.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStope.Columns.AddRange(new DataGridViewColumn[] {
                stupac("STOPA", "Stopa %", false), stupac("OSNOVICA", "Osnovica", false), stupac("PRETPOREZ", "Pretporez", false),
                stupac("POSTOTAK_MSO", "% odbitka", false), stupac("MSO", "Može se odbiti", true), stupac("NSO", "Ne može se odbiti", true) });
            this.dataGridViewStope.Location = new Point(12, 132);
            this.dataGridViewStope.Name = "dataGridViewStope";
            this.dataGridViewStope.RowHeadersVisible = false;
            this.dataGridViewStope.Size = new Size(560, 110);
            this.dataGridViewStope.TabIndex = 5;
            // 
            // userControlButtonSave1
            // 
            this.userControlButtonSave1.Location = new Point(384, 254);
            this.userControlButtonSave1.Name = "userControlButtonSave1";
            this.userControlButtonSave1.TabIndex = 6;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new Point(482, 254);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.TabIndex = 7;
            // 
            // FormPretporez
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 310);
            this.Controls.Add(this.dataGridViewStope);
            this.Controls.Add(this.userControlButtonSave1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormPretporez";
            this.Text = "Pretporez";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStope)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
