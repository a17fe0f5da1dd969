namespace AlmeNix
{
    partial class FormZaposleni
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Zaposlenici";
            // 
            // FormZaposleni
            // 
            this.ClientSize = new System.Drawing.Size(980, 560);
            this.Name = "FormZaposleni";
            this.Text = "Zaposlenici";
            this.ResumeLayout(false);
        }
    }
}
