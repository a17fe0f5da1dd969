namespace AlmeNix
{
    partial class FormStranka
    {
        private void InitializeComponent()
        {
            this.radioButtonFizicke = new System.Windows.Forms.RadioButton();
            this.radioButtonPravne = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Stranke (kupci)";
            // 
            // flowLayoutPanelFilter
            // 
            this.flowLayoutPanelFilter.Controls.Add(this.radioButtonFizicke);
            this.flowLayoutPanelFilter.Controls.Add(this.radioButtonPravne);
            // 
            // radioButtonFizicke
            // 
            this.radioButtonFizicke.AutoSize = true;
            this.radioButtonFizicke.Name = "radioButtonFizicke";
            this.radioButtonFizicke.TabIndex = 0;
            this.radioButtonFizicke.Text = "Fizičke osobe";
            this.radioButtonFizicke.UseVisualStyleBackColor = true;
            // 
            // radioButtonPravne
            // 
            this.radioButtonPravne.AutoSize = true;
            this.radioButtonPravne.Name = "radioButtonPravne";
            this.radioButtonPravne.TabIndex = 1;
            this.radioButtonPravne.Text = "Pravne osobe";
            this.radioButtonPravne.UseVisualStyleBackColor = true;
            this.radioButtonPravne.CheckedChanged += new System.EventHandler(this.radioButtonPravne_CheckedChanged);
            // 
            // FormStranka
            // 
            this.ClientSize = new System.Drawing.Size(980, 600);
            this.Name = "FormStranka";
            this.Text = "Stranke (kupci)";
            this.flowLayoutPanelFilter.ResumeLayout(false);
            this.flowLayoutPanelFilter.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton radioButtonFizicke;
        private System.Windows.Forms.RadioButton radioButtonPravne;
    }
}
