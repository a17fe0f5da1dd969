namespace AlmeNix
{
    partial class FormDobavljaci
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Dobavljači";
            // 
            // FormDobavljaci
            // 
            this.ClientSize = new System.Drawing.Size(980, 560);
            this.Name = "FormDobavljaci";
            this.Text = "Dobavljači";
            this.ResumeLayout(false);
        }
    }
}
