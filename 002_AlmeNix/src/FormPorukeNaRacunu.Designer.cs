namespace AlmeNix
{
    partial class FormPorukeNaRacunu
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
            this.dataGridViewPoruke = new System.Windows.Forms.DataGridView();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPoruka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelPoruka = new System.Windows.Forms.Label();
            this.textBoxPoruka = new System.Windows.Forms.TextBox();
            this.userControlButtonAdd1 = new UserControlButtonAdd();
            this.userControlButtonSave1 = new UserControlButtonSave();
            this.userControlButtonDelete1 = new UserControlButtonDelete();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPoruke)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewPoruke
            // 
            this.dataGridViewPoruke.AllowUserToAddRows = false;
            this.dataGridViewPoruke.AllowUserToDeleteRows = false;
            this.dataGridViewPoruke.AutoGenerateColumns = false;
            this.dataGridViewPoruke.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewPoruke.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPoruke.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnID,
            this.ColumnPoruka});
            this.dataGridViewPoruke.MultiSelect = false;
            this.dataGridViewPoruke.ReadOnly = true;
            this.dataGridViewPoruke.RowHeadersVisible = false;
            this.dataGridViewPoruke.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPoruke.Location = new System.Drawing.Point(12, 40);
            this.dataGridViewPoruke.Name = "dataGridViewPoruke";
            this.dataGridViewPoruke.Size = new System.Drawing.Size(596, 250);
            this.dataGridViewPoruke.TabIndex = 0;
            this.dataGridViewPoruke.SelectionChanged += new System.EventHandler(this.dataGridViewPoruke_SelectionChanged);
            // 
            // ColumnID
            // 
            this.ColumnID.DataPropertyName = "ID";
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            this.ColumnID.Width = 50;
            // 
            // ColumnPoruka
            // 
            this.ColumnPoruka.DataPropertyName = "PORUKA";
            this.ColumnPoruka.HeaderText = "Poruka";
            this.ColumnPoruka.Name = "ColumnPoruka";
            this.ColumnPoruka.ReadOnly = true;
            this.ColumnPoruka.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // labelPoruka
            // 
            this.labelPoruka.Location = new System.Drawing.Point(12, 301);
            this.labelPoruka.Name = "labelPoruka";
            this.labelPoruka.AutoSize = true;
            this.labelPoruka.TabIndex = 1;
            this.labelPoruka.Text = "Tekst poruke:";
            // 
            // textBoxPoruka
            // 
            this.textBoxPoruka.Location = new System.Drawing.Point(12, 318);
            this.textBoxPoruka.Name = "textBoxPoruka";
            this.textBoxPoruka.Size = new System.Drawing.Size(596, 50);
            this.textBoxPoruka.TabIndex = 2;
            this.textBoxPoruka.Multiline = true;
            // 
            // userControlButtonAdd1
            // 
            this.userControlButtonAdd1.Location = new System.Drawing.Point(12, 376);
            this.userControlButtonAdd1.Name = "userControlButtonAdd1";
            this.userControlButtonAdd1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonAdd1.TabIndex = 3;
            this.userControlButtonAdd1.buttonAdd.Click += new System.EventHandler(this.buttonDodaj_Click);
            // 
            // userControlButtonSave1
            // 
            this.userControlButtonSave1.Location = new System.Drawing.Point(128, 376);
            this.userControlButtonSave1.Name = "userControlButtonSave1";
            this.userControlButtonSave1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonSave1.TabIndex = 4;
            this.userControlButtonSave1.buttonOK.Text = "SPREMI IZMJENU";
            this.userControlButtonSave1.buttonOK.Click += new System.EventHandler(this.buttonSpremi_Click);
            // 
            // userControlButtonDelete1
            // 
            this.userControlButtonDelete1.Location = new System.Drawing.Point(244, 376);
            this.userControlButtonDelete1.Name = "userControlButtonDelete1";
            this.userControlButtonDelete1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonDelete1.TabIndex = 5;
            this.userControlButtonDelete1.buttonDelete.Click += new System.EventHandler(this.buttonBrisi_Click);
            // 
            // FormPorukeNaRacunu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 430);
            this.Controls.Add(this.dataGridViewPoruke);
            this.Controls.Add(this.labelPoruka);
            this.Controls.Add(this.textBoxPoruka);
            this.Controls.Add(this.userControlButtonAdd1);
            this.Controls.Add(this.userControlButtonSave1);
            this.Controls.Add(this.userControlButtonDelete1);
            this.Name = "FormPorukeNaRacunu";
            this.Text = "Poruke na računu";
            this.Load += new System.EventHandler(this.FormPorukeNaRacunu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPoruke)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridViewPoruke;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPoruka;
        private System.Windows.Forms.Label labelPoruka;
        private System.Windows.Forms.TextBox textBoxPoruka;
        private UserControlButtonAdd userControlButtonAdd1;
        private UserControlButtonSave userControlButtonSave1;
        private UserControlButtonDelete userControlButtonDelete1;
    }
}
