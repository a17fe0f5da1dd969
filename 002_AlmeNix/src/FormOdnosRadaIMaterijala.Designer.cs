namespace AlmeNix
{
    partial class FormOdnosRadaIMaterijala
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            this.panelGore = new System.Windows.Forms.Panel();
            this.labelGodina = new System.Windows.Forms.Label();
            this.comboBoxGodina = new System.Windows.Forms.ComboBox();
            this.labelUkupno = new System.Windows.Forms.Label();
            this.panelGraf = new System.Windows.Forms.Panel();
            this.panelGore.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Odnos prometa artikala i usluga";
            // 
            // panelGore
            // 
            this.panelGore.Controls.Add(this.labelGodina);
            this.panelGore.Controls.Add(this.comboBoxGodina);
            this.panelGore.Controls.Add(this.labelUkupno);
            this.panelGore.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGore.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.panelGore.Name = "panelGore";
            this.panelGore.Size = new System.Drawing.Size(860, 44);
            this.panelGore.TabIndex = 0;
            // 
            // labelGodina
            // 
            this.labelGodina.AutoSize = true;
            this.labelGodina.Location = new System.Drawing.Point(10, 12);
            this.labelGodina.Name = "labelGodina";
            this.labelGodina.Text = "Godina:";
            // 
            // comboBoxGodina
            // 
            this.comboBoxGodina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGodina.Location = new System.Drawing.Point(80, 8);
            this.comboBoxGodina.Name = "comboBoxGodina";
            this.comboBoxGodina.Size = new System.Drawing.Size(100, 26);
            this.comboBoxGodina.TabIndex = 0;
            this.comboBoxGodina.SelectedIndexChanged += new System.EventHandler(this.comboBoxGodina_SelectedIndexChanged);
            // 
            // labelUkupno
            // 
            this.labelUkupno.AutoSize = true;
            this.labelUkupno.Location = new System.Drawing.Point(200, 12);
            this.labelUkupno.Name = "labelUkupno";
            // 
            // panelGraf
            // 
            this.panelGraf.BackColor = System.Drawing.Color.White;
            this.panelGraf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGraf.Name = "panelGraf";
            this.panelGraf.TabIndex = 1;
            this.panelGraf.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGraf_Paint);
            this.panelGraf.Resize += new System.EventHandler(this.panelGraf_Resize);
            // 
            // FormOdnosRadaIMaterijala
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 520);
            this.Controls.Add(this.panelGore);
            this.Controls.Add(this.panelGraf);
            this.Name = "FormOdnosRadaIMaterijala";
            this.Text = "Odnos prometa artikala i usluga";
            this.Load += new System.EventHandler(this.FormOdnosRadaIMaterijala_Load);
            this.Controls.SetChildIndex(this.panelGore, 0);
            this.Controls.SetChildIndex(this.panelGraf, 0);
            this.panelGore.ResumeLayout(false);
            this.panelGore.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelGore;
        private System.Windows.Forms.Label labelGodina;
        private System.Windows.Forms.ComboBox comboBoxGodina;
        private System.Windows.Forms.Label labelUkupno;
        private System.Windows.Forms.Panel panelGraf;
    }
}
