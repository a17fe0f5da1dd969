namespace AlmeNix
{
    partial class FormMaterijali
    {
        private void InitializeComponent()
        {
            this.labelKategorija = new System.Windows.Forms.Label();
            this.comboBoxKategorija = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanelFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Artikli";
            // 
            // flowLayoutPanelFilter
            // 
            this.flowLayoutPanelFilter.Controls.Add(this.labelKategorija);
            this.flowLayoutPanelFilter.Controls.Add(this.comboBoxKategorija);
            // 
            // labelKategorija
            // 
            this.labelKategorija.AutoSize = true;
            this.labelKategorija.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.labelKategorija.Name = "labelKategorija";
            this.labelKategorija.Text = "Kategorija:";
            // 
            // comboBoxKategorija
            // 
            this.comboBoxKategorija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKategorija.Name = "comboBoxKategorija";
            this.comboBoxKategorija.Size = new System.Drawing.Size(300, 26);
            this.comboBoxKategorija.TabIndex = 0;
            this.comboBoxKategorija.SelectedIndexChanged += new System.EventHandler(this.comboBoxKategorija_SelectedIndexChanged);
            // 
            // FormMaterijali
            // 
            this.ClientSize = new System.Drawing.Size(980, 600);
            this.Name = "FormMaterijali";
            this.Text = "Artikli";
            this.flowLayoutPanelFilter.ResumeLayout(false);
            this.flowLayoutPanelFilter.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelKategorija;
        private System.Windows.Forms.ComboBox comboBoxKategorija;
    }
}
