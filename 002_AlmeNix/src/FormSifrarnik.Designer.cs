namespace AlmeNix
{
    partial class FormSifrarnik
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.panelTrazi = new System.Windows.Forms.Panel();
            this.labelTrazi = new System.Windows.Forms.Label();
            this.textBoxTrazi = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panelGumbi = new System.Windows.Forms.Panel();
            this.userControlButtonAdd1 = new AlmeNix.UserControlButtonAdd();
            this.userControlButtonEdit1 = new AlmeNix.UserControlButtonEdit();
            this.userControlButtonDelete1 = new AlmeNix.UserControlButtonDelete();
            this.userControlButtonChoose1 = new AlmeNix.UserControlButtonChoose();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.panelTrazi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelGumbi.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTrazi
            // 
            this.panelTrazi.Controls.Add(this.labelTrazi);
            this.panelTrazi.Controls.Add(this.textBoxTrazi);
            this.panelTrazi.Controls.Add(this.flowLayoutPanelFilter);
            this.panelTrazi.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTrazi.Name = "panelTrazi";
            this.panelTrazi.Size = new System.Drawing.Size(900, 44);
            this.panelTrazi.TabIndex = 0;
            // 
            // labelTrazi
            // 
            this.labelTrazi.AutoSize = true;
            this.labelTrazi.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelTrazi.Location = new System.Drawing.Point(10, 12);
            this.labelTrazi.Name = "labelTrazi";
            this.labelTrazi.Size = new System.Drawing.Size(52, 20);
            this.labelTrazi.Text = "Traži:";
            // 
            // textBoxTrazi
            // 
            this.textBoxTrazi.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxTrazi.Location = new System.Drawing.Point(70, 9);
            this.textBoxTrazi.Name = "textBoxTrazi";
            this.textBoxTrazi.Size = new System.Drawing.Size(300, 26);
            this.textBoxTrazi.TabIndex = 0;
            this.textBoxTrazi.TextChanged += new System.EventHandler(this.textBoxTrazi_TextChanged);
            this.textBoxTrazi.Click += new System.EventHandler(this.textBox_Click);
            // 
            // flowLayoutPanelFilter
            // 
            this.flowLayoutPanelFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.flowLayoutPanelFilter.Location = new System.Drawing.Point(385, 6);
            this.flowLayoutPanelFilter.Name = "flowLayoutPanelFilter";
            this.flowLayoutPanelFilter.Size = new System.Drawing.Size(505, 34);
            this.flowLayoutPanelFilter.TabIndex = 1;
            this.flowLayoutPanelFilter.WrapContents = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // panelGumbi
            // 
            this.panelGumbi.Controls.Add(this.userControlButtonAdd1);
            this.panelGumbi.Controls.Add(this.userControlButtonEdit1);
            this.panelGumbi.Controls.Add(this.userControlButtonDelete1);
            this.panelGumbi.Controls.Add(this.userControlButtonChoose1);
            this.panelGumbi.Controls.Add(this.userControlButtonCancel1);
            this.panelGumbi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelGumbi.Name = "panelGumbi";
            this.panelGumbi.Size = new System.Drawing.Size(900, 56);
            this.panelGumbi.TabIndex = 2;
            // 
            // userControlButtonAdd1
            // 
            this.userControlButtonAdd1.Location = new System.Drawing.Point(8, 5);
            this.userControlButtonAdd1.Name = "userControlButtonAdd1";
            this.userControlButtonAdd1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonAdd1.TabIndex = 0;
            // 
            // userControlButtonEdit1
            // 
            this.userControlButtonEdit1.Location = new System.Drawing.Point(124, 5);
            this.userControlButtonEdit1.Name = "userControlButtonEdit1";
            this.userControlButtonEdit1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonEdit1.TabIndex = 1;
            // 
            // userControlButtonDelete1
            // 
            this.userControlButtonDelete1.Location = new System.Drawing.Point(240, 5);
            this.userControlButtonDelete1.Name = "userControlButtonDelete1";
            this.userControlButtonDelete1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonDelete1.TabIndex = 2;
            // 
            // userControlButtonChoose1
            // 
            this.userControlButtonChoose1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlButtonChoose1.Location = new System.Drawing.Point(664, 5);
            this.userControlButtonChoose1.Name = "userControlButtonChoose1";
            this.userControlButtonChoose1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonChoose1.TabIndex = 3;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlButtonCancel1.Location = new System.Drawing.Point(780, 5);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonCancel1.TabIndex = 4;
            // 
            // FormSifrarnik
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.panelGumbi);
            this.Controls.Add(this.panelTrazi);
            this.Controls.Add(this.dataGridView1);
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "FormSifrarnik";
            this.Controls.SetChildIndex(this.panelGumbi, 0);
            this.Controls.SetChildIndex(this.panelTrazi, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.panelTrazi.ResumeLayout(false);
            this.panelTrazi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelGumbi.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.Panel panelTrazi;
        private System.Windows.Forms.Label labelTrazi;
        protected System.Windows.Forms.TextBox textBoxTrazi;
        /// <summary>Room beside the search box for a window's own filters (legal/natural persons, category ...).</summary>
        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFilter;
        protected System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panelGumbi;
        protected AlmeNix.UserControlButtonAdd userControlButtonAdd1;
        protected AlmeNix.UserControlButtonEdit userControlButtonEdit1;
        protected AlmeNix.UserControlButtonDelete userControlButtonDelete1;
        protected AlmeNix.UserControlButtonChoose userControlButtonChoose1;
        protected AlmeNix.UserControlButtonCancel userControlButtonCancel1;
    }
}
