namespace AlmeNix
{
    partial class FormRadovi
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Usluge (radovi)";
            // 
            // FormRadovi
            // 
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Name = "FormRadovi";
            this.Text = "Usluge (radovi)";
            this.ResumeLayout(false);
        }
    }
}
