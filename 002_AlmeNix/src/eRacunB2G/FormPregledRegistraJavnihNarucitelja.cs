/*
 * Picker dialog over a public purchaser registry grid. The caller passes an OIB, which is
 * prefilled into the search box. After a row is chosen, the caller reads the public fields. The
 * choose button's click is wired in the constructor, and its handler copies the current row's
 * first four cells into those fields before returning OK.
 */
namespace AlmeNix.eRacunB2G
{
    public class FormPregledRegistraJavnihNarucitelja : FormParent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormPregledRegistraJavnihNarucitelja(string OIBzaPretrazivanje)
        {
            // userControlButtonChoose1 is created inside InitializeComponent, so the Click hookup
            // below must come after this call or it would hit a null control.
            InitializeComponent();
            userControlButtonChoose1.buttonChoose.Click += new System.EventHandler(buttonIzbor_Click);
            textBoxEracunPretragaOIB.Text = OIBzaPretrazivanje;
        }

        private void buttonIzbor_Click(object sender, System.EventArgs e)
        {
            if (dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Index != -1)
            {
                // The cell indices 0–3 follow the AddRange column order: Naziv, OIB, GLN and Šifra
                // poslovne jedinice. Adresa, at index 4, is never read. Reordering the columns
                // changes which field receives which value.
                int rowIndex = dataGridView1.CurrentRow.Index;
                naziv = dataGridView1[0, rowIndex].Value.ToString();
                // A null cell leaves the matching field at its previous value, which is null the
                // first time. For example, a row with no GLN leaves GLN unset while oib is still
                // filled.
                if (dataGridView1[1, rowIndex].Value != null)
                {
                    oib = dataGridView1[1, rowIndex].Value.ToString();
                }
                if (dataGridView1[2, rowIndex].Value != null)
                {
                    GLN = dataGridView1[2, rowIndex].Value.ToString();
                }
                if (dataGridView1[3, rowIndex].Value != null)
                {
                    sifraPoslovneJedinice = dataGridView1[3, rowIndex].Value.ToString();
                }
                // OK only with a chosen row, so the fields hold that row's values. Setting
                // DialogResult closes a modal dialog.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void buttonEracunPretragaRegistraJavnihNarucitelja_Click(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonEracunPretragaRegistraJavnihNarucitelja = new System.Windows.Forms.Button();
            this.textBoxEracunPretragaOIB = new System.Windows.Forms.TextBox();
            this.textBoxEracunPretragaNaziv = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnNaziv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOIB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGLN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSifraPoslovneJedinice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAdresa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userControlButtonChoose1 = new AlmeNix.UserControlButtonChoose();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Size = new System.Drawing.Size(347, 24);
            this.labelHeader.Text = "Pregled registra javnih naručitelja";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonEracunPretragaRegistraJavnihNarucitelja);
            this.groupBox5.Controls.Add(this.textBoxEracunPretragaOIB);
            this.groupBox5.Controls.Add(this.textBoxEracunPretragaNaziv);
            this.groupBox5.Controls.Add(this.label26);
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.groupBox5.Location = new System.Drawing.Point(12, 46);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(482, 101);
            this.groupBox5.TabIndex = 177;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Pretraga registra javnih naručitelja";
            // 
            // buttonEracunPretragaRegistraJavnihNarucitelja
            // 
            this.buttonEracunPretragaRegistraJavnihNarucitelja.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEracunPretragaRegistraJavnihNarucitelja.Location = new System.Drawing.Point(359, 31);
            this.buttonEracunPretragaRegistraJavnihNarucitelja.Name = "buttonEracunPretragaRegistraJavnihNarucitelja";
            this.buttonEracunPretragaRegistraJavnihNarucitelja.Size = new System.Drawing.Size(109, 61);
            this.buttonEracunPretragaRegistraJavnihNarucitelja.TabIndex = 177;
            this.buttonEracunPretragaRegistraJavnihNarucitelja.Text = "Pretraži";
            this.buttonEracunPretragaRegistraJavnihNarucitelja.UseVisualStyleBackColor = true;
            this.buttonEracunPretragaRegistraJavnihNarucitelja.Click += new System.EventHandler(this.buttonEracunPretragaRegistraJavnihNarucitelja_Click);
            // 
            // textBoxEracunPretragaOIB
            // 
            this.textBoxEracunPretragaOIB.Location = new System.Drawing.Point(79, 31);
            this.textBoxEracunPretragaOIB.Name = "textBoxEracunPretragaOIB";
            this.textBoxEracunPretragaOIB.Size = new System.Drawing.Size(261, 26);
            this.textBoxEracunPretragaOIB.TabIndex = 173;
            // 
            // textBoxEracunPretragaNaziv
            // 
            this.textBoxEracunPretragaNaziv.Location = new System.Drawing.Point(79, 66);
            this.textBoxEracunPretragaNaziv.Name = "textBoxEracunPretragaNaziv";
            this.textBoxEracunPretragaNaziv.Size = new System.Drawing.Size(261, 26);
            this.textBoxEracunPretragaNaziv.TabIndex = 175;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label26.Location = new System.Drawing.Point(10, 31);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 20);
            this.label26.TabIndex = 172;
            this.label26.Text = "OIB:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label27.Location = new System.Drawing.Point(10, 66);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(51, 20);
            this.label27.TabIndex = 174;
            this.label27.Text = "Naziv:";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNaziv,
            this.ColumnOIB,
            this.ColumnGLN,
            this.ColumnSifraPoslovneJedinice,
            this.ColumnAdresa});
            this.dataGridView1.Location = new System.Drawing.Point(12, 153);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(868, 328);
            this.dataGridView1.TabIndex = 178;
            // 
            // ColumnNaziv
            // 
            this.ColumnNaziv.HeaderText = "Naziv";
            this.ColumnNaziv.Name = "ColumnNaziv";
            this.ColumnNaziv.ReadOnly = true;
            this.ColumnNaziv.Width = 200;
            // 
            // ColumnOIB
            // 
            this.ColumnOIB.HeaderText = "OIB";
            this.ColumnOIB.Name = "ColumnOIB";
            this.ColumnOIB.ReadOnly = true;
            // 
            // ColumnGLN
            // 
            this.ColumnGLN.HeaderText = "GLN";
            this.ColumnGLN.Name = "ColumnGLN";
            this.ColumnGLN.ReadOnly = true;
            this.ColumnGLN.Width = 130;
            // 
            // ColumnSifraPoslovneJedinice
            // 
            this.ColumnSifraPoslovneJedinice.HeaderText = "Šifra poslovne jedinice";
            this.ColumnSifraPoslovneJedinice.Name = "ColumnSifraPoslovneJedinice";
            this.ColumnSifraPoslovneJedinice.ReadOnly = true;
            // 
            // ColumnAdresa
            // 
            this.ColumnAdresa.HeaderText = "Adresa";
            this.ColumnAdresa.Name = "ColumnAdresa";
            this.ColumnAdresa.ReadOnly = true;
            this.ColumnAdresa.Width = 250;
            // 
            // userControlButtonChoose1
            // 
            this.userControlButtonChoose1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.userControlButtonChoose1.Location = new System.Drawing.Point(371, 487);
            this.userControlButtonChoose1.Name = "userControlButtonChoose1";
            this.userControlButtonChoose1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonChoose1.TabIndex = 179;
            // 
            // FormPregledRegistraJavnihNarucitelja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(888, 558);
            this.Controls.Add(this.userControlButtonChoose1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox5);
            this.Name = "FormPregledRegistraJavnihNarucitelja";
            this.Text = "Pregled registra javnih naručitelja";
            this.Controls.SetChildIndex(this.groupBox5, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.Controls.SetChildIndex(this.userControlButtonChoose1, 0);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// These four fields are the dialog's result. The caller should read them only after
        /// DialogResult.OK; until a row is chosen they stay null.
        /// </summary>
        public string oib;
        public string sifraPoslovneJedinice;
        public string GLN;
        public string naziv;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonEracunPretragaRegistraJavnihNarucitelja;
        private System.Windows.Forms.TextBox textBoxEracunPretragaOIB;
        private System.Windows.Forms.TextBox textBoxEracunPretragaNaziv;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DataGridView dataGridView1;
        private UserControlButtonChoose userControlButtonChoose1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNaziv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOIB;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGLN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSifraPoslovneJedinice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAdresa;
    }
}
