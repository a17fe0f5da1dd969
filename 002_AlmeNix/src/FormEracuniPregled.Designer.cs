namespace AlmeNix
{
    partial class FormEracuniPregled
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
            this.dataGridViewEracuni = new System.Windows.Forms.DataGridView();
            this.buttonOsvjezi = new System.Windows.Forms.Button();
            this.buttonPovijest = new System.Windows.Forms.Button();
            this.buttonPreuzmi = new System.Windows.Forms.Button();
            this.labelBrojDokumenata = new System.Windows.Forms.Label();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEracuni)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewEracuni
            // 
            this.dataGridViewEracuni.AllowUserToAddRows = false;
            this.dataGridViewEracuni.AllowUserToDeleteRows = false;
            this.dataGridViewEracuni.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewEracuni.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEracuni.Location = new System.Drawing.Point(12, 40);
            this.dataGridViewEracuni.MultiSelect = false;
            this.dataGridViewEracuni.Name = "dataGridViewEracuni";
            this.dataGridViewEracuni.ReadOnly = true;
            this.dataGridViewEracuni.RowHeadersVisible = false;
            this.dataGridViewEracuni.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEracuni.Size = new System.Drawing.Size(976, 480);
            this.dataGridViewEracuni.TabIndex = 0;
            this.dataGridViewEracuni.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEracuni_CellDoubleClick);
            // 
            // buttonOsvjezi
            // 
            this.buttonOsvjezi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOsvjezi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonOsvjezi.Location = new System.Drawing.Point(12, 530);
            this.buttonOsvjezi.Name = "buttonOsvjezi";
            this.buttonOsvjezi.Size = new System.Drawing.Size(150, 45);
            this.buttonOsvjezi.TabIndex = 1;
            this.buttonOsvjezi.Text = "OSVJEŽI S POSREDNIKA";
            this.buttonOsvjezi.UseVisualStyleBackColor = true;
            this.buttonOsvjezi.Click += new System.EventHandler(this.buttonOsvjezi_Click);
            // 
            // buttonPovijest
            // 
            this.buttonPovijest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPovijest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonPovijest.Location = new System.Drawing.Point(170, 530);
            this.buttonPovijest.Name = "buttonPovijest";
            this.buttonPovijest.Size = new System.Drawing.Size(150, 45);
            this.buttonPovijest.TabIndex = 2;
            this.buttonPovijest.Text = "POVIJEST STATUSA";
            this.buttonPovijest.UseVisualStyleBackColor = true;
            this.buttonPovijest.Click += new System.EventHandler(this.buttonPovijest_Click);
            // 
            // buttonPreuzmi
            // 
            this.buttonPreuzmi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPreuzmi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonPreuzmi.Location = new System.Drawing.Point(328, 530);
            this.buttonPreuzmi.Name = "buttonPreuzmi";
            this.buttonPreuzmi.Size = new System.Drawing.Size(150, 45);
            this.buttonPreuzmi.TabIndex = 3;
            this.buttonPreuzmi.Text = "PREUZMI XML I PDF";
            this.buttonPreuzmi.UseVisualStyleBackColor = true;
            this.buttonPreuzmi.Click += new System.EventHandler(this.buttonPreuzmi_Click);
            // 
            // labelBrojDokumenata
            // 
            this.labelBrojDokumenata.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelBrojDokumenata.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelBrojDokumenata.Location = new System.Drawing.Point(490, 542);
            this.labelBrojDokumenata.Name = "labelBrojDokumenata";
            this.labelBrojDokumenata.Size = new System.Drawing.Size(250, 20);
            this.labelBrojDokumenata.TabIndex = 4;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlButtonCancel1.Location = new System.Drawing.Point(898, 530);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 5;
            // 
            // FormEracuniPregled
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 585);
            this.Controls.Add(this.dataGridViewEracuni);
            this.Controls.Add(this.buttonOsvjezi);
            this.Controls.Add(this.buttonPovijest);
            this.Controls.Add(this.buttonPreuzmi);
            this.Controls.Add(this.labelBrojDokumenata);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormEracuniPregled";
            this.Text = "Pregled e-računa";
            this.Load += new System.EventHandler(this.FormEracuniPregled_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEracuni)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewEracuni;
        private System.Windows.Forms.Button buttonOsvjezi;
        private System.Windows.Forms.Button buttonPovijest;
        private System.Windows.Forms.Button buttonPreuzmi;
        private System.Windows.Forms.Label labelBrojDokumenata;
        private UserControlButtonCancel userControlButtonCancel1;
    }
}
