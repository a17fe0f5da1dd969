namespace AlmeNix.Fiskalizacija
{
    partial class FormRekreirajZKI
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
            this.labelGodina = new System.Windows.Forms.Label();
            this.textBoxGodina = new System.Windows.Forms.TextBox();
            this.labelBrojRacuna = new System.Windows.Forms.Label();
            this.textBoxBrojRacuna = new System.Windows.Forms.TextBox();
            this.userControlButtonChoose1 = new AlmeNix.UserControlButtonChoose();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.labelRezultat = new System.Windows.Forms.Label();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelGodina
            // 
            this.labelGodina.Location = new System.Drawing.Point(12, 48);
            this.labelGodina.Name = "labelGodina";
            this.labelGodina.Size = new System.Drawing.Size(110, 20);
            this.labelGodina.Text = "Godina:";
            this.labelGodina.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxGodina
            // 
            this.textBoxGodina.Location = new System.Drawing.Point(128, 47);
            this.textBoxGodina.MaxLength = 4;
            this.textBoxGodina.Name = "textBoxGodina";
            this.textBoxGodina.Size = new System.Drawing.Size(70, 22);
            this.textBoxGodina.TabIndex = 0;
            this.textBoxGodina.Click += new System.EventHandler(this.textBox_Click_1);
            // 
            // labelBrojRacuna
            // 
            this.labelBrojRacuna.Location = new System.Drawing.Point(12, 78);
            this.labelBrojRacuna.Name = "labelBrojRacuna";
            this.labelBrojRacuna.Size = new System.Drawing.Size(110, 20);
            this.labelBrojRacuna.Text = "Broj računa:";
            this.labelBrojRacuna.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxBrojRacuna
            // 
            this.textBoxBrojRacuna.Location = new System.Drawing.Point(128, 77);
            this.textBoxBrojRacuna.MaxLength = 10;
            this.textBoxBrojRacuna.Name = "textBoxBrojRacuna";
            this.textBoxBrojRacuna.Size = new System.Drawing.Size(100, 22);
            this.textBoxBrojRacuna.TabIndex = 1;
            this.textBoxBrojRacuna.Click += new System.EventHandler(this.textBox_Click_1);
            // 
            // userControlButtonChoose1
            // 
            this.userControlButtonChoose1.Location = new System.Drawing.Point(250, 54);
            this.userControlButtonChoose1.Name = "userControlButtonChoose1";
            this.userControlButtonChoose1.Size = new System.Drawing.Size(130, 45);
            this.userControlButtonChoose1.TabIndex = 2;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 112);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(966, 250);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            // 
            // labelRezultat
            // 
            this.labelRezultat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRezultat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelRezultat.Location = new System.Drawing.Point(12, 372);
            this.labelRezultat.Name = "labelRezultat";
            this.labelRezultat.Size = new System.Drawing.Size(830, 45);
            this.labelRezultat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlButtonCancel1.Location = new System.Drawing.Point(863, 372);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(115, 45);
            this.userControlButtonCancel1.TabIndex = 4;
            // 
            // FormRekreirajZKI
            // 
            this.ClientSize = new System.Drawing.Size(990, 430);
            this.Controls.Add(this.labelGodina);
            this.Controls.Add(this.textBoxGodina);
            this.Controls.Add(this.labelBrojRacuna);
            this.Controls.Add(this.textBoxBrojRacuna);
            this.Controls.Add(this.userControlButtonChoose1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.labelRezultat);
            this.Controls.Add(this.userControlButtonCancel1);
            this.MinimumSize = new System.Drawing.Size(640, 360);
            this.Name = "FormRekreirajZKI";
            this.Text = "PROVJERA ZAŠTITNOG KODA";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelGodina;
        private System.Windows.Forms.TextBox textBoxGodina;
        private System.Windows.Forms.Label labelBrojRacuna;
        private System.Windows.Forms.TextBox textBoxBrojRacuna;
        private AlmeNix.UserControlButtonChoose userControlButtonChoose1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labelRezultat;
        private AlmeNix.UserControlButtonCancel userControlButtonCancel1;
    }
}
